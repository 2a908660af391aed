using UnityEngine;


public class Thunderbird : UnitScript {

	// Use this for initialization
	void Start () {
		id = 13;
		maxHP = 300;
		HP = maxHP;
		ATK = 75;
		element = 4;
		regen = 0;
		updatenum ();
	}

}
