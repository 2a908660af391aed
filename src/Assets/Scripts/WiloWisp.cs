/*
 * A unit (id 2, 200 HP, 75 ATK, element 1) whose PostBattle cuts tabrak's ATK by 25, never below
 * 25.
 */
using UnityEngine;

public class WiloWisp : UnitScript {

	// Use this for initialization
	void Start () {
		id = 2;
		maxHP = 200;
		HP = maxHP;
		ATK = 75;
		element = 1;
		regen = 0;
		updatenum ();
	}
	
	public override void PostBattle(UnitScript tabrak){
		tabrak.SetATK (tabrak.GetATK () - 25);

			// The floor is applied after the cut, e.g. 40 becomes 15, then 25.
			if(tabrak.GetATK() < 25)
				tabrak.SetATK(25);

	}

}
