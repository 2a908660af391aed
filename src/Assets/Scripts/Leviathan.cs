/*
 * A unit (id 5, 500 HP, 50 ATK, element 5) whose PostBattle splashes damage on every unit inside a
 * box beside tabrak. The box is one sizemul tall, centred on tabrak's y. It spans 0.5 to 2.5
 * sizemul past tabrak, toward larger x for player 0 and smaller x for player 1.
 */
using UnityEngine;

using System.Collections.Generic;

public class Leviathan : UnitScript {

	// Use this for initialization
	void Start () {
		id = 5;
		maxHP = 500;
		HP = maxHP;
		ATK = 50;
		element = 5;
		regen = 0;
		updatenum ();
	}

	public override void PostBattle(UnitScript tabrak){
	
		int anginatk=0;
		if (battle.numAngel [player] > 0) {
			anginatk = 75;
		}
		
		List<Transform> unitList = battle.GetUnitList ();
		// The box is measured from tabrak, not from this unit. Its bounds are open and start 0.5
		// sizemul away, so tabrak itself is outside.
		Transform ts = tabrak.GetComponent<Transform> ();
		float atassaya = ts.position.y + battle.sizemul*0.5f;
		float bawahsaya = ts.position.y - battle.sizemul*0.5f;
		float kiriark;
		float kananark;
		
		if (player == 0) {
			kiriark = ts.position.x + battle.sizemul * 0.5f;
			kananark = ts.position.x + battle.sizemul * 2.5f;
		} else {
			kiriark = ts.position.x - battle.sizemul * 2.5f;
			kananark = ts.position.x - battle.sizemul * 0.5f;
		}
		
		
		foreach (Transform other in unitList) {
			// Null entries in the unit list are skipped.
			if (other != null) {
				if (other.position.y < atassaya && other.position.y > bawahsaya) {
					if (other.position.x > kiriark && other.position.x < kananark) {
						UnitScript x = other.GetComponent<UnitScript> ();
						if (x != null) {
							// Integer math: numAttack[2]=3, ATK 50 and an Angel on this side give
							// 3*(75+50)/4 = 93. Any unit reaching 0 HP or less gets Die.
							x.AddHP (-(numAttack [2] * (anginatk + ATK) / 4));

							if(x.GetHP() <=0){ 
								x.Die();
							}
						}				
					}
				}
			}
		}	
		
	}
}
