using UnityEngine;


public class Golem : UnitScript {

	// Use this for initialization
	void Start () {
		id = 10;
		maxHP = 500;
		HP = maxHP;
		ATK = 50;
		element = 3;
		regen = 0;
		updatenum ();
	}

}
