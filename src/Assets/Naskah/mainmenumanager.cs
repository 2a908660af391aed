/*
 * Handles Escape on the main menu as a small state machine. From the idle state 0 it slides the
 * quit panel to the centre. From states 1 to 4 it slides the matching panel back to its start
 * position and returns to 0. Panels are found by name on each press and moved by setting their
 * lerpedscript destination.
 */
using UnityEngine;

public class mainmenumanager : MonoBehaviour {

	/// <summary>
	/// The values are 0 idle, 1 stage select, 2 mode select, 3 quit and 4 credits; the field is
	/// static, so one value is shared by every instance.
	/// </summary>
	public static int state;
	public lerpedscript geser;
    public scrollcreditscript mcredits;
	// Use this for initialization
	void Start () {
		state = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			switch(state)
			{
			case 0:
			{
				geser = GameObject.Find ("Quit Menu").GetComponent<lerpedscript>();
				geser.destination = geser.tengah;
				state = 3;
				MainMenuButtonScript.bisadipencet = false;
				break;
			}
			case 1:
			{
				geser = GameObject.Find ("Stage Select").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				state = 0;
				MainMenuButtonScript.bisadipencet = true;
				break;
			}
			case 2:
			{
				geser = GameObject.Find ("Mode Select").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				state = 0;
				MainMenuButtonScript.bisadipencet = true;
				break;
			}
			case 3:
			{
				geser = GameObject.Find ("Quit Menu").GetComponent<lerpedscript>();
				geser.destination = geser.posisiawal;
				state = 0;
				MainMenuButtonScript.bisadipencet = true;
				break;
			}
            case 4:
            {
                geser = GameObject.Find("Credit Menu").GetComponent<lerpedscript>();
                mcredits = GameObject.Find("scrolled").GetComponent<scrollcreditscript>();
                geser.destination = geser.posisiawal;
                mcredits.jalan = false;
                state = 0;
                break;
            }
			}
		}
	}
}
