/*
 * A skill button. Start reads its element from battle.skillID, taking slots 0-3 from row 0 and
 * slots 4 and up from row 1; the row-1 slots start locked. Tapping while cooldown is 0 toggles
 * selection. Selecting adds one to battle.skill for that element and starts its animation;
 * deselecting does the reverse. SetCooldown and MinCooldown scale the Skillpivotshade object
 * numbered numskill+1 to show the remaining cooldown.
 */
using UnityEngine;

public class TouchSkill : MonoBehaviour {

	public bool touch;
	public int element;
	private BattleManagerScript battle;
	private SpriteRenderer gambar;
	public int cooldown;
	public Sprite[] elementsprite;
	public int numskill;
	private Transform bapaknya;
	/// <summary>
	/// Locked buttons ignore taps; setlock changes this.
	/// </summary>
	bool dikonci;

	void Start () {
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		bapaknya = GameObject.Find ("Skillpivotshade" + (numskill + 1)).GetComponent<Transform> ();
		gambar = GetComponent<SpriteRenderer> ();
		if (numskill < 4) {
			dikonci = false;
		}
		else{
			dikonci = true;
		}
		if (numskill < 4) {
			// skillID values are 1-based. skillID 3 uses elementsprite[2] and battle.skill[2],
			// while the animation calls get element+1, that is 3.
			element = battle.skillID [0, numskill] - 1; 
		}
		else {
			element = battle.skillID[1, numskill-4] - 1; 
		}

		gambar.sprite = elementsprite [element];
		touch = false;
	}
	
	void Update () {
	
	}
	void OnMouseDown () {
		if (dikonci) {
			return;
		}
		// Each select adds one to battle.skill and each deselect removes one, keeping the count in
		// step with touch. While cooldown is above 0, taps do nothing.
		if (!touch && cooldown==0) {
			battle.skill [element]++;
			battle.playskillanimation(element+1);
			touch = true;
			gambar.material.color = Color.gray;
		}
		else if (cooldown == 0 && touch) {
			battle.skill [element]--;
			battle.stopskillanimation(element+1,0);
			touch = false;
			gambar.material.color = Color.white;
		} 
		
	}
	public bool GetTouch(){
		return touch;
	}
	
	public SpriteRenderer GetGambar(){
		return gambar;
	}
	public void SetTouch(bool touche){
		touch = touche;
	}
	public int GetCooldown(){
		return cooldown;
	}
	public void SetCooldown(int cd){
		// Resets the icon colour and shows the shade at full width, but leaves touch as it is.
		cooldown = cd;
		gambar.material.color = Color.white;
		bapaknya.localScale = new Vector3 (1, 1, 1);
	}
	public void MinCooldown(){
		cooldown--;
		if (cooldown == 0) {
			bapaknya.localScale = new Vector3 (0, 1, 1);
		} else {
			// Shade width is 0.25 per remaining turn, e.g. cooldown 2 gives 0.5; at 0 the width is
			// zero.
			bapaknya.localScale = new Vector3 (0.25f*cooldown, 1, 1);
		}
	}
	public void setlock(bool status){
		dikonci = status;
	}
}
