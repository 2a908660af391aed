/*
 * A unit (id 12, 200 HP, 75 ATK, element 3) whose PostBattle takes 100 HP from tabrak.
 */
using UnityEngine;


public class Gnome : UnitScript {

	// Use this for initialization
	void Start () {
		id = 12;
		maxHP = 200;
		HP = maxHP;
		ATK = 75;
		element = 3;
		regen = 0;
		updatenum ();
	}
	public override void PostBattle(UnitScript tabrak){
		tabrak.AddHP (-100);
	}
}
