/*
 * Runs the in-battle buttons. ButtonID decides what each one does. Each button swaps between its
 * normal sprite gambar[0] and its pressed sprite gambar[1], then sends the click to the shared
 * BattleManagerScript or loads a scene. The battle manager's isPause and gameover flags decide
 * which actions may run.
 */
using UnityEngine;

public class ButtonInGame : MonoBehaviour {
	public Sprite[] gambar;
	public int ButtonID;
	private BattleManagerScript BM;
	private Transform anaknya;
	// Use this for initialization
	void Awake () {
		BM = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		// Only buttons 3 and 6 use anaknya, so only they look up AnakPause.
		if (ButtonID == 3 || ButtonID == 6) {
			anaknya = GameObject.Find("AnakPause").GetComponent<Transform>();
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// While the battle is paused, only buttons 2 and 3 show the pressed sprite.
		if(BM.isPause == false){
			GetComponent<SpriteRenderer> ().sprite = gambar [1];
		}
		else{
			if(ButtonID == 2 || ButtonID == 3){
				GetComponent<SpriteRenderer>().sprite = gambar[1];
			}
		}
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer> ().sprite = gambar [0];
	}

	void OnMouseUpAsButton()
	{
		switch (ButtonID)
		{
		// Buttons 0 (skip turn) and 1 (pause) are ignored while paused or after game over.
		case (0):
			if(BM.isPause==false && BM.gameover == false){
				BM.SkipTurn();
			}
			break;
		case (1):
			if(BM.isPause==false && BM.gameover == false){
				BM.Pause();
			}
			break;
		// Pause is called a second time here to leave the paused state.
		case (2):
			if(BM.isPause == true && BM.gameover==false){
				BM.Pause();
			}
			break;
		// Buttons 3 and 6 move anaknya 4 units back and forth along z.
		case (3):
			if(BM.isPause == true){
				anaknya.Translate(0,0,-4);
			}
			break;
		case (4):
			soundawakescript.hidup=true;
			Application.LoadLevel("main menu");
			break;
		case (5):
			Application.LoadLevel("battle");
			break;
		case (6):
			anaknya.Translate(0,0,4);			
			break;
		// Leaves pause first if paused, then returns to the main menu as button 4 does.
		case (7):
			if(BM.isPause == true){
				BM.Pause();
			}
			soundawakescript.hidup=true;
			Application.LoadLevel("main menu");
			break;
		}
	}
}
