using UnityEngine;

public class invisiblebackscript : MonoBehaviour {
	public lerpedscript geser;
	public scrollcreditscript mcredits;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown () {
		geser = GameObject.Find ("Credit Menu").GetComponent<lerpedscript>();
		mcredits = GameObject.Find ("scrolled").GetComponent<scrollcreditscript> ();
		geser.destination = geser.posisiawal;
		mcredits.jalan = false;
		mainmenumanager.state = 0;
	}
}
