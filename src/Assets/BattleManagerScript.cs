/*
 * Runs a two-sided match-3 battle: each side has a row-by-col grid of unit codes (unitArr) with
 * Transforms (unitObjectArr), and matched units leave the grid to march along their row in
 * unitMove. BochiBochi, repeated every 0.02 s, steps whichever countdown is positive and, when one
 * ends, Invokes the next stage. A turn goes RandomUnit refill, SetLerp or SetLerp2, a swap via
 * EndTurn (touch or AIAct), GenerateUnit, SetMoveTime line by line, then MoveUnit compaction back
 * to RandomUnit. Even turns act for side 0, odd turns for side 1, driven by AIAct unless multi.
 */
using UnityEngine;
using System.Collections.Generic;
public class BattleManagerScript : MonoBehaviour {	
	/// <summary>
	/// A lerpbaru whose called flag Pause sets and clears; ShowWinLose repoints it to the Menang or
	/// Kalah object before setting called.
	/// </summary>
	public lerpbaru geser;
	private TextMesh turngan;
	
	/// <summary>
	/// Base delay in seconds for the Invoke-scheduled stages; several use a multiple, such as 2.5x
	/// before touch is enabled or 3x before AIAct.
	/// </summary>
	private float delayTime = 1f;
	
	//turn 0 = player; 1 = turn player2 or ai;
	private int turn;
	
	/// <summary>
	/// Grid codes per [side, row, column]: -1 is empty, side 0 draws codes 0-3 and side 1 codes
	/// 4-7, and code%4 selects the side's unitId slot. During GenerateUnit cells briefly hold other
	/// values (16-19 or 97-100), which stop those cells from equalling their old neighbours in
	/// later pattern checks.
	/// </summary>
	public int[,,] unitArr;
	
	/// <summary>
	/// Grid size used by every loop and position formula; col*deftime also sets how many ticks one
	/// line marches.
	/// </summary>
	private int row = 5;
	private int col = 5;
	/// <summary>
	/// Extra column gap between the two grids: side 1 positions add sizemul*(col+dist), 1.5*25 =
	/// 37.5 units with the defaults.
	/// </summary>
	private int dist = 20;
	
	/// <summary>
	/// World size of one cell; moving pieces step sizemul/deftime per tick, so ten ticks cover one
	/// cell at 0.15 units each with the defaults.
	/// </summary>
	public float sizemul = 1.5f;
	
	/// <summary>
	/// Ticks per cell of movement; at the 0.02 s tick, 10 ticks take 0.2 s. It is also the regen
	/// interval counted by reg and the unit of the spawn and move countdowns.
	/// </summary>
	private int deftime = 10;
	
	/// <summary>
	/// First cell of a swap as row then column, -1 when none is chosen; SetCur or AIAct fill it and
	/// GenerateUnit resets all four swap fields to -1.
	/// </summary>
	public int curx;
	public int cury;
	
	/// <summary>
	/// Second cell of the swap; EndTurn assumes both cells are set, in range and adjacent.
	/// </summary>
	public int nextx;
	public int nexty;
	
	/// <summary>
	/// Per-tick offsets: cdx/cdy and ndx/ndy move the two swapped pieces; cdx is then reused as the
	/// march step and ndx as the step that slides elswordrenderer.
	/// </summary>
	private float cdx, cdy, ndx, ndy;
	
	/// <summary>
	/// Units that have left the grid and march or wait along their row; this class removes entries
	/// only when their HP is 0 or below during a move phase. GetUnitList hands out this same list.
	/// </summary>
	private List<Transform> unitMove = new List<Transform>();
	
	/// <summary>
	/// Countdowns stepped once per tick by BochiBochi: swapTime animates a swap, moveTime drives
	/// marching, moveTime2 the compaction slide, spawnTime the refill slide-in and generateTime the
	/// pause after a match.
	/// </summary>
	public int swapTime;
	public int moveTime;
	public int moveTime2;
	public int spawnTime;
	public int generateTime;
	
	/// <summary>
	/// Tick counter during marching; when it equals deftime the acting units on the line get
	/// AddHP(GetRegen()) and it restarts from 0.
	/// </summary>
	private int reg;
	
	public bool isMove;
	/// <summary>
	/// True while the acting side may act; SetMultiTouch and a Pause resume set it, EndTurn,
	/// SkipTurn and Pause clear it.
	/// </summary>
	public bool isTouch;
	/// <summary>
	/// Grid row whose units are currently marching; each march starts at 0 and works toward row-1.
	/// </summary>
	public int curLine;
	
	/// <summary>
	/// Cells each grid piece still has to slide; the slide loops move a piece while its value
	/// exceeds (countdown-1)/deftime, so a value of n gives n cells of travel.
	/// </summary>
	private int[,,] unitAdjust;
	
	/// <summary>
	/// Prefab index for each side's four slots [side, slot]; a grid code %4 picks the slot when its
	/// piece is instantiated.
	/// </summary>
	public static int[,] unitId;
	public Transform[] unitPrefab;
	
	private Transform[,,] unitObjectArr;
	
	public bool gameover;
	
	/// <summary>
	/// Read at indexes 0 and 1; %4 picks a flag or portrait sprite, offset by 4 for the second set.
	/// </summary>
	public static int[] nationID;
	
	/// <summary>
	/// Level per element, index element-1 for elements 1-5; AIAct raises it, GenerateUnit passes it
	/// to Skill on the acting side's marching units, and Reset zeroes it at each hand-over.
	/// </summary>
	public int[] skill;
	/// <summary>
	/// Per side and slot, a value 1-5 derived in Awake from unitId in groups of three ids; ids
	/// outside those groups leave 0.
	/// </summary>
	public int[,] skillID;
	
	public bool isPause;
	/// <summary>
	/// cm.state saved at pause, plus 10 when isTouch was on; Pause splits it back with &gt;=10 and
	/// %10.
	/// </summary>
	private int prePause;
	
	/// <summary>
	/// Makes the first SetLerp skip Reset and the turn increment, so play opens on turn 0.
	/// </summary>
	private bool firstTurn;
	
	/// <summary>
	/// The Player1 and Player2 renderers; the acting side is tinted white and the other gray.
	/// </summary>
	private SpriteRenderer[] HPBar;
	
	public Sprite[] gambarnegara;
	private SpriteRenderer[] iconplayer;
	public Sprite[] benderao3o;
	
	public TouchSkill[] buttonSkill;
	
	private CameraSwipeScript cm;
	
    public static bool multi = false;
	
	/// <summary>
	/// numAngel and numUni count, per side, units made from delete codes 17 and 16; numUnit counts
	/// grid pieces per code 0-7 and weights RandomUnit's draw.
	/// </summary>
	public int[] numAngel;
	public int[] numUni;
	public int[] numUnit;
	
	/// <summary>
	/// 0-7, chooses how AIAct weights each row when scoring a swap; story mode reads it from
	/// storyAI, other modes use 5.
	/// </summary>
	public int aiLevel;
	
	/// <summary>
	/// Current and maximum building HP per side, set in Start from the story table or to 1000 and
	/// written to the labels by UpdateHPnum.
	/// </summary>
	public int[] hpBuilding;
	public int[] maxhpbuilding;
	
	/// <summary>
	/// Particle prefabs indexed by SetEffect: element-1 for plain matches, 5 for codes 16-17 and 6
	/// for codes 18-19.
	/// </summary>
	public ParticleSystem[] effects;
	
    	private TextMesh[] hpnum;


	/// <summary>
	/// BochiBochi does no work at all while this is above 0.
	/// </summary>
	public int animTime;
	private GameObject active;
    
    private GameObject bell;


	public Sprite[] skillcutin;
	/// <summary>
	/// Cut-in sprite slid by the elswordtime and aishatime countdowns; each new cut-in restarts
	/// from local x = elesis.
	/// </summary>
	public SpriteRenderer elswordrenderer;
    	private float elesis=20f;
	/// <summary>
	/// elswordtime ticks slide the cut-in in; ElswordPulang then sets aishatime to slide it further
	/// on.
	/// </summary>
	private int elswordtime;
	private int aishatime;
	/// <summary>
	/// Queue of up to five pending cut-in indices (delete code minus 16), -1 when free;
	/// GenerateUnit fills the lowest free slot and the tick takes the highest filled one, so ara[0]
	/// &lt; 0 means the queue is empty.
	/// </summary>
	private int[] ara;


	/// <summary>
	/// Per story chapter, index chapter-1 over eight chapters: building HP for side 0 and side 1,
	/// AI level and background index. Chapter 3, for example, gives HP 1000 against 800, aiLevel 6
	/// and bgField[2].
	/// </summary>
	private int[,] storyhpbuilding = new int[,]{{1000,500},{1000,600},{1000,800},{1000,900},{1000,1100},{1000,1200},{1000,1400},{1000,1500}}; 
	private int[] storyAI = new int[]{0,2,6,1,7,3,4,5};
	private int[] storyField = new int[]{2,3,2,1,1,0,2,1};

	public Sprite[] gbrelemen;
	public Sprite[] bgField;
    
    /// <summary>
    /// Looks up the scene objects by name and sizes the per-side arrays; it reads unitId and
    /// nationID, so those statics must be filled before this scene starts.
    /// </summary>
    private void Awake(){
		elswordrenderer = GameObject.Find("Elsword").GetComponent<SpriteRenderer>();
		// All cut-in queue slots start free.
		ara = new int[5];
		for(int i=0;i<5;i++){
			ara[i] = -1;
		}
		active = GameObject.Find("active");
        	bell = GameObject.Find("bell");
		geser = GameObject.Find ("IkanPause").GetComponent<lerpbaru>();
		
		turngan = GameObject.Find("TurnText").GetComponent<TextMesh>();
		
		hpnum = new TextMesh[2];
		hpnum[0]=GameObject.Find("HPnum1").GetComponent<TextMesh>();
		hpnum[1]=GameObject.Find("HPnum2").GetComponent<TextMesh>();
		
		// Skill1..Skill8 by index: buttons 0-3 belong to side 0 and 4-7 to side 1.
		buttonSkill = new TouchSkill[8];
		for(int i=0;i<8;i++){
			buttonSkill[i] = GameObject.Find("Skill"+(i+1)).GetComponent<TouchSkill>();
		}
		
		iconplayer = new SpriteRenderer[2];
		for(int i=1;i<3;i++){
			iconplayer[i-1] = GameObject.Find("Player"+i).GetComponent<SpriteRenderer>();
		}
		cm = GameObject.Find("Background").GetComponent<CameraSwipeScript>();
		
		// Prefabs Bochi0..Bochi37 by index; GenerateUnit also picks (delete-1)+side*19 from these,
		// for example 15 for a code 16 piece on side 0.
		unitPrefab = new Transform[38];
		for(int i=0;i<38;i++){
			unitPrefab[i] = GameObject.Find("Bochi"+i).GetComponent<Transform>();
		}
		
		// Side 0 uses sprites 0-3 and side 1 sprites 4-7.
		iconplayer[0].sprite = gambarnegara[nationID[0]%4];
		iconplayer[1].sprite = gambarnegara[nationID[1]%4+4];
		
		HPBar = new SpriteRenderer[2];
		HPBar[0] = GameObject.Find("Player1").GetComponent<SpriteRenderer>();
		HPBar[1] = GameObject.Find("Player2").GetComponent<SpriteRenderer>();
		
		// Side 1's bar starts gray because turn 0 belongs to side 0.
		HPBar[1].material.color = Color.gray;
		
		skill = new int[5];
		for(int i=0; i<5; i++){
			skill[i] = 0;
		}
		skillID = new int[2,4];
		// Three consecutive unitId values map to one skill value; side 1 uses the same pattern
		// shifted by 19, so id 3 and id 22 both give 5.
		for(int i=0;i<4;i++){
			switch(unitId[0,i]){
			case 0:case 1:case 2:
				skillID[0,i]=1;
				break;
			case 3:case 4:case 5:
				skillID[0,i]=5;
				break;
			case 6:case 7:case 8:
				skillID[0,i]=2;
				break;
			case 9:case 10:case 11:
				skillID[0,i]=3;
				break;
			case 12:case 13:case 14:
				skillID[0,i]=4;
				break;
			}
			switch(unitId[1,i]){
			case 19:case 20:case 21:
				skillID[1,i]=1;
				break;
			case 22:case 23:case 24:
				skillID[1,i]=5;
				break;
			case 25:case 26:case 27:
				skillID[1,i]=2;
				break;
			case 28:case 29:case 30:
				skillID[1,i]=3;
				break;
			case 31:case 32:case 33:
				skillID[1,i]=4;
				break;
			}
		}


		skill = new int[5];
		for(int i=0; i<5; i++){
			skill[i] = 0;
		}
		
		maxhpbuilding = new int[2];
		hpBuilding = new int[2];
		
		numAngel = new int[2];
		numUni = new int[2];
		numUnit = new int[8];
		for(int i=0;i<2;i++){
			numAngel[i] = 0;
			numUni[i] = 0;
			numUnit[i] = 0;
			numUnit[i+4] = 0;
		}
		
		isPause = false;
		firstTurn = true;
		isMove = false;
		reg = 0;
		
	}
	
