/*
 * A unit (id 15, 300 HP, 100 ATK, element 4) whose PretBattle cuts tabrak's regen by 25 only while
 * that regen is zero or more.
 */
using UnityEngine;


public class Raiju : UnitScript {

	// Use this for initialization
	void Start () {
		id = 15;
		maxHP = 300;
		HP = maxHP;
		ATK = 100;
		element = 4;
		regen = 0;
		updatenum ();
	}
	public override void PretBattle(UnitScript tabrak){
		if (tabrak.GetRegen () >= 0) {
			
			tabrak.SetRegen (tabrak.GetRegen () - 25);
		}
		
	}
}
