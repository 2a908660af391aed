using UnityEngine;

public class UnitScript : MonoBehaviour {

	//variables

	protected int id;

	protected int HP; //current HP
	protected int maxHP; //max HP
	protected int ATK;
	protected int element;
	protected int regen;
	protected int adlay;
	protected int prevHP;
	protected int prevRegen;
	protected int player;
	protected int ix;
	protected int iy;
	/// <summary>
	/// Even parity means this unit strikes next and odd means the opponent does; BochiLagi resets
	/// it before each clash.
	/// </summary>
	protected int nyot; //turn yang dihitung ketika sedang attack, player pvp yang gofirst posisi battle ditukar
	protected int[] numAttack; //jumlah serangan yang dilakukan, [player pertama][player kedua][public]
	/// <summary>
	/// Rows are the attacker's element and columns the defender's, both indexed by element-1, so
	/// element must be 1..7. Values are percentages: 200 doubles damage and 50 halves it.
	/// </summary>
	protected int[,] elemento = new int[,] {
		{100, 200, 100, 100, 50, 100, 100},
		{50, 100, 200, 100, 100, 100, 100},
		{100, 50, 100, 200, 100, 100, 100},
		{100, 100, 50, 100, 200, 100, 100},
		{200, 100, 100, 50, 100, 100, 100},
		{100, 100, 100, 100, 100, 100, 200},
		{100, 100, 100, 100, 100, 200, 100}
	};
	protected int damagemultiplier = 100;
	protected int idleMax;
	protected int idPic;
	public float timePic;
	protected float maxTime = 10;
	protected SpriteRenderer pic;
	protected SpriteRenderer[] healthbar;
	public PlayerHPBar[] playerbar;
	protected TextMesh[] hpnum;

	protected bool damageBuilding;
	protected BattleManagerScript battle;
	protected Collider2D bochicol;
	protected int bochisih;
	protected GameObject sfx;

	protected RegenBleedScript regbld;

	protected Animator anim;

	public bool isEnd; //true ketika animasi died telah selesai

	//methods

	void Awake () {
		anim = GetComponentInChildren<Animator> ();
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		healthbar = GetComponentsInChildren<SpriteRenderer>();
		hpnum = GetComponentsInChildren<TextMesh>();
		playerbar = new PlayerHPBar[2];
		playerbar[0] = GameObject.Find("HPBar1").GetComponent<PlayerHPBar>();
		playerbar[1] = GameObject.Find("HPBar2").GetComponent<PlayerHPBar>();
		numAttack = new int[3];
		damageBuilding = false;
		sfx = GameObject.Find("pukulgan");
		bochisih = 0;
		regbld = GetComponentInChildren<RegenBleedScript>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (prevHP != HP) {
			prevHP = HP;
			// The float cast comes before the division so that the result is not floored to 0 or
			// 1. Full HP gives a bar width of 0.4.
			float barhp = (float) HP / maxHP * 0.4f;
			healthbar[1].transform.localScale = new Vector3(barhp, 0.04f, 0);
		} //kalo HP berubah, maka dimensi healthbarnya berubah
		if (prevRegen != regen) {
			prevRegen = regen;
			regbld.SetPicture(regen);
		} //kalo regen berubah, yang dari sprite yang ditampilkan berubah
	}

	void FixedUpdate () {
	}

	public void SetIx (int x) {
		ix = x;
	}

	public void SetIy (int y) {
		iy = y;
	}

	public void SetPlayer (int p) {
		player = p;
	}

	public int GetIx () {
		return ix;
	}
	
	public int GetIy () {
		return iy;
	}

	public int GetPlayer () {
		return player;
	}

	public int GetId () {
		return id;
	}

	public int GetHP () {
		return HP;
	}

	public int GetmaxHP () {
		return maxHP;
	}

	public void updatenum() {
		hpnum[0].text = "" + HP;
	}

	public void AddHP(int z) {
		HP += z;
		if (HP > maxHP) {
			HP = maxHP;
		} else if (HP < 0) {
			HP = 0;
		}
		updatenum();
	}

