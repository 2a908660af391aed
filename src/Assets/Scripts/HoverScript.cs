/*
 * Shows the shared hoverstat panel next to a unit while the pointer is over it. The panel holds
 * the unit's name, current and maximum HP, attack and element icon. HP and attack include bonuses
 * computed here from the battle manager's skill levels and numAngel. The panel appears only while
 * the battle manager's isTouch flag is set.
 */
using UnityEngine;

public class HoverScript : MonoBehaviour {
	
	UnitScript un;
	GameObject hov;
	TextMesh[] tx;
	SpriteRenderer spr;
	MeshRenderer[] rend;
	SpriteRenderer[] ele;
	BattleManagerScript battle;
	/// <summary>
	/// Indexed by unit id minus one, so ids run from 1 to 19.
	/// </summary>
	string[] unitName = {"Kitsune","Will o Wisp", "Ifrit", "Wyvern", "Leviathan", "Undine", "Assasino", "Harpy", "Faerie", "Golem", "Sphinx", "Gnome", "Thunder Bird", "Magic Eel", "Raijuu", "Unicorn", "Angel", "Sleipnir", "Grim Reaper"};
	void Awake(){
	un = GetComponent<UnitScript> (); 
	hov = GameObject.Find ("hoverstat");
		tx = hov.GetComponentsInChildren<TextMesh> ();
		spr = hov.GetComponent<SpriteRenderer> ();
		rend= hov.GetComponentsInChildren<MeshRenderer> ();
		ele = hov.GetComponentsInChildren<SpriteRenderer> ();
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseEnter(){
		Vector2 mousepos = Input.mousePosition;
		Vector3 hoverpos;
		hoverpos.z = hov.transform.position.z;
		// Puts the panel one unit toward the screen centre: with the pointer in the left half it
		// goes to the right, and in the lower half it goes above.
		if (mousepos.x < Screen.width / 2) {
			hoverpos.x = transform.position.x + 1;
		} else {
			hoverpos.x = transform.position.x - 1;
		}
		if (mousepos.y < Screen.height / 2) {
			hoverpos.y = transform.position.y + 1;
		} else {
			hoverpos.y = transform.position.y - 1;
		}
		tx[1].text = unitName[un.GetId () - 1];
		tx [2].text = "HP:\n" + EaHP () + "/" + EaMHP ();
		tx [0].text = "ATK:\n" + Faia ();
		// Both element icon slots show the same sprite, chosen by element minus one.
		ele [1].sprite = battle.gbrelemen [un.GetElement () - 1];
		ele [2].sprite = ele [1].sprite;
		hov.transform.position = hoverpos;
		ShowText (true);
	}
	
	void OnMouseExit(){
		ShowText (false);
	}
	
	void ShowText(bool show){
		// When isTouch is false, every part is hidden, even on enter.
		if (battle.isTouch) {
			spr.enabled = show;
			for (int i = 0; i < 3; i++) {
				rend [i].enabled = show;
			}
			ele [1].enabled = show;
			ele [2].enabled = show;
		} else {
			spr.enabled = false;
			for (int i = 0; i < 3; i++) {
				rend [i].enabled = false;
			}
			ele [1].enabled = false;
			ele [2].enabled = false;
		}
	}
	
	int Faia(){
		int elemen = un.GetElement ();
		int[] skill = battle.skill;
		int atk = un.GetATK ();
		// Adds 75 when numAngel for the unit's player is above zero. Element 1 also gets 25 per
		// level of skill[0] plus 25. Example: base 100 with skill[0] of 2 and an Angel gives
		// 100+75+75 = 250.
		if (battle.numAngel [un.GetPlayer ()] > 0) {
			atk += 75;
		}
		if (elemen == 1 && skill [0] > 0) {
			atk += 25 * skill [0] + 25;
		}
		return atk;
	}
	
	int EaHP(){
		int elemen = un.GetElement ();
		int[] skill = battle.skill;
		int hp = un.GetHP ();
		if (elemen == 3) {
			// Element 3 scales HP by 1 + 0.2 per level of skill[2], truncated; 95 HP at level 2
			// gives 133.
			hp = (int)(hp * (1+0.2*skill[2]));
		}
		return hp;
	}
	
	int EaMHP(){
		int elemen = un.GetElement ();
		int[] skill = battle.skill;
		int mhp = un.GetmaxHP ();
		if (elemen == 3) {
			// Uses the same scaling as EaHP, so current and maximum HP stay in the same ratio.
			mhp = (int)(mhp * (1+0.2*skill[2]));
		}
		return mhp;
	}
}
