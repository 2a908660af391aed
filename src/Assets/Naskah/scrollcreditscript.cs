/*
 * Scrolls the credits pane upward while jalan is true, wrapping from above y 16 back to y -12;
 * while jalan is false the pane is held at the bottom.
 */
using UnityEngine;

public class scrollcreditscript : MonoBehaviour {

    public Transform Pane;
    private float posisiy;
    private int state;
    private Vector3 destination;
    private float defaultboundtop;
    private float defaultboundbottom;
    public bool jalan;

	// Use this for initialization
	void Start () {
        Pane = this.GetComponent<Transform>();
        defaultboundtop = 16;
        defaultboundbottom = -12;
        Pane.position = new Vector3(Pane.position.x, defaultboundbottom, Pane.position.z);
        jalan = false;
	}
	
	void FixedUpdate () {
        if (jalan)
        {
            // Translate uses local axes; 0.06 per step covers the 28-unit range in about 467
            // steps.
            Pane.Translate(0, 0.06f, 0);
             if (Pane.position.y > defaultboundtop)
            {
                Pane.position = new Vector3(Pane.position.x, defaultboundbottom, Pane.position.z);
            }
        }
        else
        {
            Pane.position = new Vector3(Pane.position.x, defaultboundbottom, Pane.position.z);
        }
        
        
	}
}