	public int GetATK () {
		return ATK;
	}

	public int GetElement () {
		return element;
	}

	public int GetRegen() {
		return regen;
	}

	public void SetATK (int x) {
		ATK = x;
	}

	public void SetMaxHP (int x) {
		maxHP = x;
	}

	public void SetHP (int x) {
		HP = x;
	}

	public void SetElement (int x) {
		element = x;
	}

	public void SetRegen (int x) {
		regen = x;
	}

	public void SetDamageMultiplier (int x) {
		damagemultiplier = x; //set to 100 for 1x damage, 50 for 2x
	}

	public void SetDamageBuilding (bool x) {
		damageBuilding = x;
	}

	public virtual void PretBattle (UnitScript tabrak) { //semacam passive, bisa buff bisa debuff
	}

	/// <summary>
	/// Damage is applied to the local copies HP1 and HP2 and written back only once the exchange
	/// has ended.
	/// </summary>
	public virtual void Battle (UnitScript tabrak) { //battle turn by turn
		// The 75 bonus is indexed by player, so player must be 0 or 1.
		int[] angeldef = new int[2];
		for (int i=0; i<2; i++) { //holy buff untuk attack
			if (battle.numAngel[i] > 0) {
				angeldef[i] = 75;
			} else {
				angeldef[i] = 0;
			}
		}
		int HP1 = HP;
		int HP2 = tabrak.HP;
		int ATKu = ATK + angeldef[GetPlayer()];
		int ATKs = tabrak.ATK + angeldef[tabrak.GetPlayer()];
		numAttack[0] = 0;
		numAttack[1] = 0;
		for (int i=0; i<2; i++) { //firstStrike sekali, untuk antony dan barbatos
			int damage;
			if (nyot % 2 == 0) {
				if (HP1>0) {
					// Integer math truncates. With ATK 100, multiplier 100 and cell 200:
					// 100*100*200/10000 = 200. With ATK 30 and cell 50 it is 15.
					damage = (ATKu) * damagemultiplier * elemento[element-1, tabrak.element-1] / 10000;
					numAttack[GetPlayer()]++;
					// This exemption covers only the two opening strikes. The main loop below
					// applies damage to id 10 as well.
					if (tabrak.id != 10 || id == 9) { //kalo barbatos bukan tanked dihiraukan
						HP2 -= damage;
					}
				}
			} else {
				if (HP2>0) {
					damage = (ATKs) * tabrak.damagemultiplier * elemento[tabrak.element-1, element-1] / 10000;
					numAttack[tabrak.GetPlayer()]++;
					if (id != 10 || tabrak.id == 9) { //kalo barbatos bukan tanked dihiraukan
						HP1 -= damage;
					}
				}
			}
			nyot++;
		}
		// This stays on the unit after the battle and truncates: 100 becomes 25, and 3 becomes 0.
		if (id == 7 && tabrak.id != 9) { //adly elvlich, firstspawn
			damagemultiplier /= 4;
		}
		if (tabrak.id == 7 && id != 9) { //adly elvlich, firstspawn
			tabrak.damagemultiplier /= 4;
		}
		while (HP1 > 0 && HP2 > 0) { //attack
			if (nyot % 2 == 0) {
				HP2 -= (ATKu) * damagemultiplier * elemento[element-1, tabrak.element-1] / 10000;
				numAttack[GetPlayer()]++;
			} else {
				HP1 -= (ATKs) * tabrak.damagemultiplier * elemento[tabrak.element-1, element-1] / 10000;
				numAttack[tabrak.GetPlayer()]++;
			}
			nyot++;
		}
		if (HP1 < 0) { //biar tidak negatif
			HP1 = 0;
		} 
		if (HP2 < 0) {
			HP2 = 0;
		}
		HP = HP1;
		tabrak.HP = HP2;
		updatenum();
		tabrak.updatenum();
		sfx.audio.Play();
	}

	public virtual void PostBattle (UnitScript tabrak) { //semacam passive, buff debuff setelah battle
	}

