/*
 * Rocks the object about a pivot below and to one side of its start position, reversing the swing
 * direction every 15 frames.
 */
using UnityEngine;

public class rotationlawakscript : MonoBehaviour {

    private Vector3 pivot;
    private float rotation;
    public int id;
    private double jumlah;

	// Use this for initialization
	void Start () {
        pivot = this.transform.position;
        // id 0 pivots 5 units left and 3 down and swings at 10 degrees per second; any other id
        // mirrors this.
        if (id == 0)
        {
            pivot.x = pivot.x + (-5);
            pivot.y = pivot.y + (-3);
            rotation = 10;
        }
        else
        {
            pivot.x = pivot.x + (5);
            pivot.y = pivot.y + (-3);
            rotation = -10;
        }
        jumlah = 0;
        
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.RotateAround(pivot, Vector3.forward, rotation * Time.deltaTime);
        jumlah = jumlah + 1;
        
        if(jumlah % 15 == 0)
        {
            rotation = rotation * -1;
        }
	}
}
