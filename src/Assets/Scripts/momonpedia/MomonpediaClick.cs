/*
 * Handles the encyclopedia's buttons. buttonID 0 turns grey while held and returns to the main
 * menu. buttonID 1 is a unit entry: a press drives list scrolling through Momonpediascroll, and a
 * click shows unit ID through Momonpediamanager.
 */
using UnityEngine;

public class MomonpediaClick : MonoBehaviour {

	// Use this for initialization
	Momonpediamanager MM;
	UnitScript US;
	Momonpediascroll MS;
	public int ID; 
	public int buttonID;
	void Start () {
		MM = GameObject.Find ("Momonpedia Manager").GetComponent<Momonpediamanager> ();
		MS = GameObject.Find ("List Unit").GetComponent<Momonpediascroll> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		switch (buttonID) {
		case 0:
			GetComponent<SpriteRenderer> ().material.color = Color.gray;
			break;
		case 1:
			// Starts the list's drag here, so a drag that begins on an entry scrolls the list.
			MS.state = 1;
			MS.posisiy = -Input.mousePosition.y/50; 
			break;
		}
	}
	void OnMouseUp(){
		if (buttonID == 1) {
			MS.state = 0;
		} else {
			GetComponent<SpriteRenderer> ().material.color = Color.white;
		}
	}
	void OnMouseUpAsButton(){
		switch (buttonID) {
		case 0:
			soundawakescript.hidup = true;
			Application.LoadLevel("main menu");
			break;
		case 1:
			MM.SetView(ID);
			break;
		}
		
	}
}
