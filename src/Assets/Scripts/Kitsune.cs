/*
 * A unit that starts with id 1 and copies another unit's id on its first PretBattle against a unit
 * with id 15 or less, other than 9. After that, PretBattle and PostBattle switch on the copied id
 * to run the effect tied to it. The copy happens only while id is 1, so it happens once and is
 * never replaced. In the PretBattle that copies, the switch does not run, so only PostBattle
 * effects apply in that battle.
 */
using UnityEngine;

using System.Collections.Generic;

public class Kitsune : UnitScript {

	/// <summary>
	/// Element that the id-4 case boosts against: the element after this unit's own, wrapping past
	/// 5 back to 1.
	/// </summary>
	int bochilagi;
	// Use this for initialization
	void Start () {
		id = 1;
		maxHP = 300;
		HP = maxHP;
		ATK = 75;
		element = 1;
		regen = 0;
		updatenum ();
		// With element 1 this gives 2; an element of 5 would wrap to 1.
		bochilagi = element+1;
		if (bochilagi > 5)
						bochilagi = 1;
	}

	public override void PretBattle(UnitScript tabrak){
		// Taking the id changes which switch cases run from now on, but stats such as ATK, HP and
		// element stay as set in Start.
		if (id == 1 && tabrak.GetId() != 9) {
			if(tabrak.GetId() <= 15){
			id = tabrak.GetId();
			}
		}
		else {
			switch (id)
				{
				case 2:
					// Lowers tabrak's ATK by 25 with a floor of 25, e.g. 40 becomes 25.
					tabrak.SetATK(tabrak.GetATK()-25);
					if(tabrak.GetATK() < 25)
						tabrak.SetATK(25);
					break;
				
				case 3:
				case 11:
				case 15:
					
					if (tabrak.GetRegen() >= 0) {
						
						tabrak.SetRegen (tabrak.GetRegen () - 25);
					}
					break;
				case 4:
					// Raises the multiplier against the bochilagi element; the id-4 case in
					// PostBattle applies the inverse factor against the same element.
					if(tabrak.GetElement() == bochilagi)
						damagemultiplier = damagemultiplier * 3/2;
					break;
				case 6:
					// Regen here only grows; no case in this file lowers it again.
					regen+=25;

					break;
				case 7:
					damagemultiplier *= 4;
					break;
				case 14:
					tabrak.AddHP(-75);
					break;
			}	
		}


	}
	
	public override void PostBattle(UnitScript tabrak){
		switch (id)
		{
		case 4:
			if(tabrak.GetElement() == bochilagi)
				damagemultiplier = damagemultiplier * 2/3;
			break;
			
		case 12:
			tabrak.AddHP (-100);
			
			break;
		case 5:
		case 8:
			// Splash damage is aimed from this unit's own position, 1.2 to 3.2 sizemul away,
			// unlike Leviathan, which centres on tabrak 0.5 to 2.5 sizemul away.
			int banginatk=0;
			if (battle.numAngel [player] > 0) {
				banginatk = 75;
			}

			List<Transform> unitList = battle.GetUnitList ();
			Transform ts = GetComponent<Transform> ();
			float atassaya = ts.position.y + battle.sizemul*0.5f;
			float bawahsaya = ts.position.y - battle.sizemul*0.5f;
			float kiriark;
			float kananark;

			// Player 0 hits toward larger x and player 1 toward smaller x. The y band is one
			// sizemul tall, centred on this unit.
			if (player == 0) {
				kiriark = ts.position.x + battle.sizemul * 1.2f;
				kananark = ts.position.x + battle.sizemul * 3.2f;
			} else {
				kiriark = ts.position.x - battle.sizemul * 3.2f;
				kananark = ts.position.x - battle.sizemul * 1.2f;
			}


			foreach (Transform other in unitList) {
				if (other != null) {
					if (other.position.y < atassaya && other.position.y > bawahsaya) {
						if (other.position.x > kiriark && other.position.x < kananark) {
							UnitScript x = other.GetComponent<UnitScript> ();
							if (x != null) {
								// Integer math: numAttack[2]=2, ATK 75 and an Angel on this side
								// give 2*(75+75)/4 = 75 damage.
								x.AddHP (-(numAttack [2] * (banginatk + ATK) / 4));

								if(x.GetHP() <=0){ 
									x.Die();

								}
							}				
						}
					}
				}
			}		
			break;
		}
		
	}
}
