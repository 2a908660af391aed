/*
 * Shrinks the empty overlay of building ID's HP bar as its HP changes.
 */
using UnityEngine;

public class PlayerHPBar : MonoBehaviour {
	public int ID;
	private Transform bapaknya;
	private BattleManagerScript battle;
	// Use this for initialization
	void Start () {
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript>();
		bapaknya = GameObject.Find ("HPBarEmpty" + ID).GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetHP(int NewHP){
		// Overlay width is 1 minus the HP fraction; 300 of 1000 gives 0.7. ID is 1-based, since
		// maxhpbuilding is read at ID-1.
		float tmp = (float)NewHP / (float)battle.maxhpbuilding [ID-1] * 1.0f;
		bapaknya.localScale = new Vector3 (1 - tmp, 1, 1);
	}
}
