/*
 * Each physics step eases this object toward a point at the camera's current x: ten units up while
 * called is false, at y zero once it is true.
 */
using UnityEngine;

public class lerpbaru : MonoBehaviour {

	public Vector3 tengah;
	public Vector3 posisiawal;
	public bool called;
	private GameObject o3o;
	// Use this for initialization
	void Start () {
		called = false;
		o3o = GameObject.Find ("Main Camera");
	}

	void FixedUpdate () { //FixedUpdate utk physics (lerp 4 vector 3)
		posisiawal = new Vector3 (o3o.transform.position.x, 10, -6);
		tengah = new Vector3 (o3o.transform.position.x, 0, -6);
		if (!called) {
			// With a 0.02 s step, 5 × 0.02 = 0.1, so each step covers a tenth of the remaining
			// gap, slowing as it nears the target.
			transform.position = Vector3.Lerp (transform.position, posisiawal, 5f * Time.fixedDeltaTime);
		} else {
			transform.position = Vector3.Lerp (transform.position, tengah, 5f * Time.fixedDeltaTime);
		}	
	}
}
