/*
 * A unit (id 11, 400 HP, 75 ATK, element 3) whose PretBattle cuts tabrak's regen by 25 only while
 * that regen is zero or more.
 */
using UnityEngine;

public class Sphinx : UnitScript {

	// Use this for initialization
	void Start () {
		id = 11;
		maxHP = 400;
		HP = maxHP;
		ATK = 75;
		element = 3;
		regen = 0;
		updatenum ();
	}

	public override void PretBattle(UnitScript tabrak){
		if (tabrak.GetRegen () >= 0) {
			
			tabrak.SetRegen (tabrak.GetRegen () - 25);
		}
		
	}
}
