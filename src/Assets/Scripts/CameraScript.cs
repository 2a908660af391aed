/*
 * While this object is held, scrolls the main camera sideways by add units per frame. The camera
 * is kept between 0 and a right edge taken from the battle grid, and the background follows it.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	public int add;
	private Transform camera;
	private BattleManagerScript battle;
	private Transform bg;
	float leftBound;
	float rightBound;
	private int state;
	void Awake () {
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		bg = GameObject.Find ("Background").GetComponent<Transform> ();
	}
	// Use this for initialization
	void Start () {
		camera = GameObject.Find ("Main Camera").GetComponent<Transform> ();
		leftBound = 0;
		// Right edge is sizemul times (2 columns plus distance), minus 16.
		rightBound = battle.sizemul * (2 * battle.GetCol () + battle.GetDist ())-16;
		state = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (state != 0) {
			camera.Translate (state, 0, 0);
			// Steps back one unit: at 0.5 with add of -1 the camera reaches -0.5 and returns to
			// 0.5.
			if(camera.position.x<leftBound){
				camera.Translate(1,0,0);
			}
			if(camera.position.x>rightBound){
				camera.Translate(-1,0,0);
			}
			// The background copies the camera position, then moves 20 units further along z.
			bg.position = camera.position;
			bg.Translate(0,0,20);
		} 
	}

	void OnMouseDown(){
		state = add;
	}

	void OnMouseUp(){
		state = 0;
	}
}
