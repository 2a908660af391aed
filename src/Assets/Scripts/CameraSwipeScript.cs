/*
 * Moves the main camera along x in two ways: by dragging while state is 1, or by easing toward
 * dest while isLerp is set. Both keep x between -1.2 and a right edge computed from the battle
 * layout. Other scripts can snap the camera with SetDest or set the easing target with SetCamera.
 */
using UnityEngine;

public class CameraSwipeScript : MonoBehaviour {
	private BattleManagerScript battle;
	private Transform cameras;
	public bool isLerp;
	public float dest;
	float leftBound;
	float rightBound;
	public int state;
	float posisix;
	// Use this for initialization
	void Awake () {
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		cameras = GameObject.Find ("Main Camera").GetComponent<Transform> ();
		isLerp = false;
		state = 0;
		leftBound = -1.2f;
		// Reads the battle layout in Awake, so sizemul, GetCol and GetDist must already be usable
		// at that point.
		rightBound = battle.sizemul * (2 * battle.GetCol () + battle.GetDist ()) - 16.2f;
		dest = leftBound;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			// Starting a drag cancels any easing in progress.
			isLerp = false;
			// The camera moves by the change in -mouseX/5 since the last frame, so dragging 50
			// pixels right moves it 10 units left.
			float newposx = -Input.mousePosition.x/5;
			cameras.Translate(newposx-posisix,0,0);
			posisix = newposx;
			
			if(cameras.position.x<leftBound){
				cameras.position = new Vector3(leftBound,cameras.position.y,cameras.position.z);
			}
			if(cameras.position.x>rightBound){
				cameras.position = new Vector3(rightBound,cameras.position.y,cameras.position.z);
			}
		}
		if (isLerp) {
			// Each frame covers 10*deltaTime of the remaining gap, so the motion slows as it nears
			// dest.
			cameras.position = Vector3.Lerp(cameras.position,new Vector3(dest,cameras.position.y,cameras.position.z),10*Time.deltaTime);
		}
	}
	
	void OnMouseDown(){
		if (state == 0) {
			state = 1;
			// Records the starting value so the first drag frame moves nothing.
			posisix = -Input.mousePosition.x/5;
		}
	}
	
	void OnMouseUp(){
		if (state == 1) {
			state = 0;
		}
	}

	/// <summary>
	/// Clamps d into the bounds and places the camera there at once.
	/// </summary>
	public void SetDest(float d){
		if (d < leftBound) {
			d = leftBound;
		}
		if (d > rightBound) {
			d = rightBound;
		} 
		cameras.position = new Vector3 (d, cameras.position.y, cameras.position.z);
	}
	/// <summary>
	/// Only stores the clamped target; the camera moves toward it only while isLerp is true.
	/// </summary>
	public void SetCamera(float p){
		float newp;
		if (p < leftBound) {
			newp = leftBound;
		} else if (p > rightBound) {
			newp = rightBound;
		} else {
			newp = p;
		}
		dest = newp;
	}
}
