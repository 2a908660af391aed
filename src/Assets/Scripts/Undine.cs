using UnityEngine;


public class Undine : UnitScript {

	// Use this for initialization
	void Start () {
		id = 6;
		maxHP = 400;
		HP = maxHP;
		ATK = 50;
		element = 5;
		regen = 0;
		updatenum ();
	}

}
