/*
 * A unit (id 4, 400 HP, 100 ATK, element 5). Against a unit of element bochilagi, its
 * damagemultiplier is raised by 3/2 in PretBattle and scaled by 2/3 in PostBattle.
 */
using UnityEngine;


public class Wyvern : UnitScript {

	int bochilagi;
	// Use this for initialization
	void Start () {
		id = 4;
		maxHP = 400;
		HP = maxHP;
		ATK = 100;
		element = 5;
		regen = 0;
		updatenum ();
		// Element 5 wraps, so bochilagi is 1 here.
		bochilagi = element+1;
		if (bochilagi > 5)
			bochilagi = 1;
	}

	public override void PretBattle(UnitScript tabrak){
		if(tabrak.GetElement() == bochilagi)
			damagemultiplier = damagemultiplier * 3/2;
	}
	public override void PostBattle(UnitScript tabrak){
		if(tabrak.GetElement() == bochilagi)
			damagemultiplier = damagemultiplier * 2/3;
	}

}
