/*
 * Scrolls this pane vertically while it is dragged, keeping its y between -4.25 and 1.7.
 */
using UnityEngine;

public class TabScrollScript : MonoBehaviour {
	public Transform Pane;
	public float posisiy;
	// Use this for initialization
	public int state;
	Vector3 destination;
	float defaultboundtop;
	float defaultboundbottom;
	void Start () {
		Pane = GetComponent<Transform> ();
		defaultboundtop = 1.7f;
		defaultboundbottom = -4.25f;
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			// The pane follows the pointer's y change divided by 50, so moving the pointer up 100
			// pixels raises the pane 2 units.
			float newposy = -Input.mousePosition.y/50;
			float gerak = newposy-posisiy;
			posisiy = newposy;

			Pane.Translate(0,-gerak,0);
			if(Pane.position.y<defaultboundbottom){
				Pane.position = new Vector3(Pane.position.x,defaultboundbottom,Pane.position.z);
			}
			if(Pane.position.y>defaultboundtop){
				Pane.position = new Vector3(Pane.position.x,defaultboundtop,Pane.position.z);
			}
		}
	}
	void OnMouseDown(){
		state = 1;
		// Records the starting value so the first drag frame causes no jump.
		posisiy = -Input.mousePosition.y/50;
	}

	void OnMouseUp(){
		state = 0;
	}
}
