/*
 * A unit with id 9, 200 HP, 50 ATK and element 2, with no battle hooks.
 */
using UnityEngine;


public class Faerie : UnitScript {

		
		// Use this for initialization
		void Start () {
			id = 9;
			maxHP = 200;
			HP = maxHP;
			ATK = 50;
			element = 2;
			regen = 0;
			updatenum ();
		}
		

}