	/// <summary>
	/// Builds the empty grids, fills both with RandomUnit, sets building HP and background by mode,
	/// then starts the tick; it relies on Awake having found cm, the prefabs and the labels.
	/// </summary>
	void Start () {
		
		turn = 0;
		// -1 everywhere so RandomUnit treats every cell as empty and fills both grids.
		unitArr = new int[2, row,col];
		
		for(int i=0;i<2;i++){
			for(int j=0;j<row;j++){
				for(int k=0;k<col;k++){
					unitArr[i,j,k] = -1;
				}
			}
		}
		
		unitAdjust = new int[2,row,col];
		
		unitObjectArr = new Transform[2,row,col];
		
		// No swap selected yet.
		curx = -1;
		cury = -1;
		nextx = -1;
		nexty = -1;
		
		RandomUnit();
		
		isTouch = false;
		// State 3 is also what Pause and EndTurn set on cm while input is off.
		cm.state = 3;
		if(UnitSelectionManager.story){
			// Chapters start at 1, so chapter-1 indexes the eight-entry story tables.
			int cur = txtread.chapter-1;
			aiLevel = storyAI[cur];
			maxhpbuilding[0] = storyhpbuilding[cur,0];
			maxhpbuilding[1] = storyhpbuilding[cur,1];
			GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite = bgField[storyField[cur]];
		} else {
			maxhpbuilding[0] = 1000;
			maxhpbuilding[1] = 1000;
			
			aiLevel = 5;
			// Random.Range with ints excludes the upper bound, so one of bgField 0-3.
			GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite = bgField[Random.Range(0,4)];
		}
		hpBuilding[0] = maxhpbuilding[0];
		hpBuilding[1] = maxhpbuilding[1];

        hpnum[0].text= string.Empty + hpBuilding[0];
    		hpnum[1].text= string.Empty + hpBuilding[1];
		
		gameover = false;
        
		// Tick every 0.02 s; the refill countdown that RandomUnit just set runs first.
		InvokeRepeating("BochiBochi", 0.02f, 0.02f);
	}
	
	
	/// <summary>
	/// Each countdown block runs only while its counter is set, so several can advance in one call,
	/// and each one that ends schedules the next stage.
	/// </summary>
	void BochiBochi () {
		// Forces a garbage collection on every 30th rendered frame.
		if(Time.frameCount % 30 == 0)
			System.GC.Collect(); 
		if(!isPause && animTime <= 0){
			
			if(spawnTime>0){
				//do setelah spawnTime selesei
				bool wait = true;
				// goi counts the whole cells of slide still left; a piece moves while its
				// unitAdjust exceeds it. With spawnTime 30, goi is 2 for ticks 30-21, 1 for 20-11
				// and 0 for 10-1, so a piece with unitAdjust 3 moves all 30 ticks (three cells)
				// and one with 1 only the last 10.
				int goi = (spawnTime-1)/deftime;
				for(int i=0;i<2;i++){
					for(int j=0;j<row;j++){
						for(int k=0;k<col;k++){
							if(unitAdjust[i,j,k] > goi){
								if(wait){
									wait = false;
								}
								
								// Side 0 slides toward +x and side 1 toward -x, mirroring the grid
								// layouts.
								if(i==0){
									unitObjectArr[i,j,k].Translate(sizemul/deftime,0,0);
								} else {
									unitObjectArr[i,j,k].Translate(-sizemul/deftime,0,0);
								}
							}
						}
					}
				}
				// If nothing moved this tick the slide is over, so the countdown ends at once.
				if(!wait){
					spawnTime--;
				} else {
					spawnTime = 0;
				}
				// Refill done: the tick stops itself and the next side is chosen. After the first
				// refill, or when the turn just played was odd, SetLerp starts a side 0 turn and
				// touch follows 2.5 delays later; otherwise SetLerp2 starts side 1 and AIAct runs
				// after 3 delays unless multi.
				if(spawnTime<=0){
					CancelInvoke("BochiBochi");
					if(firstTurn || turn%2 != 0){
						Invoke("SetLerp",delayTime);
						Invoke("SetMultiTouch", 2.5f*delayTime);
					} else {
						Invoke("SetLerp2",delayTime);
						if(!multi)
							Invoke("AIAct", 3f*delayTime);
						else Invoke("SetMultiTouch", 2.5f*delayTime);
					}
				}
			}
			
			// Swap animation started by EndTurn: both pieces move for deftime ticks, one cell.
			// unitArr was already swapped, so when the counter ends the Transforms are swapped to
			// match and GenerateUnit runs one delay later.
			if(swapTime>0){
				unitObjectArr[turn%2,curx,cury].Translate(cdx,cdy,0);
				unitObjectArr[turn%2,nextx,nexty].Translate(ndx,ndy,0);
				
				swapTime--;
				if(swapTime <= 0){
					Transform temp = unitObjectArr[turn%2,curx,cury];
					unitObjectArr[turn%2,curx,cury] = unitObjectArr[turn%2,nextx,nexty];
					unitObjectArr[turn%2,nextx,nexty] = temp;	
					
					Invoke("GenerateUnit",delayTime);
				}
			}

			// Cut-in slide in at ndx per tick, set to -elesis/elswordtime when a batch starts:
			// with elesis 20 and 20 ticks that is -1 per tick. ElswordPulang follows three delays
			// later.
			if(elswordtime>0){
				elswordtime--;
				elswordrenderer.transform.Translate(ndx,0,0);
				if(elswordtime <=0){
					Invoke("ElswordPulang",3*delayTime);
				}
			}
			// Slide on at the same ndx for 3*deftime ticks. Then, with the queue empty, marching
			// starts through SetMoveTime; otherwise the next cut-in from the highest filled slot
			// is shown and restarted from x = elesis.
			if(aishatime > 0){
				aishatime--;
				elswordrenderer.transform.Translate(ndx,0,0);
				if(aishatime <= 0){
					if(ara[0] < 0){
						Invoke("SetMoveTime",delayTime);
					} else {
						elswordrenderer.transform.localPosition = new Vector3(elesis,elswordrenderer.transform.localPosition.y,elswordrenderer.transform.localPosition.z);
						for(int i=4;i>=0;i--){
							if(ara[i] >= 0){
								elswordrenderer.sprite = skillcutin[ara[i]];
								ara[i] = -1;
								elswordtime = 2*deftime;
								break;
							}
						}
					}
					
				}
			}
			
			
			
			
			
			if(generateTime > 0){
				generateTime--;
				if(generateTime <= 0){
					curLine = 0;
					if(ara[0] < 0){
						Invoke("SetMoveTime",delayTime);
					} else {
						elswordrenderer.transform.localPosition = new Vector3(elesis,elswordrenderer.transform.localPosition.y,elswordrenderer.transform.localPosition.z);
						for(int i=4;i>=0;i--){
							if(ara[i] >= 0){
								elswordrenderer.sprite = skillcutin[ara[i]];
								ara[i] = -1;
								elswordtime = 2*deftime;
								ndx = -elesis/elswordtime;
								break;
							}
						}
					}
				}
			}
			
			
			// March phase for curLine. One pass over unitMove removes units with HP 0 or below,
			// lowering numUni or numAngel for ids 16 and 17, and moves the acting side's units on
			// curLine by cdx. i only advances when nothing was removed, since RemoveAt shifts the
			// next unit into slot i.
			if(moveTime>0){
				//do saat moveTime>0
                Debug.Log(turn+" "+cdx);
				
				int i=0;
				int cek = turn%2;
				bool cek2 = true;
				// banned drops from row to curLine when an acting id-16 unit is on this line; it
				// later decides whether the march may pass to the next line.
				int banned = row;
				for(i=0;i<unitMove.Count;){
					UnitScript us = unitMove[i].GetComponent<UnitScript>();
					if(us.GetHP() <= 0){
						if(us.GetId() == 16){
							numUni[us.GetPlayer()]--;
						}
						if(us.GetId() == 17){
							numAngel[us.GetPlayer()]--;
						}
						Destroy(unitMove[i].gameObject);
						unitMove.RemoveAt(i);
					} else if(us.GetIx() == curLine){
						
						if(cek == us.GetPlayer()){
							if(us.GetId() == 16 && curLine < banned){
								banned = curLine;
							}
							unitMove[i].Translate(cdx, 0, 0);
							
							// The first acting unit found this tick sets cm's destination and
							// moves the active marker to its x.
							if(cek2){
								cek2 = false;
								cm.SetDest(unitMove[i].transform.position.x);
								active.transform.position = new Vector3(unitMove[i].transform.position.x,active.transform.position.y,active.transform.position.z);
							}
							
							// Every deftime ticks each acting unit on the line regains GetRegen()
							// HP, then Die() is called on it.
							if(reg == deftime){
								reg = 0;
								us.AddHP(us.GetRegen());
								us.Die();
							}
						}
						i++;
					} else {
						i++;
					}
				}
				// cek2 still true means no acting unit is on this line, so the line ends at once
				// and reg restarts.
				if(cek2){
					reg = 0;
					moveTime = 0;
				} else {
					reg++;
					moveTime--;
				}
				// Line finished. On the last line, with no id-16 units left, cm is pointed back at
				// the acting side's end and MoveUnit runs after a delay; otherwise moveTime -1
				// enters the hold phase. On earlier lines the march passes to the next line unless
				// an acting id-16 unit walked this one while numUni is positive, which also enters
				// the hold phase.
				if(moveTime<=0){
					if(curLine == row - 1){
						if(numUni[cek] <= 0){
							numUni[cek] = 0;
							if(turn%2 == 0){
								cm.SetCamera(-100f);
								cm.isLerp = true;
							} else {
								cm.SetCamera(100f);
								cm.isLerp = true;
							}
							Invoke("MoveUnit",delayTime);
						} else {
							moveTime = -1;
						}
					} else {
						if(numUni[cek] == 0){
							curLine++;
							SetMoveTime();
						} else {
							if(banned > curLine){
								curLine++;
								SetMoveTime();
							} else {
								moveTime = -1;
							}
						}
					}
				}
				// A finished match freezes the march.
				if(gameover){
					moveTime = 0;
				}
			} else if(moveTime<0 && !gameover && numUni[turn%2]>0){
				//do saat moveTime<0
				int i=0;
				// Hold phase (moveTime -1): only the acting side's id-16 units on curLine move.
				// When an id-16 unit dies and the side's count reaches 0, play continues as in the
				// march phase: MoveUnit on the last line, the next line otherwise.
				int cek = turn%2;
				bool cek2 = true;
				for(i=0;i<unitMove.Count;){
					UnitScript us = unitMove[i].GetComponent<UnitScript>();
					if(us.GetHP() <= 0){
						if(us.GetId() == 16){
							numUni[us.GetPlayer()]--;
							if(numUni[cek] <= 0){
								numUni[cek] = 0;
								if(curLine == row - 1){
									if(turn%2 == 0){
										cm.SetCamera(-100f);
										cm.isLerp = true;
									} else {
										cm.SetCamera(100f);
										cm.isLerp = true;
									}
									Invoke("MoveUnit",delayTime);
								} else {
									curLine++;
									SetMoveTime();
								}
							} else {
								cek2 = false;
							}
						}
						if(us.GetId() == 17){
							numAngel[us.GetPlayer()]--;
						}
						Destroy(unitMove[i].gameObject);
						unitMove.RemoveAt(i);
					} else if(us.GetIx() == curLine && us.GetId()==16){
						if(cek == us.GetPlayer()){
							unitMove[i].Translate(cdx, 0, 0);
							
							if(cek2){
								cek2 = false;
								cm.SetDest(unitMove[i].transform.position.x);
								active.transform.position = new Vector3(unitMove[i].transform.position.x,active.transform.position.y,active.transform.position.z);
							}
							
							if(reg == deftime){
								reg = 0;
								us.AddHP(us.GetRegen());
								us.Die();
							}
						}
						i++;
					} else {
						i++;
					}
				}
				reg++;
				// No acting id-16 unit was found on curLine this tick, yet the side still has
				// some, so the hold passes to the next line.
				if(cek2 && numUni[cek]>0){
					reg = 0;
					curLine++;
					
					SetMoveTime();
				}
			}
			
			// Compaction slide from MoveUnit: moveTime2 starts at deftime, so goi stays 0 and
			// every piece with unitAdjust 1 moves one cell over the ten ticks; then MoveUnit runs
			// again for the next step.
			if(moveTime2 > 0){
				int goi = (moveTime2-1)/deftime;
				for(int i=0;i<2;i++){
					for(int j=0;j<row;j++){
						for(int k=0;k<col;k++){
							if(unitAdjust[i,j,k] > goi){
								if(i==0){
									unitObjectArr[i,j,k].Translate(sizemul/deftime,0,0);
								} else {
									unitObjectArr[i,j,k].Translate(-sizemul/deftime,0,0);
								}
							}
						}
					}
				}
				moveTime2--;
				if(moveTime2 <= 0){
					MoveUnit ();
				}
			}
			// Story chapter 8 ends after turn 50: progress is recorded, the chapter becomes 10 and
			// the story scene loads.
			if(turn > 50 && UnitSelectionManager.story && txtread.chapter == 8){
				if(txtread.chapter > MainMenuButtonScript.maxStory){
					MainMenuButtonScript.maxStory = txtread.chapter;
				}
				txtread.chapter = 10;
				soundawakescript.hidup = true;
				Application.LoadLevel("story");
			}
			// Match over: the tick stops, the losing side's smoke Animator starts, story progress
			// is saved when side 1's building fell, and chapter 8 branches to chapter 11 or 9 by
			// which building fell; other matches show the result screen after two delays.
			if(gameover){
				CancelInvoke("BochiBochi");
				if(hpBuilding[0]<=0)
					GameObject.Find("Smokekiri").GetComponent<Animator>().enabled = true;
				else if(hpBuilding[1]<=0)
					GameObject.Find("Smokekanan").GetComponent<Animator>().enabled = true;
				if(UnitSelectionManager.story && hpBuilding[1]<=0 && txtread.chapter > MainMenuButtonScript.maxStory){
					MainMenuButtonScript.maxStory = txtread.chapter;
				}
				if(UnitSelectionManager.story && txtread.chapter == 8){
					if(hpBuilding[1]<=0){
						txtread.chapter = 11;
					} else if(hpBuilding[0]<=0){
						txtread.chapter = 9;
					}
					soundawakescript.hidup = true;
					Invoke("ShowStory",2f*delayTime);
				} else {
					Invoke("ShowWinLose",2f*delayTime);
				}
			}
        }
	}
    /// <summary>
    /// Starts the further slide of the current cut-in for 3*deftime ticks.
    /// </summary>
    void ElswordPulang(){
		aishatime = 3*deftime;
	}
	/// <summary>
	/// Writes both building HP values into the HPnum labels.
	/// </summary>
	public void UpdateHPnum(){
        hpnum[0].text= string.Empty + hpBuilding[0];
        hpnum[1].text= string.Empty + hpBuilding[1];
    }
	/// <summary>
	/// Music switches only when an HP is exactly 0, then the story scene loads whatever the result.
	/// </summary>
	void ShowStory(){
		if(hpBuilding[0] == 0){
			//ia menang
			GameObject.Find("soundbattle").audio.enabled = false;
			GameObject.Find("losesong").audio.enabled = true;
		}
		if(hpBuilding[1] == 0){
			//kita menang
			GameObject.Find("soundbattle").audio.enabled = false;
			GameObject.Find("winsong").audio.enabled = true;
		}
		Application.LoadLevel("story");
	}
	/// <summary>
	/// Puts the result panel into geser and sets its flag. Single player uses Menang with
	/// nationID[0]'s flag when side 1's building fell and Kalah with sprite nationID[0]%4+4 when
	/// side 0's fell; multi uses Menang with the winning side's flag. called is set on the chosen
	/// panel last.
	/// </summary>
	void ShowWinLose(){
        if(hpBuilding[0] == 0){
            //ia menang
            GameObject.Find("soundbattle").audio.enabled = false;
			// In multi a fall of side 0's building is still a win for the other player, so the win
			// song plays.
			if(multi){
				GameObject.Find("winsong").audio.enabled = true;
			} else {
            	GameObject.Find("losesong").audio.enabled = true;
			}
        }
        if(hpBuilding[1] == 0){
            //kita menang
            GameObject.Find("soundbattle").audio.enabled = false;
            GameObject.Find("winsong").audio.enabled = true;
        }

        
        if(!multi){
            if(hpBuilding[1] <= 0){
                geser = GameObject.Find("Menang").GetComponent<lerpbaru>();
                GameObject.Find("negaramenang").GetComponent<SpriteRenderer>().sprite = benderao3o[nationID[0]%4];

            } else if(hpBuilding[0] <= 0){
                geser = GameObject.Find("Kalah").GetComponent<lerpbaru>();
                GameObject.Find("negarakalah").GetComponent<SpriteRenderer>().sprite = benderao3o[nationID[0]%4+4];

            }
        } else {
            geser = GameObject.Find("Menang").GetComponent<lerpbaru>();
			if(hpBuilding[1] <= 0){
                GameObject.Find("negaramenang").GetComponent<SpriteRenderer>().sprite = benderao3o[nationID[0]%4];
            } else if(hpBuilding[0] <= 0){
                GameObject.Find("negaramenang").GetComponent<SpriteRenderer>().sprite = benderao3o[nationID[1]%4];
            }
        }
        geser.called = true;
    }
	