	/// <summary>
	/// This sets animTime to 1, and only EndAnim or BochiLagi clears it again.
	/// </summary>
	public void Die () {
		if (HP <= 0) {
			anim.SetInteger("state",3);
			battle.animTime = 1;
		}
	}

	public Animator GetAnim () {
		return anim;
	}

	public void EndAttack() {
		anim.SetBool("isAttack",false);
		BochiLagi();
	}

	public void EndAnim () {
		battle.animTime = 0;
	}

	void AttackAnim () {
		anim.SetBool("isAttack",true);
		battle.animTime = 1;
	}

	public void IdleAnim () {
		anim.SetInteger("state", 0);
	}

	public void MoveAnim () {
		anim.SetInteger("state", 1);
	}

	/// <summary>
	/// Fire at level 2 adds 75 ATK. Water at level 1 turns maxHP 101 into 121.
	/// </summary>
	public void Skill (int level) { //buff unit sesuai level medal
		if (element == 1) { //fire
			ATK += (25 * level + 25);
		} else if (element == 2) { //wind
			damagemultiplier += (50 + 50 * level);
		} else if (element == 3) { //water
			maxHP = (int) (maxHP * (1 + 0.2 * level));
			HP = (int) (HP * (1 + 0.2 * level));
		} else if (element == 4) { //soil
			adlay += level;
		} else if (element == 5) { //metal
			regen += (25 * level);
		}
		updatenum();
	}

	/// <summary>
	/// This must be called with the same level and the same element used for Skill. Water truncates
	/// on the way back: 121 / 1.2 gives 100, not 101.
	/// </summary>
	public void ResetSkill (int level) { //reset stat sesuai unit sebelumnya
		if (element == 1) {
			ATK -= (25 * level + 25);
		} else if (element == 2) {
			damagemultiplier -= (50 + 50 * level);
		} else if (element == 3) {
			maxHP = (int) (maxHP / (1 + 0.2 * level));
			HP = (int) (HP / (1 + 0.2 * level));
		} else if (element == 4) {
			adlay = 0;
		} else if (element == 5) {
			regen = (id / 6) * 25;
		}
		updatenum();
	}

