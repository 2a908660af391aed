/*
 * Press-styled button that leaves the tutorial: players sent here from the story on a first play
 * go on to unit selection, and all others return to the main menu.
 */
using UnityEngine;

public class tutorialbutton : MonoBehaviour {

	public Sprite notpush;
	public Sprite push;
    public static bool firstplay = false;
    public static bool fromstory;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = push;
    }
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = notpush;
    }

    void OnMouseUpAsButton()
    {
        GetComponent<SpriteRenderer>().sprite = notpush;
        if (firstplay && fromstory)
        {
            // Both flags are cleared, so later visits go to the main menu unless the flags are set
            // again.
            firstplay = false;
            fromstory = false;
			soundawakescript.hidup = false;
            Application.LoadLevel("unit selection");
        }
        else
        {
            Application.LoadLevel("main menu");
        }
    }
}
