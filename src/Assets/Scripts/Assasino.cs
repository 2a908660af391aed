/*
 * A unit (id 7, 100 HP, 100 ATK, element 2) whose PretBattle multiplies its own damagemultiplier
 * by four.
 */
using UnityEngine;


public class Assasino : UnitScript {
	
	// Use this for initialization
	void Start () {
		id = 7;
		maxHP = 100;
		HP = maxHP;
		ATK = 100;
		element = 2;
		regen = 0;
		updatenum ();
	}

	public override void PretBattle(UnitScript tabrak){
		damagemultiplier *= 4;
	}
}