	/// <summary>
	/// Places a fixed layout of codes 1 and 2 on side 0 with no slide-in offset, so pieces appear
	/// directly at their cells; -1 entries leave cells untouched. Local row and col hide the fields
	/// here.
	/// </summary>
	void DummySet(){
		int[,] dummy = new int[,]{
			{-1,1,1,1,-1},
			{-1,1,-1,1,-1},
			{-1,-1,-1,-1,2},
			{-1,1,1,1,2},
			{-1,1,-1,1,2},
		};
		int player, row, col;
		player = 0;
		for(row=0;row<5;row++){
			for(col=0;col<5;col++){
				int cur = dummy[row,col]; 
				if(cur >= 0){
					unitArr[player,row,col] = cur;
					numUnit[cur]++;
					unitObjectArr[player,row,col] = null;
					unitObjectArr[player,row,col] = Instantiate(unitPrefab[unitId[player,unitArr[player,row,col]%4]]) as Transform;
				
					Vector3 posToBe;
					if(player == 0){
						// Row 3, column 2 gives x = 2*1.5-8.4 = -5.4 and y = 3-3*1.5 = -1.5.
						posToBe = new Vector3((col*sizemul-8.4f)+player*sizemul*(col+dist),3-row*sizemul,0);
					} else {
						posToBe = new Vector3((col*sizemul-7.6f)+player*sizemul*(col+dist),3-row*sizemul,0);
					}
				
					unitObjectArr[player,row,col].position = posToBe;
				
					UnitScript us = unitObjectArr[player,row,col].GetComponent<UnitScript>();
					us.SetPlayer(player);
					us.SetIx(row);
					us.SetIy(col);
				}
			}
		}
	}
	
