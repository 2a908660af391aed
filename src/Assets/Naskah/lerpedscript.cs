/*
 * Eases the object toward destination each physics step; setting destination to posisiawal or
 * tengah slides it.
 */
using UnityEngine;

public class lerpedscript : MonoBehaviour {

    public Vector2 tengah;
    public int idlerped;
    public Vector2 posisiawal;
    public Vector2 destination;
	// Use this for initialization
	void Start () {
        destination = this.transform.position;
        posisiawal = this.transform.position;
        tengah = new Vector2(1.0f, 1.0f);
	}
	
	void FixedUpdate () {
        // Lerp clamps t at 1, so a fixed step of 0.01 s or more reaches destination at once.
        this.transform.position = Vector2.Lerp(this.transform.position, destination, 100f * Time.fixedDeltaTime);	
	}
}
