/*
 * A unit (id 14, 200 HP, 75 ATK, element 4) whose PretBattle takes 75 HP from the unit passed as
 * tabrak.
 */
using UnityEngine;


public class Eel : UnitScript {

	// Use this for initialization
	void Start () {
		id = 14;
		maxHP = 200;
		HP = maxHP;
		ATK = 75;
		element = 4;
		regen = 0;
		updatenum ();
	}
	public override void PretBattle(UnitScript tabrak){
		tabrak.AddHP (-75);


	}

}