	/// <summary>
	/// Refills every empty cell of both grids with a new piece started unitAdjust cells outside its
	/// row, then sets spawnTime so the tick slides them in. The offsets assume empty cells sit at
	/// the low columns for side 0 and the high columns for side 1, which MoveUnit's compaction
	/// leaves.
	/// </summary>
	void RandomUnit () {
		
		int maxRowAdjust = 0;
		
		int i,j,k;
		
		for(i=0;i<2;i++){
			for(j=0;j<row;j++){
				// count is the number of empty cells in the row; the first count cells from the
				// row's back get count+1, the rest 0. A side 0 row with 2 empties gives columns
				// 0-1 the value 3, so a new piece at column 0 starts at -3 and slides three cells.
				int count = 0;
				for(k=0;k<col;k++){
					if(unitArr[i,j,k]==-1)
						count++;
				}
				if(count>maxRowAdjust)
					maxRowAdjust = count; 
				for(k=0;k<col;k++){
					if(k<count){
						if(i==0){
							unitAdjust[i,j,k] = count+1;
						} else {
							unitAdjust[i,j,col-k-1] = count+1;
						}
					} else {
						if(i==0){
							unitAdjust[i,j,k] = 0;
						} else {
							unitAdjust[i,j,col-k-1] = 0;
						}
					}
				}
			}
		}
			
		for(i=0;i<2;i++){
			for(j=0;j<row;j++){
				for(k=0;k<col;k++){
					if(unitArr[i,j,k]==-1){
						int banned = 0;
						int player;
						int rare;
						bool uhu;
						
						do {
							uhu = true;
							// Rejection sampling: a code in the side's range (0-3 or 4-7) is
							// drawn, then refused when a draw of 0-9 is below how many of that
							// code are already on the grids, so a code present 4 times passes 6
							// times in 10.
							player = Random.Range(0+i*4,4+i*4);//affect player
							rare = Random.Range(0,10);
							
							if(rare < numUnit[player]){
								uhu = false;
							} else {
                                
								// A code that would complete three in a row or column with
								// neighbours already filled is refused and its bit (code minus
								// side*4) set in banned; once all four bits are set (15) the line
								// checks are skipped and only the count test remains.
								if(banned != 15){
									if((banned & 1<<(player-i*4)) != 0){
										uhu = false;
									} else {
										//kalau jumlah unit di atasnya 2 dan jumlah unit di tengahnya sama 3-5 gajadi dipilih unit itu
                                        
										if(j>1 && player == unitArr[i,j-2,k] && player == unitArr[i,j-1,k]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
										//vertikal 2 kebawah
										if(j<row-2 && player == unitArr[i,j+2,k] && player == unitArr[i,j+1,k]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
										//vertikal 2 atas 2 bawah
										if(j>0 && j<row-1 && player == unitArr[i,j-1,k] && player == unitArr[i,j+1,k]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
										//horizontal 2 ke kanan
										if(k>1 && player == unitArr[i,j,k-2] && player == unitArr[i,j,k-1]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
										//horizontal 2 ke kiri
										if(k<col-2 && player == unitArr[i,j,k+2] && player == unitArr[i,j,k+1]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
										//horizontal 2 kanan 2 kiri
										if(k>0 && k<col-1 && player == unitArr[i,j,k-1] && player == unitArr[i,j,k+1]){
											uhu = false;
											banned |= 1<<(player-i*4);
										}
									}
								}
							}
							
						}while(!uhu);
						
						// Accepted: record the code and count it for the next draws.
						unitArr[i,j,k] = player;
						
						numUnit[player]++;
						
						unitObjectArr[i,j,k] = null;
						unitObjectArr[i,j,k] = Instantiate(unitPrefab[unitId[i,unitArr[i,j,k]%4]]) as Transform;
						
						Vector3 posToBe;
						// Side 0 sits at x = col*sizemul-8.4, side 1 at col*sizemul-7.6 plus
						// sizemul*(col+dist), and rows go down from y = 3 in sizemul steps. The
						// unitAdjust term starts the piece outside the row: side 0, column 0,
						// adjust 3 gives x = -3*1.5-8.4 = -12.9.
						if(i == 0){
							posToBe = new Vector3(((k-unitAdjust[i,j,k])*sizemul-8.4f)+i*sizemul*(col+dist),3-j*sizemul,0);
						} else {
							posToBe = new Vector3(((k+unitAdjust[i,j,k])*sizemul-7.6f)+i*sizemul*(col+dist),3-j*sizemul,0);
						}
						
						unitObjectArr[i,j,k].position = posToBe;
						
						UnitScript us = unitObjectArr[i,j,k].GetComponent<UnitScript>();
						us.SetPlayer(i);
						us.SetIx(j);
						us.SetIy(k);
					}
				}
				
			}
		}
		// cm is pointed at the acting side's end, -100 for side 0 and 100 for side 1, while the
		// new pieces slide in.
		if(turn%2 == 0){
			cm.SetCamera(-100f);
			cm.isLerp = true;
		} else {
			cm.SetCamera(100f);
			cm.isLerp = true;
		}
		// One cell more than the largest empty count, in ticks: 2 empties give (2+1)*10 = 30.
		spawnTime = (maxRowAdjust+1)*deftime;
	}
	
	/// <summary>
	/// Resolves the acting side's grid after a swap. Horizontal then vertical runs of three or more
	/// are marked in delete, special shapes become codes 16-19, then one pass turns code 1 cells
	/// into marching units, codes above 15 into new special prefabs that also march, and codes 2-5
	/// into removed pieces. Afterwards skills are applied, the swap is cleared, the march direction
	/// set and the march or the post-match pause started.
	/// </summary>
	void GenerateUnit(){
		// cek2[i,j] is the length of the same-code run ending at (i,j) going left, cek1 the same
		// going up; codes 2,2,2 in columns 0-2 give 1,2,3.
		int[,] cek1 = new int[row,col];
		int[,] cek2 = new int[row,col];
		// delete codes: 1 leaves the grid to march, 2-5 are destroyed, 16-19 are replaced by a
		// special prefab that marches.
		int[,] delete = new int[row,col];
		
		int i, j;
		
		int cur = turn%2;
		
		for(i=0;i<row;i++){
			for(j=0;j<col;j++){
				cek2[i,j] = 1;
				if(j>0 && unitArr[cur,i,j] == unitArr[cur,i,j-1]){
					cek2[i,j] += cek2[i,j-1];
				}

			}
		}
		
		for(i=0;i<row;i++){
            bool isSpecial;
			int extraJ = col-1;
			// Each row is scanned from its right end; a run of 3+ ends at extraJ, and the scan
			// then jumps left by its length so each run is handled once.
			while(extraJ>=0){
				if(cek2[i,extraJ]>=3){
                    isSpecial=false;
                    // Five in a row: all five are destroyed, the middle cell becomes code 18, and
                    // the three cells above and below columns extraJ-3 to extraJ-1 march. A run in
                    // row 2 across columns 0-4 turns (2,2) into 18 and sends (1,1)-(1,3) and
                    // (3,1)-(3,3) marching.
                    if(cek2[i,extraJ]==5){
                        isSpecial=true;
						for(int m=0; m<cek2[i,extraJ]; m++){
							delete[i,extraJ-m] = 2;
							unitArr[cur,i,extraJ-m]=100;
						}
                        delete[i,extraJ-2] = 18;
                        unitArr[cur,i,extraJ-2]=18;
						
						if(i>0){
							delete[i-1,extraJ-3] = 1;
							delete[i-1,extraJ-2] = 1;
							delete[i-1,extraJ-1] = 1;
						}
						if(i<row-1){
							delete[i+1,extraJ-3] = 1;
							delete[i+1,extraJ-2] = 1;
							delete[i+1,extraJ-1] = 1;
						}
                    } else {
						// Four in a row: the inner three cells are tested for a vertical three; an
						// end cell at its tip gives 19 (others 3), the centre at its tip or a
						// vertical three centred on an end gives 17 (others 4), and matching cells
						// directly above or below both ends give 16 (others 5).
						if(cek2[i,extraJ]==4){
							//vertikal atas + atas ke bawah
							if(i>1){
								if(unitArr[cur,i-1,extraJ-3]==unitArr[cur,i,extraJ-3] && unitArr[cur,i-2,extraJ-3]==unitArr[cur,i,extraJ-3]){
									isSpecial=true;
									delete[i,extraJ-3] = 19;
									unitArr[cur,i,extraJ-3]=19;
									delete[i,extraJ-2] = 3;
									unitArr[cur,i,extraJ-2]=99;
									delete[i,extraJ-1] = 3;
									unitArr[cur,i,extraJ-1]=99;
									delete[i-2,extraJ-3] = 3;
									unitArr[cur,i-2,extraJ-3]=99;
									delete[i-1,extraJ-3] = 3;
									unitArr[cur,i-1,extraJ-3]=99;
								}
								
								if(unitArr[cur,i-1,extraJ-1]==unitArr[cur,i,extraJ-1] && unitArr[cur,i-2,extraJ-1]==unitArr[cur,i,extraJ-1]){
									isSpecial=true;
									delete[i,extraJ-1] = 19;
									unitArr[cur,i,extraJ-1]=19;
									delete[i,extraJ-2] = 3;
									unitArr[cur,i,extraJ-2]=99;
									delete[i,extraJ-3] = 3;
									unitArr[cur,i,extraJ-3]=99;
									delete[i-2,extraJ-1] = 3;
									unitArr[cur,i-2,extraJ-1]=99;
									delete[i-1,extraJ-1] = 3;
									unitArr[cur,i-1,extraJ-1]=99;
								}
								
								if(unitArr[cur,i-1,extraJ-2]==unitArr[cur,i,extraJ-2] && unitArr[cur,i-2,extraJ-2]==unitArr[cur,i,extraJ-2]){
									isSpecial=true;
									delete[i,extraJ-2] = 17;
									unitArr[cur,i,extraJ-2]=17;
									delete[i,extraJ-1] = 4;
									unitArr[cur,i,extraJ-1]=98;
									delete[i,extraJ-3] = 4;
									unitArr[cur,i,extraJ-3]=98;
									delete[i-2,extraJ-2] = 4;
									unitArr[cur,i-2,extraJ-2]=98;
									delete[i-1,extraJ-2] = 4;
									unitArr[cur,i-1,extraJ-2]=98;
								}
							}
							//vertikal bawah + atas bawah
							if(i<row-2){
								if(unitArr[cur,i+1,extraJ-3]==unitArr[cur,i,extraJ-3] && unitArr[cur,i+2,extraJ-3]==unitArr[cur,i,extraJ-3]){
									isSpecial=true;
									delete[i,extraJ-3] = 19;
									unitArr[cur,i,extraJ-3]=19;
									delete[i,extraJ-2] = 3;
									unitArr[cur,i,extraJ-2]=99;
									delete[i,extraJ-1] = 3;
									unitArr[cur,i,extraJ-1]=99;
									delete[i+2,extraJ-3] = 3;
									unitArr[cur,i+2,extraJ-3]=99;
									delete[i+1,extraJ-3] = 3;
									unitArr[cur,i+1,extraJ-3]=99;
								}
								
								if(unitArr[cur,i+1,extraJ-1]==unitArr[cur,i,extraJ-1] && unitArr[cur,i+2,extraJ-1]==unitArr[cur,i,extraJ-1]){
									isSpecial=true;
									delete[i,extraJ-1] = 19;
									unitArr[cur,i,extraJ-1]=19;
									delete[i,extraJ-2] = 3;
									unitArr[cur,i,extraJ-2]=99;
									delete[i,extraJ-3] = 3;
									unitArr[cur,i,extraJ-3]=99;
									delete[i+2,extraJ-1] = 3;
									unitArr[cur,i+2,extraJ-1]=99;
									delete[i+1,extraJ-1] = 3;
									unitArr[cur,i+1,extraJ-1]=99;
								}
								
								if(unitArr[cur,i+1,extraJ-2]==unitArr[cur,i,extraJ-2] && unitArr[cur,i+2,extraJ-2]==unitArr[cur,i,extraJ-2]){
									isSpecial=true;
									delete[i,extraJ-2] = 17;
									unitArr[cur,i,extraJ-2]=17;
									delete[i,extraJ-1] = 4;
									unitArr[cur,i,extraJ-1]=98;
									delete[i,extraJ-3] = 4;
									unitArr[cur,i,extraJ-3]=98;
									delete[i+2,extraJ-2] = 4;
									unitArr[cur,i+2,extraJ-2]=98;
									delete[i+1,extraJ-2] = 4;
									unitArr[cur,i+1,extraJ-2]=98;
								}
							}
							//vertikal atas bawah + bawah atas
							if(i>0 && i<row-1){
								if(unitArr[cur,i+1,extraJ-3]==unitArr[cur,i,extraJ-3] && unitArr[cur,i-1,extraJ-3]==unitArr[cur,i,extraJ-3]){
									isSpecial=true;
									delete[i,extraJ-3] = 17;
									unitArr[cur,i,extraJ-3]=17;
									delete[i,extraJ-2] = 4;
									unitArr[cur,i,extraJ-2]=98;
									delete[i,extraJ-1] = 4;
									unitArr[cur,i,extraJ-1]=98;
									delete[i+1,extraJ-3] = 4;
									unitArr[cur,i+1,extraJ-3]=98;
									delete[i-1,extraJ-3] = 4;
									unitArr[cur,i-1,extraJ-3]=98;
								}
								
								if(unitArr[cur,i+1,extraJ-1]==unitArr[cur,i,extraJ-1] && unitArr[cur,i-1,extraJ-1]==unitArr[cur,i,extraJ-1]){
									isSpecial=true;
									delete[i,extraJ-1] = 17;
									unitArr[cur,i,extraJ-1]=17;
									delete[i,extraJ-2] = 4;
									unitArr[cur,i,extraJ-2]=98;
									delete[i,extraJ-3] = 4;
									unitArr[cur,i,extraJ-3]=98;
									delete[i+1,extraJ-1] = 4;
									unitArr[cur,i+1,extraJ-1]=98;
									delete[i-1,extraJ-1] = 4;
									unitArr[cur,i-1,extraJ-1]=98;
								}
							}
							//L atas
							if(i>0 && unitArr[cur,i-1,extraJ-1]==unitArr[cur,i,extraJ-2] && unitArr[cur,i-1,extraJ-3]==unitArr[cur,i,extraJ-2]){
								isSpecial=true;
								delete[i,extraJ-2] = 16;
								unitArr[cur,i,extraJ-2]=16;
								delete[i,extraJ-1] = 5;
								unitArr[cur,i,extraJ-1]=97;
								delete[i,extraJ-3] = 5;
								unitArr[cur,i,extraJ-3]=97;
								delete[i-1,extraJ-1] = 5;
								unitArr[cur,i-1,extraJ-1]=97;
								delete[i-1,extraJ-3] = 5;
								unitArr[cur,i-1,extraJ-3]=97;
							}
							//L bawah
							if(i<row-1 && unitArr[cur,i+1,extraJ-1]==unitArr[cur,i,extraJ-2] && unitArr[cur,i+1,extraJ-3]==unitArr[cur,i,extraJ-2]){
								isSpecial=true;
								delete[i,extraJ-2] = 16;
								unitArr[cur,i,extraJ-2]=16;
								delete[i,extraJ-1] = 5;
								unitArr[cur,i,extraJ-1]=97;
								delete[i,extraJ-3] = 5;
								unitArr[cur,i,extraJ-3]=97;
								delete[i+1,extraJ-1] = 5;
								unitArr[cur,i+1,extraJ-1]=97;
								delete[i+1,extraJ-3] = 5;
								unitArr[cur,i+1,extraJ-3]=97;
							}
						}
						//horizontal kiri + ke kiri
						if(i>1){
							// The same tests on the last three cells of any run of 3+: a vertical
							// three with an end cell at its tip gives 19, the middle cell at its
							// tip or a three centred on an end gives 17, and matching cells
							// directly above or below both ends give 16. Later matches overwrite
							// earlier delete values.
							if(unitArr[cur,i-1,extraJ]==unitArr[cur,i,extraJ] && unitArr[cur,i-2,extraJ]==unitArr[cur,i,extraJ]){
								isSpecial=true;
								delete[i,extraJ] = 19;
								unitArr[cur,i,extraJ]=19;
								delete[i,extraJ-1] = 3;
								unitArr[cur,i,extraJ-1]=99;
								delete[i,extraJ-2] = 3;
								unitArr[cur,i,extraJ-2]=99;
								delete[i-1,extraJ] = 3;
								unitArr[cur,i-1,extraJ]=99;
								delete[i-2,extraJ] = 3;
								unitArr[cur,i-2,extraJ]=99;
							}
							
							if(unitArr[cur,i-1,extraJ-2]==unitArr[cur,i,extraJ-2] && unitArr[cur,i-2,extraJ-2]==unitArr[cur,i,extraJ-2]){
								isSpecial=true;
								delete[i,extraJ-2] = 19;
								unitArr[cur,i,extraJ-2]=19;
								delete[i,extraJ-1] = 3;
								unitArr[cur,i,extraJ-1]=99;
								delete[i,extraJ] = 3;
								unitArr[cur,i,extraJ]=99;
								delete[i-1,extraJ-2] = 3;
								unitArr[cur,i-1,extraJ-2]=99;
								delete[i-2,extraJ-2] = 3;
								unitArr[cur,i-2,extraJ-2]=99;
							}
							
							if(unitArr[cur,i-1,extraJ-1]==unitArr[cur,i,extraJ-1] && unitArr[cur,i-2,extraJ-1]==unitArr[cur,i,extraJ-1]){
								isSpecial=true;
								delete[i,extraJ-1] = 17;
								unitArr[cur,i,extraJ-1]=17;
								delete[i,extraJ-2] = 4;
								unitArr[cur,i,extraJ-2]=98;
								delete[i,extraJ] = 4;
								unitArr[cur,i,extraJ]=98;
								delete[i-1,extraJ-1] = 4;
								unitArr[cur,i-1,extraJ-1]=98;
								delete[i-2,extraJ-1] = 4;
								unitArr[cur,i-2,extraJ-1]=98;
							}
						}
						//horizontal kanan + ke kanan
						if(i<row-2){
							if(unitArr[cur,i+1,extraJ]==unitArr[cur,i,extraJ] && unitArr[cur,i+2,extraJ]==unitArr[cur,i,extraJ]){
								isSpecial=true;
								delete[i,extraJ] = 19;
								unitArr[cur,i,extraJ]=19;
								delete[i,extraJ-1] = 3;
								unitArr[cur,i,extraJ-1]=99;
								delete[i,extraJ-2] = 3;
								unitArr[cur,i,extraJ-2]=99;
								delete[i+2,extraJ] = 3;
								unitArr[cur,i+2,extraJ]=99;
								delete[i+1,extraJ] = 3;
								unitArr[cur,i+1,extraJ]=99;
							}
							
							if(unitArr[cur,i+1,extraJ-2]==unitArr[cur,i,extraJ-2] && unitArr[cur,i+2,extraJ-2]==unitArr[cur,i,extraJ-2]){
								isSpecial=true;
								delete[i,extraJ-2] = 19;
								unitArr[cur,i,extraJ-2]=19;
								delete[i,extraJ-1] = 3;
								unitArr[cur,i,extraJ-1]=99;
								delete[i,extraJ] = 3;
								unitArr[cur,i,extraJ]=99;
								delete[i+2,extraJ-2] = 3;
								unitArr[cur,i+2,extraJ-2]=99;
								delete[i+1,extraJ-2] = 3;
								unitArr[cur,i+1,extraJ-2]=99;
							}
							
							if(unitArr[cur,i+1,extraJ-1]==unitArr[cur,i,extraJ-1] && unitArr[cur,i+2,extraJ-1]==unitArr[cur,i,extraJ-1]){
								isSpecial=true;
								delete[i,extraJ-1] = 17;
								unitArr[cur,i,extraJ-1]=17;
								delete[i,extraJ] = 4;
								unitArr[cur,i,extraJ]=98;
								delete[i,extraJ-2] = 4;
								unitArr[cur,i,extraJ-2]=98;
								delete[i+2,extraJ-1] = 4;
								unitArr[cur,i+2,extraJ-1]=98;
								delete[i+1,extraJ-1] = 4;
								unitArr[cur,i+1,extraJ-1]=98;
							}
						}
						//horizontal clapit
						if(i>0 && i<row-1){
							if(unitArr[cur,i+1,extraJ-2]==unitArr[cur,i,extraJ-2] && unitArr[cur,i-1,extraJ-2]==unitArr[cur,i,extraJ-2]){
								isSpecial=true;
								delete[i,extraJ-2] = 17;
								unitArr[cur,i,extraJ-2]=17;
								delete[i,extraJ] = 4;
								unitArr[cur,i,extraJ]=98;
								delete[i,extraJ-1] = 4;
								unitArr[cur,i,extraJ-1]=98;
								delete[i+1,extraJ-2] = 4;
								unitArr[cur,i+1,extraJ-2]=98;
								delete[i-1,extraJ-2] = 4;
								unitArr[cur,i-1,extraJ-2]=98;
							}
							
							if(unitArr[cur,i+1,extraJ]==unitArr[cur,i,extraJ] && unitArr[cur,i-1,extraJ]==unitArr[cur,i,extraJ]){
								isSpecial=true;
								delete[i,extraJ] = 17;
								unitArr[cur,i,extraJ]=17;
								delete[i,extraJ-1] = 4;
								unitArr[cur,i,extraJ-1]=98;
								delete[i,extraJ-2] = 4;
								unitArr[cur,i,extraJ-2]=98;
								delete[i+1,extraJ] = 4;
								unitArr[cur,i+1,extraJ]=98;
								delete[i-1,extraJ] = 4;
								unitArr[cur,i-1,extraJ]=98;
							}
						}
						//L kiri
						if(i>0 && unitArr[cur,i-1,extraJ]==unitArr[cur,i,extraJ-1] && unitArr[cur,i-1,extraJ-2]==unitArr[cur,i,extraJ-1]){
							isSpecial=true;
							delete[i,extraJ-1] = 16;
							unitArr[cur,i,extraJ-1]=16;
							delete[i,extraJ] = 5;
							unitArr[cur,i,extraJ]=97;
							delete[i,extraJ-2] = 5;
							unitArr[cur,i,extraJ-2]=97;
							delete[i-1,extraJ] = 5;
							unitArr[cur,i-1,extraJ]=97;
							delete[i-1,extraJ-2] = 5;
							unitArr[cur,i-1,extraJ-2]=97;
						}
						//L kanan
						if(i<row-1 && unitArr[cur,i+1,extraJ]==unitArr[cur,i,extraJ-1] && unitArr[cur,i+1,extraJ-2]==unitArr[cur,i,extraJ-1]){
							isSpecial=true;
							delete[i,extraJ-1] = 16;
							unitArr[cur,i,extraJ-1]=16;
							delete[i,extraJ] = 5;
							unitArr[cur,i,extraJ]=97;
							delete[i,extraJ-2] = 5;
							unitArr[cur,i,extraJ-2]=97;
							delete[i+1,extraJ] = 5;
							unitArr[cur,i+1,extraJ]=97;
							delete[i+1,extraJ-2] = 5;
							unitArr[cur,i+1,extraJ-2]=97;
						}
                        // No special shape: every cell of the plain run marches.
                        if(!isSpecial){
                            for(int m=0; m<cek2[i,extraJ]; m++){
                                delete[i,extraJ-m] = 1;
                            }
                        }
                    }
					extraJ -= cek2[i,extraJ];
				} else {
					extraJ--;
				}
				
			}
		}
		
		// Vertical run lengths are counted after the horizontal pass, so cells already rewritten
		// with other codes break these runs.
		for(j=0;j<row;j++){
			for(i=0;i<col;i++){
				cek1[j,i] = 1;
				if(j>0 && unitArr[cur,j,i] == unitArr[cur,j-1,i]){
					cek1[j,i] += cek1[j-1,i];
				}
			}
		}
		
		for(i=0;i<col;i++){
			int extraJ = row-1;
			while(extraJ>=0){
				if(cek1[extraJ,i]>=3){
                    bool isSpecial=false;
                    // Five in a column: all five are destroyed and set to 18 in unitArr, the
                    // middle becomes 18 in delete, and the cells left and right of rows extraJ-3
                    // to extraJ-1 march.
                    if(cek1[extraJ,i]==5){
                        isSpecial=true;
						for(int m=0; m<cek1[extraJ,i]; m++){
							delete[extraJ-m,i] = 2;
							unitArr[cur,extraJ-m,i]=18;
						}
                        delete[extraJ-2,i] = 18;
						if(i>0){
							delete[extraJ-3,i-1] = 1;
							delete[extraJ-2,i-1] = 1;
							delete[extraJ-1,i-1] = 1;
						}
						if(i<col-1){
							delete[extraJ-3,i+1] = 1;
							delete[extraJ-2,i+1] = 1;
							delete[extraJ-1,i+1] = 1;
						}
                    } else {
						// Four in a column: only the shape with matching cells beside both ends of
						// the inner three is tested, giving 16.
						if(cek1[extraJ,i]==4){
							//L dalem
							if(i>0 && unitArr[cur,extraJ-1,i-1]==unitArr[cur,extraJ-2,i] && unitArr[cur,extraJ-3,i-1]==unitArr[cur,extraJ-2,i]){
								isSpecial=true;
								delete[extraJ-2,i] = 16;
								unitArr[cur,extraJ-2,i]=16;
								delete[extraJ-1,i] = 5;
								unitArr[cur,extraJ-1,i]=97;
								delete[extraJ-3,i] = 5;
								unitArr[cur,extraJ-3,i]=97;
								delete[extraJ-1,i-1] = 5;
								unitArr[cur,extraJ-1,i-1]=97;
								delete[extraJ-3,i-1] = 5;
								unitArr[cur,extraJ-3,i-1]=97;
							}
							
							if(i<col-1 && unitArr[cur,extraJ-1,i+1]==unitArr[cur,extraJ-2,i] && unitArr[cur,extraJ-3,i+1]==unitArr[cur,extraJ-2,i]){
								isSpecial=true;
								delete[extraJ-2,i] = 16;
								unitArr[cur,extraJ-2,i]=16;
								delete[extraJ-1,i] = 5;
								unitArr[cur,extraJ-1,i]=97;
								delete[extraJ-3,i] = 5;
								unitArr[cur,extraJ-3,i]=97;
								delete[extraJ-1,i+1] = 5;
								unitArr[cur,extraJ-1,i+1]=97;
								delete[extraJ-3,i+1] = 5;
								unitArr[cur,extraJ-3,i+1]=97;
							}
						}
						//L diluar
						if(i>0 && unitArr[cur,extraJ,i-1]==unitArr[cur,extraJ-1,i] && unitArr[cur,extraJ-2,i-1]==unitArr[cur,extraJ-1,i]){
							isSpecial=true;
							delete[extraJ-1,i] = 16;
							unitArr[cur,extraJ-1,i]=16;
							delete[extraJ,i] = 5;
							unitArr[cur,extraJ,i]=97;
							delete[extraJ-2,i] = 5;
							unitArr[cur,extraJ-2,i]=97;
							delete[extraJ,i-1] = 5;
							unitArr[cur,extraJ,i-1]=97;
							delete[extraJ-2,i-1] = 5;
							unitArr[cur,extraJ-2,i-1]=97;
						}
						// With the test before it this covers any run of 3+: cells left or right
						// of both ends of the last three that match its middle give 16; without
						// such a shape the run marches.
						if(i<col-1 && unitArr[cur,extraJ,i+1]==unitArr[cur,extraJ-1,i] && unitArr[cur,extraJ-2,i+1]==unitArr[cur,extraJ-1,i]){
							isSpecial=true;
							delete[extraJ-1,i] = 16;
							unitArr[cur,extraJ-1,i]=16;
							delete[extraJ,i] = 5;
							unitArr[cur,extraJ,i]=97;
							delete[extraJ-2,i] = 5;
							unitArr[cur,extraJ-2,i]=97;
							delete[extraJ,i+1] = 5;
							unitArr[cur,extraJ,i+1]=97;
							delete[extraJ-2,i+1] = 5;
							unitArr[cur,extraJ-2,i+1]=97;
						}
	                    if(!isSpecial){
						    for(int m=0; m<cek1[extraJ,i]; m++){
							    delete[extraJ-m,i] = 1;
							}
						}
					}
					extraJ -= cek1[extraJ,i];
				} else {
					extraJ--;
				}
			}
		}
		
		// The acting side's four skill buttons stay locked until SetLerp or SetLerp2 unlock them.
		for(i=turn%2*4;i<turn%2*4+4;i++){
			buttonSkill[i].setlock(true);
		}
		
		bool bell_rung=false;
		// Each row is visited from the column nearest the opponent backwards (side 0 from col-1
		// down, side 1 from 0 up), which sets the order in which units join unitMove and fill the
		// cut-in queue.
		for(i=0;i<row;i++){
			for(j=0;j<col;j++){
				int extra;
				if(turn%2==0){
					extra = col-j-1;
				} else {
					extra = j;
				}
				// Special cell: queue its cut-in (code minus 16), count ids 16 and 17, replace the
				// piece with prefab (code-1)+side*19, for example 35 for code 17 on side 1, and
				// send it marching.
				if(delete[i,extra] > 15){
                    bell_rung=true;
					for(int m=0;m<5;m++){
						if(ara[m]<0){
							ara[m] = delete[i,extra]-16;
							break;
						}
					}
					if(delete[i,extra] == 16){
						numUni[cur]++;
					}
					if(delete[i,extra] == 17){
						numAngel[cur]++;
					}
					Destroy(unitObjectArr[cur,i,extra].gameObject);
                    unitArr[cur,i,extra] = (delete[i,extra]-1)+(cur)*19;
                    
                    unitObjectArr[cur,i,extra] = null;
                    unitObjectArr[cur,i,extra] = Instantiate(unitPrefab[unitArr[cur,i,extra]]) as Transform;
                    Vector3 posToBe;
                    if(cur == 0){
                        posToBe = new Vector3((extra*sizemul-8.4f)+cur*sizemul*(col+dist),3-i*sizemul,0);
                    } else {
                        posToBe = new Vector3((extra*sizemul-7.6f)+cur*sizemul*(col+dist),3-i*sizemul,0);
                    }
                    UnitScript us = unitObjectArr[cur,i,extra].GetComponent<UnitScript>();
                    us.SetPlayer(cur);
                    us.SetIx(i);
                    us.SetIy(extra);
                    unitObjectArr[cur,i,extra].position = posToBe;
					
					// The indexes assume at least two child SpriteRenderers and one child
					// MeshRenderer on the prefab.
					unitObjectArr[cur,i,extra].GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
					unitObjectArr[cur,i,extra].GetComponentsInChildren<MeshRenderer>()[0].enabled = true;
					unitObjectArr[cur,i,extra].GetComponent<Animator>().enabled = true;

					// Nudges the piece 0.4 toward the opponent and -1 in z; a code 16 piece moves
					// another -1 in z.
					if(cur == 0){
						unitObjectArr[cur,i,extra].Translate(new Vector3(0.4f,0,-1));
					} else {
						unitObjectArr[cur,i,extra].Translate(new Vector3(-0.4f,0,-1));
					}
					if(delete[i,extra] == 16){
						unitObjectArr[cur,i,extra].Translate(new Vector3(0,0,-1));
					}
					// Effect index delete/18+5: codes 16 and 17 give 5, codes 18 and 19 give 6.
					SetEffect(delete[i,extra]/18+5, unitObjectArr[cur,i,extra].position);
					
					unitMove.Add(unitObjectArr[cur,i,extra]);
					
					unitArr[cur,i,extra] = -1;
				} else if(delete[i,extra] == 1){
					bell_rung=true;
					Destroy(unitObjectArr[cur,i,extra].GetComponent<TouchScript>());
					unitObjectArr[cur,i,extra].GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
					unitObjectArr[cur,i,extra].GetComponentsInChildren<MeshRenderer>()[0].enabled = true;
					unitObjectArr[cur,i,extra].GetComponent<Animator>().enabled = true;
					if(unitObjectArr[cur,i,extra].GetComponent<UnitScript>().GetId()==6){
						unitObjectArr[cur,i,extra].GetComponent<UnitScript>().SetRegen(25);
					}
					if(cur == 0){
						unitObjectArr[cur,i,extra].Translate(new Vector3(0.4f,0,-1));
					} else {
						unitObjectArr[cur,i,extra].Translate(new Vector3(-0.4f,0,-1));
					}
					Vector3 effPos = new Vector3(unitObjectArr[cur,i,extra].position.x,unitObjectArr[cur,i,extra].position.y-0.5f,-3);
					
					SetEffect(unitObjectArr[cur,i,extra].GetComponent<UnitScript>().GetElement()-1, effPos);
					
					unitMove.Add(unitObjectArr[cur,i,extra]);
					unitObjectArr[cur,i,extra] = null;
					
					
					unitArr[cur,i,extra] = -1;
				} else if(delete[i,extra] > 0){
					
					Destroy(unitObjectArr[cur,i,extra].gameObject);
					
					unitObjectArr[cur,i,extra] = null;
					
					unitArr[cur,i,extra] = -1;
					
				}
			}
		}
        
        
        // One bell for the whole resolution, whatever the number of matches.
        if(bell_rung){
            bell.audio.Play();
        }
		
		
		// Active skill levels reach the acting side's marching units of element 1-5, including
		// those just added.
		for(i=0;i<unitMove.Count;i++){
			UnitScript cs = unitMove[i].GetComponent<UnitScript>();
			if(turn%2 == cs.GetPlayer() && cs.GetElement()<=5 && cs.GetElement()>0 && skill[cs.GetElement()-1] != 0){
        		cs.Skill(skill[cs.GetElement()-1]);
			}
        }
		
		
		
		curx = -1;
        cury = -1;
        nextx = -1;
        nexty = -1;
		// March direction for the acting side: +0.15 per tick for side 0, -0.15 for side 1 with
		// the default sizes.
		if(turn%2==0){
			cdx = sizemul/deftime;
		} else {
			cdx = -sizemul/deftime;
		}
		
		curLine = 0;
		
		cm.state = 2;
		
		// After any match the march waits 5*deftime ticks, 1 s at the 0.02 s tick; with nothing
		// matched it starts now.
		if(bell_rung){
			generateTime = 5*deftime;
		} else {
			SetMoveTime();
		}
	}
	
	/// <summary>
	/// Compacts both grids one cell per call toward each side's front, marking moved pieces in
	/// unitAdjust so the tick animates them over moveTime2 and calls MoveUnit again. When nothing
	/// shifts, numUnit is recounted, numUni zeroed and RandomUnit refills after a delay. Row
	/// [A,B,-1,-1,-1] on side 0 takes three shifting calls to become [-1,-1,-1,A,B] and a fourth to
	/// reach the refill.
	/// </summary>
	void MoveUnit () {
		//do setelah moveTime selesei
		active.transform.position = new Vector3(active.transform.position.x,-7f,active.transform.position.z);
        int i=0;
        for(i=0;i<unitMove.Count;i++){
			UnitScript cur = unitMove[i].GetComponent<UnitScript>();
			// Acting units that finished on the last line return to idle.
			if(cur.GetPlayer()==turn%2 && cur.GetIx() == row-1){
				cur.IdleAnim();
			}
		}
		bool cek = false;
		//adjust unit
		for(i=0;i<2;i++){
			for(int j=0;j<row;j++){
				for(int k=0;k<col;k++){
					unitAdjust[i,j,k] = 0;
				}
			}
		}
		
		for(i=0;i<row;i++){
			// Descending scan: a piece moved to column j is not visited again, so each moves at
			// most one cell per call.
			for(int j=col-1;j>0;j--){
				if(unitArr[0,i,j] == -1 && unitArr[0,i,j-1] != -1){
					unitArr[0,i,j] = unitArr[0,i,j-1];
					unitArr[0,i,j-1] = -1;
					
					unitObjectArr[0,i,j] = unitObjectArr[0,i,j-1];
					unitObjectArr[0,i,j].GetComponent<UnitScript>().SetIy(j);
					unitObjectArr[0,i,j-1] = null;
					
					unitAdjust[0,i,j] = unitAdjust[0,i,j-1]+1;
					unitAdjust[0,i,j-1] = 0;
					cek = true;
				}
			}
		}
		
		// Side 1 mirrors this toward column 0 with an ascending scan.
		for(i=0;i<row;i++){
			for(int j=0;j<col-1;j++){
				if(unitArr[1,i,j] == -1 && unitArr[1,i,j+1] != -1){
					unitArr[1,i,j] = unitArr[1,i,j+1];
					unitArr[1,i,j+1] = -1;
					
					unitObjectArr[1,i,j] = unitObjectArr[1,i,j+1];
					unitObjectArr[1,i,j].GetComponent<UnitScript>().SetIy(j);
					unitObjectArr[1,i,j+1] = null;
					unitAdjust[1,i,j] = unitAdjust[1,i,j+1]+1;
					unitAdjust[1,i,j+1] = 0;
					cek = true;
				}
			}
		}
		if(cek){
			moveTime2 = deftime;
		} else {
			int j,k;
			// Recount of codes 0-7 on both grids for RandomUnit's draw weights.
			for(i=0;i<8;i++){
				numUnit[i]=0;
			}
			for(i=0;i<2;i++){
				for(j=0;j<row;j++){
					for(k=0;k<col;k++){
						if(unitArr[i,j,k] >= 0){
							numUnit[unitArr[i,j,k]]++;
						}
					}
				}
			}
			numUni[0] = 0;
			numUni[1] = 0;
			Invoke("RandomUnit",delayTime);
		}
		
		
	}
	
	/// <summary>
	/// Commits the swap of (curx,cury) and (nextx,nexty) for the acting side: codes and UnitScript
	/// indexes swap now, the Transforms only when the tick's swap animation ends. Rows run downward
	/// on screen, so y is negated. For (1,2) and (1,3), cdx = 1*1.5/10 = 0.15 and ndx = -0.15, so
	/// after 10 ticks each piece has moved one cell.
	/// </summary>
	public void EndTurn () {
        
		// Restarts the tick, which stopped itself when the refill ended.
		InvokeRepeating("BochiBochi", 0.02f, 0.02f);
		int cur = turn%2;
		
		UnitScript us = unitObjectArr[cur,curx, cury].GetComponent<UnitScript>();
		us.SetIx(nextx);
		us.SetIy(nexty);
		us = unitObjectArr[cur,nextx,nexty].GetComponent<UnitScript>();
		us.SetIx(curx);
		us.SetIy(cury);
		int pass = unitArr[cur,curx,cury];
		unitArr[cur,curx,cury] = unitArr[cur,nextx,nexty];
		unitArr[cur,nextx,nexty] = pass;
		
		cdx = (nexty-cury)*sizemul/deftime;
		cdy = -(nextx-curx)*sizemul/deftime;
		ndx = (cury-nexty)*sizemul/deftime;
		ndy = -(curx-nextx)*sizemul/deftime;
		
		isTouch = false;
		cm.state = 3;
		cm.isLerp = false;
		swapTime = deftime;
	}
	
	/// <summary>
	/// Toggles pause, saving cm.state and isTouch in prePause on the way in: state 0 with touch on
	/// is saved as 10 and restored as state 0 with touch. The encoding needs cm.state below 10.
	/// </summary>
	public void Pause(){
		if(isPause){
			isPause = false;
			if(prePause>=10){
				isTouch = true;
			} else {
				isTouch = false;
			}
			cm.state = prePause%10;
			geser.called = false;
		} else {
			isPause = true;
			prePause = cm.state;
			if(isTouch){
				prePause += 10;
			}
			isTouch = false;
			
			cm.state = 3;
			geser.called = true;
		}
	}
	
	/// <summary>
	/// Passes the acting side's move while touch is allowed, for side 0 or for side 1 only in
	/// multi. Each nonzero cooldown of that side's four buttons is lowered with MinCooldown, then
	/// the tick restarts and GenerateUnit runs with no swap.
	/// </summary>
	public void SkipTurn () {
		if(!isPause && isTouch){
			if(turn%2 == 0 || (turn%2 == 1 && multi)){
				isTouch = false;
				
				cm.state = 3;
				cm.isLerp = false;
				if(turn%2 == 0){
					for(int i=0;i<4;i++){
						if(buttonSkill[i].GetCooldown() != 0)
							buttonSkill[i].MinCooldown();
					}
				} else if(turn%2 == 1){
					for(int i=4;i<8;i++){
						if(buttonSkill[i].GetCooldown() != 0)
							buttonSkill[i].MinCooldown();
					}
				}
				InvokeRepeating("BochiBochi", 0.02f, 0.02f);
				
				GenerateUnit();
			}
		}
	}
	
	/// <summary>
	/// Only when the element's skill level is exactly 1: starts the child particles of every acting
	/// grid piece and marching unit of that element. The grid loop reads every cell, so each must
	/// hold a piece.
	/// </summary>
	public void playskillanimation(int element){

		if(skill[element-1] == 1){
			for(int i=0; i<row; i++){
					for(int j=0; j<col; j++){
						if(unitObjectArr[turn%2,i,j].GetComponent<UnitScript>().GetElement()==element){
							unitObjectArr[turn%2,i,j].GetComponentInChildren<ParticleSystem>().Play();
						}
					}
			}
			for(int i=0; i<unitMove.Count; i++){
				if(unitMove[i].GetComponent<UnitScript>().GetPlayer()==turn%2){
						if(unitMove[i].GetComponent<UnitScript>().GetElement()==element){
							unitMove[i].GetComponentInChildren<ParticleSystem>().Play();
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Stops the same particles when bochichi is 0 and the level is 0, or bochichi is above 0 and
	/// the level is above 0; &amp;&amp; binds before ||.
	/// </summary>
	public void stopskillanimation(int element, int bochichi){
		if(bochichi==0 && skill[element-1]==0 || bochichi>0 && skill[element-1]>0){
			for(int i=0; i<row; i++){
					for(int j=0; j<col; j++){
						if(unitObjectArr[turn%2,i,j].GetComponent<UnitScript>().GetElement()==element){
							unitObjectArr[turn%2,i,j].GetComponentInChildren<ParticleSystem>().Stop();
						}
					}
			}
			for(int i=0; i<unitMove.Count; i++){
				if(unitMove[i].GetComponent<UnitScript>().GetPlayer()==turn%2){
						if(unitMove[i].GetComponent<UnitScript>().GetElement()==element){
							unitMove[i].GetComponentInChildren<ParticleSystem>().Stop();
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Called by SetLerp and SetLerp2 before turn++, so it closes the side that just acted: stops
	/// particles for elements 1-5, calls ResetSkill on its marching units, gives touched buttons
	/// cooldown 4 then one MinCooldown, lowers other nonzero cooldowns, locks side 1's buttons in
	/// single player and zeroes skill levels.
	/// </summary>
	void Reset () {
		for(int i=0; i<5; i++){
			stopskillanimation(i+1,1);
		}
		
		for(int i=0; i < unitMove.Count; i++){
			UnitScript cs = unitMove[i].GetComponent<UnitScript>();
			if(turn%2 == cs.GetPlayer() && cs.GetElement()<=5 && skill[cs.GetElement()-1] != 0){
				cs.ResetSkill(skill[cs.GetElement()-1]);
			}
        }
		
		if(turn%2 == 0){
			for(int i=0; i<4; i++){
				if(buttonSkill[i].GetTouch()){
					buttonSkill[i].SetCooldown(4);
					buttonSkill[i].MinCooldown();
					buttonSkill[i].SetTouch(false);
				} else if(buttonSkill[i].GetCooldown() != 0){
					buttonSkill[i].MinCooldown();
				}
			}
		} else if(turn%2 == 1){
			for(int i=4; i<8; i++){
				if(buttonSkill[i].GetTouch()){
					buttonSkill[i].SetCooldown(4);
					buttonSkill[i].MinCooldown();
					buttonSkill[i].SetTouch(false);
				} else if(buttonSkill[i].GetCooldown() != 0){
					buttonSkill[i].MinCooldown();
				}
			}
		}
        
        if(!multi){
            for(int i=4; i<8; i++){
				buttonSkill[i].setlock(true);
			}
        }
		
		for(int i=0;i<5;i++){
			skill[i] = 0;
		}
	}
	
	/// <summary>
	/// Chooses a move by simulation: each down swap and right swap is tried on a copy of the grid
	/// and scored, and the highest score wins, ties going to the earlier swap. A score sums a
	/// per-row weight po over cells cleared by the first match and by one cascade after a single
	/// compaction step toward column 0. Close fronts then decide which side 1 skill buttons to use,
	/// and EndTurn plays the swap.
	/// </summary>
	void AIAct () {
		int i,j;
		int[,] dummyArr = new int[row,col];
		int[,] cek1 = new int[row,col];
		int[,] cek2 = new int[row,col];
		int[,] affect = new int[row,col];
		int[] po = new int[row];
		int[] front = new int[row];
		
		int cur = turn%2;
		int curAiX=0;
		int curAiY=0;
		int curAiZ=0;
		int high = -1;
		int temp;
		int dx;
		
		int ijp;
        int ji;
		int extraJ;
		// All levels 0-7 share this search; they differ only in how po is weighted and how cleared
		// cells are counted.
		switch(aiLevel){
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			
			for(i=0;i<row;i++){
				for(j=0;j<col;j++){
					if(i<row-1){
						
						affect = new int[row, col];
						
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								dummyArr[ijp,ji] = unitArr[cur,ijp,ji];
							}
							// po starts at 10 per row; front holds the nearest enemy as
							// element*1000+x, -1 for none.
							po[ijp] = 10;
							front[ijp] = -1;
						}
							
						// Row weights by level: 1 subtracts 1 per own unit; 2 subtracts 1 per own
						// unit and adds 1 per enemy, 10 for element above 5; 3 adds each enemy's
						// integer x; 4 only tracks front; 5 subtracts 2 per own unit, adds enemy
						// x, adds 50 for any element above 5 and tracks front; 6 subtracts 1 per
						// enemy; 7 adds 1 per own unit and subtracts 1 per enemy.
						for(ijp=0; ijp<unitMove.Count; ijp++){
							UnitScript ind = unitMove[ijp].GetComponent<UnitScript>();
							if(ind != null && ind.GetHP()>0){
								if(aiLevel == 1){
									if(ind.GetPlayer()==cur){
										po[ind.GetIx()]--;
									}
								} else if(aiLevel == 2){
									if(ind.GetPlayer()==cur){
										po[ind.GetIx()]-=1;
									} else {
										if(ind.GetElement()<=5){
											po[ind.GetIx()]+=1;
										} else {
											po[ind.GetIx()]+=10;
										}
									}
								} else if(aiLevel == 3){
									if(ind.GetPlayer()!=cur){
										po[ind.GetIx()]+=(int)ind.transform.position.x;
									}
								} else if(aiLevel == 4){
									if(ind.GetPlayer()!=cur){
										// front keeps the enemy with the largest integer x per
										// row; %1000 recovers x and /1000 the element, so element
										// 2 at x 17 is stored as 2017.
										if((int)ind.transform.position.x > front[ind.GetIx()]%1000){
											front[ind.GetIx()] = ind.GetElement()*1000 + (int)ind.transform.position.x;
										}
									}
								} else if(aiLevel == 5){
									if(ind.GetPlayer()==cur){
										po[ind.GetIx()]-=2;
									} else {
										po[ind.GetIx()]+=(int)ind.transform.position.x;
									}
									if(ind.GetElement()>5){
										po[ind.GetIx()]+=50;
									} else {
										if(ind.GetPlayer()!=cur){
											if((int)ind.transform.position.x > front[ind.GetIx()]%1000){
												front[ind.GetIx()] = ind.GetElement()*1000 + (int)ind.transform.position.x;
											}
										}
									}
								} else if(aiLevel == 6){
									if(ind.GetPlayer()!=cur){
										po[ind.GetIx()]-=1;
									}
								} else if(aiLevel == 7){
									if(ind.GetPlayer()==cur){
										po[ind.GetIx()]+=1;
									} else {
										po[ind.GetIx()]-=1;
									}
								}
							}
						}
						// Try swapping (i,j) with the cell below.
						temp = dummyArr[i,j];
						dummyArr[i,j] = dummyArr[i+1,j];
						dummyArr[i+1,j] = temp;
						// Run lengths for the simulated grid, counted as in GenerateUnit.
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								cek2[ijp,ji] = 1;
								cek1[ijp,ji] = 1;
								if(ijp>0 && dummyArr[ijp,ji] == dummyArr[ijp-1,ji]){
									cek1[ijp,ji] += cek1[ijp-1,ji];
								}
								if(ji>0 && dummyArr[ijp,ji] == dummyArr[ijp,ji-1]){
									cek2[ijp,ji] += cek2[ijp,ji-1];
								}
							}
						}
						for(ijp=0;ijp<row;ijp++){
							extraJ = col-1;
							while(extraJ>=0){
								if(cek2[ijp,extraJ]>=3){
									for(ji=0; ji<cek2[ijp,extraJ]; ji++){
										affect[ijp,extraJ-ji] = 1;
									}
									extraJ -= cek2[ijp,extraJ];
								} else {
									extraJ--;
								}
							}
						}
						for(ji=0;ji<col;ji++){
							extraJ = row-1;
							while(extraJ>=0){
								if(cek1[extraJ,ji]>=3){
									for(ijp=0; ijp<cek1[extraJ,ji]; ijp++){
										affect[extraJ-ijp,ji] = 1;
									}
									extraJ -= cek1[extraJ,ji];
								} else {
									extraJ--;
								}
							}
						}
						
						dx = 0;
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								// Level 0 counts cleared cells; levels 4-5 scale po by side 1's
								// grid piece element: thenextJip is element-1 (0 or less becomes
								// 5), thenextJidn element+1 (5 or more becomes 0). A front enemy
								// element above 5 multiplies by 30, one equal to thenextJip by 3,
								// one equal to thenextJidn divides by 3; element 3 facing element
								// 2 scores po*3.
								if(affect[ijp,ji]>0){
									dummyArr[ijp,ji] = -1;
									if(aiLevel == 0){
										dx++;
									} else if(aiLevel == 4 || aiLevel == 5){
										int thenextJip = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()-1;
										if(thenextJip<=0){
											thenextJip=5;
										}
										int thenextJidn = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()+1;
										if(thenextJidn>=5){
											thenextJidn=0;
										}
										if(front[ijp]<0){
											dx+=po[ijp];
										} else if(front[ijp]/1000>5){
											dx+=po[ijp]*30;
										} else if(thenextJip == front[ijp]/1000){
											dx+=po[ijp]*3;
										} else if(thenextJidn == front[ijp]/1000){
											dx+=po[ijp]/3;
										} else {
											dx+=po[ijp];
										}
									} else {
										dx+=po[ijp];
									}
								}
							}
						}
						
						// One compaction step toward column 0 on the copy, then the cascade is
						// found and scored the same way.
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col-1;ji++){
								if(dummyArr[ijp,ji] == -1 && dummyArr[ijp,ji+1] != -1){
									dummyArr[ijp,ji] = dummyArr[ijp,ji+1];
									dummyArr[ijp,ji+1] = -1;
								}
							}
						}
						affect = new int[row, col];
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								affect[ijp,ji] = 0;
								cek2[ijp,ji] = 1;
								cek1[ijp,ji] = 1;
								if(dummyArr[ijp,ji] < 0){
									continue;
								}
								if(ijp>0 && dummyArr[ijp,ji] == dummyArr[ijp-1,ji]){
									cek1[ijp,ji] += cek1[ijp-1,ji];
								}
								if(ji>0 && dummyArr[ijp,ji] == dummyArr[ijp,ji-1]){
									cek2[ijp,ji] += cek2[ijp,ji-1];
								}
							}
						}
						for(ijp=0;ijp<row;ijp++){
							extraJ = col-1;
							while(extraJ>=0){
								if(cek2[ijp,extraJ]>=3){
									for(ji=0; ji<cek2[ijp,extraJ]; ji++){
										affect[ijp,extraJ-ji] = 1;
									}
									extraJ -= cek2[ijp,extraJ];
								} else {
									extraJ--;
								}
							}
						}
						for(ji=0;ji<col;ji++){
							extraJ = row-1;
							while(extraJ>=0){
								if(cek1[extraJ,ji]>=3){
									for(ijp=0; ijp<cek1[extraJ,ji]; ijp++){
										affect[extraJ-ijp,ji] = 1;
									}
									extraJ -= cek1[extraJ,ji];
								} else {
									extraJ--;
								}
							}
						}
						
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								if(affect[ijp,ji]>0){
									dummyArr[ijp,ji] = -1;
									if(aiLevel == 0){
										dx++;
									} else if(aiLevel == 4 || aiLevel == 5){
										int thenextJip = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()-1;
										if(thenextJip<=0){
											thenextJip=5;
										}
										int thenextJidn = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()+1;
										if(thenextJidn>=5){
											thenextJidn=0;
										}
										if(front[ijp]<0){
											dx+=po[ijp];
										} else if(front[ijp]/1000>5){
											dx+=po[ijp]*30;
										} else if(thenextJip == front[ijp]/1000){
											dx+=po[ijp]*3;
										} else if(thenextJidn == front[ijp]/1000){
											dx+=po[ijp]/3;
										} else {
											dx+=po[ijp];
										}
									} else {
										dx+=po[ijp];
									}
								}
							}
						}
						// Only a strictly higher score replaces the best, so the first best swap
						// is kept; curAiZ 0 marks a down swap.
						if(dx>high){
							high=dx;
							curAiX=i;
							curAiY=j;
							curAiZ=0;
						}
					}
					// The same evaluation for swapping (i,j) with the cell to its right, marked
					// curAiZ 1.
					if(j<col-1){
						
						affect = new int[row, col];
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								dummyArr[ijp,ji] = unitArr[cur,ijp,ji];
							}
							po[ijp] = 10;
						}
							
						for(ijp=0; ijp<unitMove.Count; ijp++){
							UnitScript aku = unitMove[ijp].GetComponent<UnitScript>();
							if(aiLevel == 1){
								if(aku.GetPlayer()==cur){
									po[aku.GetIx()]-=1;
								}
							} else if(aiLevel == 2){
								if(aku.GetPlayer()==cur){
									po[aku.GetIx()]-=1;
								} else {
									if(aku.GetElement()<=5){
										po[aku.GetIx()]+=1;
									} else {
										po[aku.GetIx()]+=10;
									}
								}
							} else if(aiLevel == 3){
								if(aku.GetPlayer()!=cur){
									po[aku.GetIx()]+=(int)aku.transform.position.x;
								}
							} else if(aiLevel == 4){
								if(aku.GetPlayer()!=cur){
									if((int)aku.transform.position.x > front[aku.GetIx()]%1000){
										front[aku.GetIx()] = aku.GetElement()*1000 + (int)aku.transform.position.x;
									}
								}
							} else if(aiLevel == 5){
								if(aku.GetPlayer()==cur){
									po[aku.GetIx()]-=2;
								} else {
									po[aku.GetIx()]+=(int)aku.transform.position.x;
								}
								if(aku.GetElement()>5){
									po[aku.GetIx()]+=50;
								} else {
									if(aku.GetPlayer()!=cur){
										if((int)aku.transform.position.x > front[aku.GetIx()]%1000){
											front[aku.GetIx()] = aku.GetElement()*1000 + (int)aku.transform.position.x;
										}
									}
								}
							} else if(aiLevel == 6){
								if(aku.GetPlayer()!=cur){
									po[aku.GetIx()]-=1;
								}
							} else if(aiLevel == 7){
								if(aku.GetPlayer()==cur){
									po[aku.GetIx()]+=1;
								} else {
									po[aku.GetIx()]-=1;
								}
							}
						}
						temp = dummyArr[i,j];
						dummyArr[i,j] = dummyArr[i,j+1];
						dummyArr[i,j+1] = temp;
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								cek2[ijp,ji] = 1;
								cek1[ijp,ji] = 1;
								if(ijp>0 && dummyArr[ijp,ji] == dummyArr[ijp-1,ji]){
									cek1[ijp,ji] += cek1[ijp-1,ji];
								}
								if(ji>0 && dummyArr[ijp,ji] == dummyArr[ijp,ji-1]){
									cek2[ijp,ji] += cek2[ijp,ji-1];
								}
							}
						}
						for(ijp=0;ijp<row;ijp++){
							extraJ = col-1;
							while(extraJ>=0){
								if(cek2[ijp,extraJ]>=3){
									for(ji=0; ji<cek2[ijp,extraJ]; ji++){
										affect[ijp,extraJ-ji] = 1;
									}
									extraJ -= cek2[ijp,extraJ];
								} else {
									extraJ--;
								}
							}
						}
						for(ji=0;ji<col;ji++){
							extraJ = row-1;
							while(extraJ>=0){
								if(cek1[extraJ,ji]>=3){
									for(ijp=0; ijp<cek1[extraJ,ji]; ijp++){
										affect[extraJ-ijp,ji] = 1;
									}
									extraJ -= cek1[extraJ,ji];
								} else {
									extraJ--;
								}
							}
						}
						dx = 0;
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								if(affect[ijp,ji]>0){
									dummyArr[ijp,ji] = -1;
									if(aiLevel == 0){
										dx++;
									} else if(aiLevel == 4 || aiLevel == 5){
										int thenextJip = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()-1;
										if(thenextJip<=0){
											thenextJip=5;
										}
										int thenextJidn = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()+1;
										if(thenextJidn>=5){
											thenextJidn=0;
										}
										if(front[ijp]<0){
											dx+=po[ijp];
										} else if(front[ijp]/1000>5){
											dx+=po[ijp]*30;
										} else if(thenextJip == front[ijp]/1000){
											dx+=po[ijp]*3;
										} else if(thenextJidn == front[ijp]/1000){
											dx+=po[ijp]/3;
										} else {
											dx+=po[ijp];
										}
									} else {
										dx+=po[ijp];
									}
								}
							}
						}
						
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col-1;ji++){
								if(dummyArr[ijp,ji] == -1 && dummyArr[ijp,ji+1] != -1){
									dummyArr[ijp,ji] = dummyArr[ijp,ji+1];
									dummyArr[ijp,ji+1] = -1;
								}
							}
						}
						affect = new int[row, col];
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								affect[ijp,ji] = 0;
								cek2[ijp,ji] = 1;
								cek1[ijp,ji] = 1;
								if(dummyArr[ijp,ji] < 0){
									continue;
								}
								if(ijp>0 && dummyArr[ijp,ji] == dummyArr[ijp-1,ji]){
									cek1[ijp,ji] += cek1[ijp-1,ji];
								}
								if(ji>0 && dummyArr[ijp,ji] == dummyArr[ijp,ji-1]){
									cek2[ijp,ji] += cek2[ijp,ji-1];
								}
							}
						}
						for(ijp=0;ijp<row;ijp++){
							extraJ = col-1;
							while(extraJ>=0){
								if(cek2[ijp,extraJ]>=3){
									for(ji=0; ji<cek2[ijp,extraJ]; ji++){
										affect[ijp,extraJ-ji] = 1;
									}
									extraJ -= cek2[ijp,extraJ];
								} else {
									extraJ--;
								}
							}
						}
						for(ji=0;ji<col;ji++){
							extraJ = row-1;
							while(extraJ>=0){
								if(cek1[extraJ,ji]>=3){
									for(ijp=0; ijp<cek1[extraJ,ji]; ijp++){
										affect[extraJ-ijp,ji] = 1;
									}
									extraJ -= cek1[extraJ,ji];
								} else {
									extraJ--;
								}
							}
						}
						for(ijp=0;ijp<row;ijp++){
							for(ji=0;ji<col;ji++){
								if(affect[ijp,ji]>0){
									if(aiLevel == 0){
										dx++;
									} else if(aiLevel == 4 || aiLevel == 5){
										int thenextJip = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()-1;
										if(thenextJip<=0){
											thenextJip=5;
										}
										int thenextJidn = unitObjectArr[1,ijp,ji].GetComponent<UnitScript>().GetElement()+1;
										if(thenextJidn>=5){
											thenextJidn=0;
										}
										if(front[ijp]<0){
											dx+=po[ijp];
										} else if(front[ijp]/1000>5){
											dx+=po[ijp]*30;
										} else if(thenextJip == front[ijp]/1000){
											dx+=po[ijp]*3;
										} else if(thenextJidn == front[ijp]/1000){
											dx+=po[ijp]/3;
										} else {
											dx+=po[ijp];
										}
									} else {
										dx+=po[ijp];
									}
								}
							}
						}
						if(dx>high){
							high=dx;
							curAiX=i;
							curAiY=j;
							curAiZ=1;
						}
					}
				}
			}
			break;
		}
		curx = curAiX;
		cury = curAiY;
		// curAiZ picks the partner cell: below for 0, to the right for 1.
		if(curAiZ == 0){
			nextx = curx+1;
			nexty = cury;
		} else {
			nextx = curx;
			nexty = cury+1;
		}
		
		// Skill decision on the chosen swap: othercur counts fronts per element index 0-4, with
		// index 5 as cur2's starting value so each row's first decrement lands there; cur2 holds
		// each row's front side 1 element index.
		int[] othercur = new int[7];
		int[] cur2 = new int[5];
		for(i=0;i<5;i++){
			othercur[i] = 0;
			cur2[i] = 5;
		}
		othercur[5] = 0;
		othercur[6] = 0;
		
		// whichts[0,row] tracks side 0's furthest x and whichts[1,row] side 1's nearest x per row;
		// min tracks the nearest front of element index 0.
		float min = 1000;
		float[,] whichts = new float[2,row];
		for(int iq=0;iq<row;iq++){
			whichts[0,iq] = -1000;
			whichts[1,iq] = 1000;
		}
		affect = new int[row, col];
		for(i=0;i<row;i++){
			for(j=0;j<col;j++){
				dummyArr[i,j] = unitArr[cur,i,j];
			}
		}
		temp = dummyArr[curx,cury];
		dummyArr[curx,cury] = dummyArr[nextx,nexty];
		dummyArr[nextx,nexty] = temp;
		
		for(i=0;i<row;i++){
			for(j=0;j<col;j++){
				cek2[i,j] = 1;
				cek1[i,j] = 1;
				if(i>0 && dummyArr[i,j] == dummyArr[i-1,j]){
					cek1[i,j] += cek1[i-1,j];
				}
				if(j>0 && dummyArr[i,j] == dummyArr[i,j-1]){
					cek2[i,j] += cek2[i,j-1];
				}
			}
		}
		for(i=0;i<row;i++){
			extraJ = col-1;
			while(extraJ>=0){
				if(cek2[i,extraJ]>=3){
					for(j=0; j<cek2[i,extraJ]; j++){
						affect[i,extraJ-j] = 1;
					}
					extraJ -= cek2[i,extraJ];
				} else {
					extraJ--;
				}
			}
		}
		for(i=0;i<col;i++){
			extraJ = row-1;
			while(extraJ>=0){
				if(cek1[extraJ,i]>=3){
					for(j=0; j<cek1[extraJ,i]; j++){
						affect[extraJ-j,i] = 1;
					}
					extraJ -= cek1[extraJ,i];
				} else {
					extraJ--;
				}
			}
		}
		float thenextJ;
		for(i=0; i<row;i++){
			for(j=0; j<col; j++){
				if(affect[i,j] > 0){
					// Matched cells are placed at a side 1 grid x, j*sizemul-8+sizemul*(col+dist),
					// as if they had just started to march.
					thenextJ = j*sizemul-8f+sizemul*(col+dist);

					if(thenextJ<whichts[1,i]){
						whichts[1,i] = thenextJ;
						othercur[cur2[i]]--;
						// A matched cell's element comes from the prefab of its unitId slot.
						cur2[i] = unitPrefab[unitId[1,dummyArr[i,j]%4]].GetComponent<UnitScript>().GetElement()-1;
						if(cur2[i] == 0){
							if(thenextJ<min){
								min = thenextJ;
							}
						}
						othercur[cur2[i]]++;
					}
				}
			}
		}
		// Marching units update the same fronts: side 0's furthest x and side 1's nearest x per
		// row.
		for(i=0; i<unitMove.Count;i++){
			UnitScript cs = unitMove[i].GetComponent<UnitScript>();
			if(cs.GetPlayer()==0){
				if(unitMove[i].position.x>whichts[0,cs.GetIx()]){
					whichts[0,cs.GetIx()] = unitMove[i].position.x;
				}
			} else {
				thenextJ = unitMove[i].position.x;
				if(thenextJ<whichts[1,cs.GetIx()]){
					whichts[1,cs.GetIx()] = thenextJ;
					othercur[cur2[cs.GetIx()]]--;
					cur2[cs.GetIx()] = cs.GetElement()-1;
					if(cur2[cs.GetIx()] == 0){
						if(thenextJ<min){
							min = thenextJ;
						}
					}
					othercur[cur2[cs.GetIx()]]++;
				}
			}
		}
		// plusx = 1.5*5.5 = 8.25 units. If the nearest element-0 front lies within that distance
		// past x = -1.3, element 0 gets +100; each row whose fronts are closer than 8.25, for
		// example at 10 and 15, adds 100 to its side 1 front element.
		float plusx = sizemul*5.5f;
		if(min-(-1.3f)<plusx){
			othercur[0]+=100;
		}
		for(i=0;i<row;i++){
			if(whichts[1,i]-whichts[0,i]<plusx){
				othercur[cur2[i]]+=100;
			}
		}
		// Each side 1 button with cooldown 0 whose element reached 100 raises that skill level,
		// starts its particles, is grayed and marked touched so Reset starts its cooldown.
		for(j=4; j<8; j++){
			if(buttonSkill[j].GetCooldown()==0 && othercur[buttonSkill[j].element]>=100){
				skill[buttonSkill[j].element]++;
				playskillanimation(buttonSkill[j].element+1);
				
				buttonSkill[j].GetGambar().material.color = Color.gray; 
				buttonSkill[j].touch = true;
			}
		}
		
		// Plays the swap chosen above.
		EndTurn();
		
	}
    
	/// <summary>
	/// Spawns effects[id] at pos and destroys it after its duration; id must be a valid index into
	/// effects.
	/// </summary>
	ParticleSystem SetEffect(int id, Vector3 pos){
		ParticleSystem par = Instantiate(effects[id]) as ParticleSystem;
		par.transform.position = pos;
		Destroy(par.gameObject,par.duration);
		return par;
	}
	
	/// <summary>
	/// Hands the turn to side 0, or only opens the first turn: unless firstTurn, it closes the
	/// previous turn with Reset, increments turn, retints the bars, updates the label and unlocks
	/// the acting side's buttons. cm is then pointed at -100.
	/// </summary>
	void SetLerp () {
		if(firstTurn){
            firstTurn = false;
            
        } else {
			cm.isLerp = false;
			cm.state = 0;
			Reset();
			turn++;
			
			HPBar[1-turn%2].material.color = Color.gray;
			HPBar[turn%2].material.color = Color.white;
			
			turngan.text = "Turn "+(turn+1);
			
			if(turn%2 == 0 || multi){
				for(int i=turn%2*4;i<turn%2*4+4;i++){
					buttonSkill[i].setlock(false);
				}
			}
		}
		cm.SetCamera(-100f);
		cm.isLerp = true;
	}
	
	/// <summary>
	/// Hands the turn to side 1 like SetLerp, but cm.state stays 3 in single player, where AIAct
	/// plays, and is 0 in multi, where touch is also enabled after one delay; cm is pointed at 100.
	/// </summary>
	void SetLerp2 () {
		if(firstTurn){
            firstTurn = false;
            
        } else {
			cm.isLerp = false;
			if(!multi){
				cm.state = 3;
			} else {
				cm.state = 0;
			}
			Reset();
			turn++;
			
			HPBar[1-turn%2].material.color = Color.gray;
			HPBar[turn%2].material.color = Color.white;
			
			turngan.text = "Turn "+(turn+1);
			
			if(turn%2 == 0 || multi){
				for(int i=turn%2*4;i<turn%2*4+4;i++){
					buttonSkill[i].setlock(false);
				}
			}
		}
		cm.SetCamera(100f);
		cm.isLerp = true;
		if(multi){
			Invoke("SetMultiTouch", delayTime);
		}
	}
	
	/// <summary>
	/// Starts the move animation of the acting units on curLine and gives the line col*deftime
	/// ticks, 50 by default: at 0.15 per tick that is 7.5 units, five cells.
	/// </summary>
	void SetMoveTime2 () {
		for(int i=0; i<unitMove.Count;i++){
			UnitScript cur = unitMove[i].GetComponent<UnitScript>();
			if(cur.GetPlayer()==turn%2 && cur.GetIx()==curLine){
				cur.MoveAnim();
			}
		}
		cm.isLerp = false;
		moveTime = col*deftime;
	}
	
	/// <summary>
	/// Prepares curLine's march: points cm and the active marker at the first acting unit on it and
	/// idles the previous line. With a unit found, marching starts one delay later through
	/// SetMoveTime2; with none, moveTime is set at once and the tick ends the line on its next
	/// pass.
	/// </summary>
	void SetMoveTime () {
		bool cek = false;
		for(int i=0; i<unitMove.Count;i++){
			UnitScript cur = unitMove[i].GetComponent<UnitScript>();
			if(cur.GetPlayer()==turn%2 && cur.GetIx()==curLine){
					cm.SetCamera(unitMove[i].position.x);
					cm.isLerp = true;
					cek = true;
					active.transform.position = new Vector3(unitMove[i].transform.position.x, unitMove[i].transform.position.y, active.transform.position.z);
					break;
			}
		}

		if(curLine>0){
			for(int i=0; i<unitMove.Count;i++){
				UnitScript cur = unitMove[i].GetComponent<UnitScript>();
				if(cur.GetPlayer()==turn%2 && cur.GetIx()==curLine-1){
					cur.IdleAnim();
				}
			}
		}

		if(cek){
			Invoke("SetMoveTime2",delayTime);
		} else {
			moveTime = col*deftime;
		}
	}
	
	/// <summary>
	/// Opens input for the acting side.
	/// </summary>
	public void SetMultiTouch(){
		isTouch = true;
		cm.state = 0;
	}
	
	/// <summary>
	/// Stores the first cell of a swap as row, column.
	/// </summary>
	public void SetCur(int a, int b){
		curx = a;
		cury = b;
	}
	
	/// <summary>
	/// Grid size and side gap for other scripts.
	/// </summary>
	public int GetRow () {
		return row;
	}
	public int GetCol () {
		return col;
	}
	
	public int GetDist () {
		return dist;
	}
	
	public int GetTurn () {
		return turn;
	}
	
	/// <summary>
	/// Returns the live list itself, so callers see and change the same units the march uses.
	/// </summary>
	public List<Transform> GetUnitList(){
		return unitMove;
	}

}
