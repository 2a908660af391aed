/*
 * Drives every main-menu button, told apart by id. Ids 0–6 and 12 act on the main menu; ids 7–22
 * act inside the panels it opens. The static bisadipencet flag decides which group responds:
 * opening the stage, mode or quit panel clears it, and their back buttons set it again. Panels
 * slide by setting a lerpedscript destination. Scene changes fade in the loading sprite for
 * waittime seconds, save through BochiSave, then load. Story buttons stay greyed until maxStory is
 * high enough.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {

	/// <summary>
	/// Shared by all buttons: true lets the main-menu group respond, false lets the panel group
	/// respond.
	/// </summary>
	public static bool bisadipencet = true;
	public Sprite notpush;
	public Sprite push;
	public int id;

	public lerpedscript geser;
	public scrollcreditscript mcredits;
	/// <summary>
	/// maxStory gates the story buttons and is saved by BochiSave; button id needs maxStory of at
	/// least id-15.
	/// </summary>
	public static int curStory,maxStory;
	/// <summary>
	/// Seconds the loading fade runs before a scene change.
	/// </summary>
	private float waittime = 2f;
	private SpriteRenderer lood;
	private bool lagiloading = false;
	// Use this for initialization
	void Start () {
		lood = GameObject.Find("loading").GetComponent<SpriteRenderer>();
		// Toggle buttons 6 and 5 show the pressed sprite while soundscript.mastersound or
		// sfxscript.mastersfx is off.
		if (id == 6) {
			if(!soundscript.mastersound){
				GetComponent<SpriteRenderer>().sprite = push;
			}else{
				GetComponent<SpriteRenderer>().sprite = notpush;
			}
		}
		if(id==5){
			if(!sfxscript.mastersfx){
				GetComponent<SpriteRenderer>().sprite = push;
			}else{
				GetComponent<SpriteRenderer>().sprite = notpush;
			}
		}
		// Story buttons above 15 look pressed while locked; for example, id 18 stays locked until
		// maxStory is 3.
		if (id > 15) {
			if( maxStory < id - 15 )
				GetComponent<SpriteRenderer>().sprite = push;
			else
				GetComponent<SpriteRenderer>().sprite = notpush;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Raises the loading sprite's alpha by 0.05 per frame, so it goes from zero to full in 20
		// frames.
		if (lagiloading) {
			Color wew = lood.color;
			wew.a += 0.05f;
			lood.color = wew;
		}
	}


	void OnMouseDown(){
		if(bisadipencet){
			// While bisadipencet is true, only main-menu buttons show a press.
			switch(id){
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 12:
				GetComponent<SpriteRenderer>().sprite = push;
				break;
			}
		}else{
			// While a panel holds the menu, only panel buttons show a press.
			switch(id){
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
			case 13:
			case 14:
			case 15:
			case 16:
			case 17:
			case 18:
			case 19:
			case 20:
			case 21:
			case 22:
				GetComponent<SpriteRenderer>().sprite = push;
				break;
			}
		}
	}
	
	void OnMouseUp(){
		// Ordinary buttons return to the unpressed look. The toggles and story buttons are set
		// below to match their state.
		if (id != 6 && id != 5) {
			GetComponent<SpriteRenderer>().sprite = notpush;
		}

		// && binds tighter than ||, so this reads as (6 with sound off) or (5 with effects off).
		if((id == 6) && !soundscript.mastersound || (id==5) && !sfxscript.mastersfx){
			GetComponent<SpriteRenderer>().sprite = push;
		}else if(id==6||id==5){
			GetComponent<SpriteRenderer>().sprite = notpush;
		}
		if (id > 15) {
			if( maxStory < id - 15 )
				GetComponent<SpriteRenderer>().sprite = push;
			else
				GetComponent<SpriteRenderer>().sprite = notpush;
		}
	}
	/// <summary>
	/// Stores maxStory and the bgm, sfx and firstplay flags as 0 or 1 in PlayerPrefs. It runs
	/// before each scene change and before quitting.
	/// </summary>
	void BochiSave(){
		PlayerPrefs.SetInt("maxStory",maxStory );

		if(soundscript.mastersound){
			PlayerPrefs.SetInt("bgm",1);
		}else{
			PlayerPrefs.SetInt("bgm",0);
		}
		if(sfxscript.mastersfx){
			PlayerPrefs.SetInt("sfx",1);
		}else{
			PlayerPrefs.SetInt("sfx",0);
		}
		if(tutorialbutton.firstplay){
			PlayerPrefs.SetInt("firstplay",1);
		}else{
			PlayerPrefs.SetInt("firstplay",0);
		}
	}
	/// <summary>
	/// Runs as a coroutine so the scene-changing cases can wait waittime seconds while Update fades
	/// in the loading sprite.
	/// </summary>
	IEnumerator OnMouseUpAsButton(){
			if(bisadipencet){
			switch(id){
			// Opening a panel slides it to its tengah position and records the menu state in
			// mainmenumanager.state: 1 stage, 2 mode, 3 quit, 4 credits.
			case 0:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Stage Select").GetComponent<lerpedscript>();
				geser.destination = geser.tengah;
				bisadipencet = false;
				mainmenumanager.state = 1;
				break;
			case 1:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Mode Select").GetComponent<lerpedscript>();
				geser.destination = geser.tengah;
				bisadipencet = false;
				mainmenumanager.state = 2;
				break;
			case 2:
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				// The fade runs during this wait; saving and loading happen only after it.
				yield return new WaitForSeconds(waittime);
				BochiSave();
				Application.LoadLevel ("tutorial");
				break;
			case 3:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Quit Menu").GetComponent<lerpedscript>();
				geser.destination = geser.tengah;
				bisadipencet = false;
				mainmenumanager.state = 3;
				break;
			// The credits panel also starts the scroller and leaves bisadipencet unchanged.
			case 4:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Credit Menu").GetComponent<lerpedscript>();
				mcredits = GameObject.Find("scrolled").GetComponent<scrollcreditscript>();
				geser.destination = geser.tengah;
				mcredits.jalan = true;
				mainmenumanager.state = 4;
				break;
			case 5:
				// The sprite changes back only when the setting turns on; turning it off keeps the
				// pressed sprite from OnMouseDown.
				sfxscript.mastersfx = !sfxscript.mastersfx;
				if(sfxscript.mastersfx){
					GetComponent<SpriteRenderer>().sprite=notpush;
				}
				break;
			case 6:
				// Both flags are flipped, so they agree afterwards only if they agreed before.
				soundawakescript.mastersound = !soundawakescript.mastersound;
				soundscript.mastersound = !soundscript.mastersound;
				if(soundscript.mastersound){
					GetComponent<SpriteRenderer>().sprite=notpush;
				}
				break;
			case 12:
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				BochiSave();
				Application.LoadLevel("momonpedia");
				break;
			}
		}else{
			switch(id){
			// Back buttons slide their panel to posisiawal and restore state 0; buttons 7, 8 and
			// 10 also hand input back to the main-menu group.
			case 7:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Stage Select").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				bisadipencet = true;
				mainmenumanager.state = 0;
				break;
			case 8:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Mode Select").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				bisadipencet = true;
				mainmenumanager.state = 0;
				break;
			case 9:	
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Credit Menu").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				mainmenumanager.state = 0;
				break;
			case 10:
				GetComponent<SpriteRenderer>().sprite = notpush;
				geser = GameObject.Find("Quit Menu").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				bisadipencet = true;
				mainmenumanager.state = 0;
				break;
			// Saves before the application quits.
			case 11:
				GetComponent<SpriteRenderer>().sprite = notpush;
				BochiSave();
				Application.Quit();
				break;
			// Buttons 13 and 14 go to unit selection with story off, as single or multi play.
			// Button 15 starts the story at chapter 0.
			case 13:
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				soundawakescript.hidup = false;
				bisadipencet = true;
				BattleManagerScript.multi=false;
				UnitSelectionManager.story=false;
				BochiSave();
				Application.LoadLevel("unit selection");
				break;
			case 14:
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				soundawakescript.hidup = false;
				bisadipencet = true;
				BattleManagerScript.multi = true;
				UnitSelectionManager.story = false ;
				BochiSave();
				Application.LoadLevel("unit selection");
				break;
			case 15:
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				txtread.chapter=0;
				BochiSave();
				Application.LoadLevel("story");
				break;
			// Locked chapter buttons do nothing. Unlocked ones set chapter to id-14, so 16 opens
			// chapter 2 and 22 opens chapter 8.
			case 16:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=2;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 17:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=3;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 18:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=4;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 19:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=5;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 20:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=6;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 21:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=7;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			case 22:
				if(MainMenuButtonScript.maxStory < id - 15)
					break;
				txtread.chapter=8;
				GetComponent<SpriteRenderer>().sprite = notpush;
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				bisadipencet = true;
				BattleManagerScript.multi = false;
				UnitSelectionManager.story = true ;
				BochiSave();
				Application.LoadLevel("story");
				break;
			}
		}
	}
}