	/// <summary>
	/// Resolves the collider stored by OnTriggerEnter2D once the attack animation ends. Every path
	/// clears bochicol.
	/// </summary>
	public void BochiLagi () {
		if (bochicol == null) {
			return;
		}
		UnitScript tabrak = bochicol.GetComponent<UnitScript>();
		if (bochicol.GetComponent<CameraSwipeScript>() != null || bochicol.GetComponentInChildren<ButtonInGame>() != null) {
			bochicol = null;
			return;
		}
		if (tabrak == null) { //kalo kebentur building
			if (damageBuilding) {
				// Zeroing first means the subtraction below always leaves the building destroyed.
				if (id == 19) { //kalo virt attack
					battle.hpBuilding[1-player]=0;
				}
				int angeldef;
				// The holy bonus is looked up by the side whose turn it is, not by player.
				if (battle.numAngel[battle.GetTurn()%2] > 0) {
					angeldef = 75;
				} else {
					angeldef = 0;
				}
				sfx.audio.Play();
				battle.hpBuilding[1-player]-=(ATK + angeldef);
				if (battle.hpBuilding[1-player] < 0) {
					battle.hpBuilding[1-player]=0;
				}
				playerbar[1-player].SetHP(battle.hpBuilding[1-player]);
				battle.UpdateHPnum(); //yang kebentur itu ini, baca aja codenya
				if (battle.hpBuilding[1-player] == 0) { //kalo destroy building
					battle.gameover = true;
					CameraSwipeScript swipe = (GameObject.Find ("Background").GetComponent<CameraSwipeScript>());
					swipe.state = 0; //state false, kamera freeze pas time over
					battle.animTime = 0;
				} else {
					HP = 0; //kalo tidak destroy building, selfdestruct
					battle.animTime = 0;
				}
			}
			bochicol = null;
			return;
		}  //pengecekan terbentur building harus ditaruh sini karena kalo ke unit UnitScript tabrak != null (null pointer exception)
		if (tabrak.player == player) {
			bochicol = null;
			return;
		}
		// Area damage of 25*adlay, for example 50 at adlay 2, hits every enemy inside the box of
		// sizemul*2.5 around the target, including the target itself. It lands before the duel.
		if (adlay != 0) {
			System.Collections.Generic.List<Transform> unitlist = battle.GetUnitList();
			Transform tabrakTrans = tabrak.GetComponent<Transform>();
			Transform petirTrans = (GameObject.Find("petir")).GetComponent<Transform>();
			petirTrans.position = new Vector3(tabrakTrans.position.x,tabrakTrans.position.y,petirTrans.position.z);
			Invoke("JgerJger",0.5f);
			float max, min;
			float rangetyo = tabrakTrans.position.y + battle.sizemul*2.5f;
			float rangebyo = tabrakTrans.position.y - battle.sizemul*2.5f;
			min = tabrakTrans.position.x - battle.sizemul*2.5f;
			max = tabrakTrans.position.x + battle.sizemul*2.5f;
			foreach (Transform t in unitlist) {
				if (t != null) {
					if (t.position.y < rangetyo) { //atas
						if (t.position.y > rangebyo) { //bawah
							if (t.position.x > min) { //kiri
								if (t.position.x < max) { //kanan
									UnitScript unit = t.GetComponent<UnitScript>();
									if (unit != null) {
										if (unit.GetPlayer() != player) {
											int damag = 25*adlay;
											unit.AddHP(-damag);
											if (unit.GetHP() <= 0) { //kena skill thor
												unit.Die();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Both units receive the trigger, but only the side whose turn it is runs the duel, so
		// each clash is resolved once.
		if (battle.GetTurn()%2 == player) {
			nyot = 0;
			if (tabrak.id == 1) { //antony
				tabrak.PretBattle(this);
			}
			if (id == 1) { //antony
				PretBattle(tabrak);
			}
			// An id 13 defender gets the first strike unless the attacker is id 9 or id 13.
			if (tabrak.id == 13 && id != 9 && id != 13) { //edge
				nyot++;
			}
			if (tabrak.id != 9) {
				PretBattle(tabrak);
			}
			if (id != 9) {
				tabrak.PretBattle(this);
			} //tadi kodingnya dibedain karena harus nentuin siapa yang gofirst
			Battle(tabrak);
			// PostBattle reads numAttack[2] as the caller's own strike count, so slot 2 is
			// reloaded before each side's call.
			numAttack[2] = numAttack[GetPlayer()];
			if (tabrak.id != 9) {
				PostBattle(tabrak);
			}
			numAttack[2] = numAttack[tabrak.GetPlayer()];
			tabrak.SetNumAttack(numAttack[2]);
			if (id != 9) {
				tabrak.PostBattle(this);
			}
			Die();
			tabrak.Die();
		} //handle kalo pvp battle
		bochicol = null;
	}

	void JgerJger() {
		Transform petirTrans = (GameObject.Find("petir")).GetComponent<Transform>();
		petirTrans.position = new Vector3(petirTrans.position.x,-10,petirTrans.position.z);
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.GetComponent<CameraSwipeScript>() != null || col.GetComponentInChildren<ButtonInGame>() != null) {
			return;
		}
		bochicol = col;
		UnitScript tabrak = col.GetComponent<UnitScript>();
		if (tabrak == null) {
			// The first building contact only sets the flag and plays no attack animation. Only
			// later contacts start an attack.
			if (damageBuilding) {
				if (id == 19) { //kalo virt, warnain bg pas attack building
					GameObject.Find ("Background").GetComponent<SpriteRenderer>().color = Color.black;
				}
				AttackAnim();
			} else { //kalo bukan damage building maka resethealth melalui building
				damageBuilding = true;
			}
			return;
		}
		// A same-side contact plays no animation, and bochicol stays set until BochiLagi clears
		// it.
		if (tabrak.player == player) {
			return;
		}
		AttackAnim();		
	}

	public void SetNumAttack(int at) {
		numAttack[2] = at;
	}
}
