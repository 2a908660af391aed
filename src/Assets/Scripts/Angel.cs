/*
 * Sets up a unit in Awake with id 17, 500 HP, 100 ATK and element 6. It also finds its own
 * animator, health bar renderers, HP text, both player HP bars, regen/bleed child and sound object
 * itself.
 */
using UnityEngine;

public class Angel : UnitScript {

	// Use this for initialization
	
	void Awake () {
		anim = GetComponentInChildren<Animator>();
		battle = GameObject.Find("BattleManager").GetComponent<BattleManagerScript>();
		healthbar = GetComponentsInChildren<SpriteRenderer>();
		hpnum = GetComponentsInChildren<TextMesh>();
		playerbar = new PlayerHPBar[2];
		playerbar[0] = GameObject.Find ("HPBar1").GetComponent<PlayerHPBar> ();
		playerbar[1] = GameObject.Find ("HPBar2").GetComponent<PlayerHPBar> ();
		numAttack = new int[3];
		damageBuilding = false;
		id = 17;
		maxHP = 500;
		HP = maxHP;
		ATK = 100;
		element = 6;
		regen = 0;
		regbld = GetComponentInChildren<RegenBleedScript>(); 
		sfx = GameObject.Find ("pukulgan");
	
		// Runs after HP and maxHP are set, so it works from the final starting values.
		updatenum ();
	}

}
