/*
 * A unit (id 3, 300 HP, 100 ATK, element 1) whose PretBattle cuts tabrak's regen by 25, but only
 * while that regen is zero or more.
 */
using UnityEngine;

public class Ifrit : UnitScript {

	// Use this for initialization
	void Start () {
		id = 3;
		maxHP = 300;
		HP = maxHP;
		ATK = 100;
		element = 1;
		regen = 0;
		updatenum ();
	}

	public override void PretBattle(UnitScript tabrak){
			if(tabrak.GetRegen() >=0 ){

			tabrak.SetRegen( tabrak.GetRegen()-25);
		}
	}
}
