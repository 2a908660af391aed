/*
 * Sets up a unit in Awake with id 16, 600 HP, 125 ATK and element 6. It finds its own animator,
 * health bar renderers, HP text, both player HP bars, regen/bleed child and sound object.
 */
using UnityEngine;



public class Unicorn : UnitScript {

	void Awake () {
		anim = GetComponentInChildren<Animator>();
		battle = GameObject.Find("BattleManager").GetComponent<BattleManagerScript>();
		healthbar = GetComponentsInChildren<SpriteRenderer>();
		hpnum = GetComponentsInChildren<TextMesh>();
		playerbar = new PlayerHPBar[2];
		playerbar[0] = GameObject.Find ("HPBar1").GetComponent<PlayerHPBar> ();
		playerbar[1] = GameObject.Find ("HPBar2").GetComponent<PlayerHPBar> ();
		// Three slots; splash damage code in this document reads numAttack[2].
		numAttack = new int[3];
		damageBuilding = false;
		id = 16;
		maxHP = 600;
		HP = maxHP;
		ATK = 125;
		element = 6;
		regen = 0;
		regbld = GetComponentInChildren<RegenBleedScript>(); 
		sfx = GameObject.Find ("pukulgan");

		updatenum ();
	}
}
