/*
 * Drives the story scene's buttons: id 0 speeds up the text reveal while held, and id 1 moves on
 * to the next scene when clicked. The next scene depends on txtread.chapter and the tutorial
 * flags. For mid-story chapters, a loading sprite fades in during the wait before the load.
 */
using UnityEngine;
using System.Collections;

public class storybutton : MonoBehaviour {

    public Sprite notpush;
    public Sprite push;
    public int id;
    SpriteRenderer lood;
    bool lagiloading;
    txtread fast;
    float waittime = 2;
	// Use this for initialization
	void Start () {
         lood = GameObject.Find("loading").GetComponent<SpriteRenderer>();
         fast = GameObject.Find("story").GetComponent<txtread>();
	}
	
	// Update is called once per frame
	void Update () {
        if (lagiloading) {
            Color baru = lood.color; 
            baru.a += 0.05f; 
            lood.color = baru;
        }
	}
    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = push;
        if(id == 0)
        {
            // Dividing the shared interval by 5 (0.05 to 0.01 s) and multiplying it back on
            // release restores it; inpoking restarts the reveal timer so the new rate takes
            // effect.
            txtread.textspeed /= 5;
            fast.inpoking();
        }
    }
    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = notpush;
        if (id == 0)
        {
            txtread.textspeed *= 5;
            fast.inpoking();
        }
    }

    /// <summary>
    /// Unity runs this message as a coroutine because it returns IEnumerator, so the wait below
    /// does not block the frame.
    /// </summary>
    IEnumerator OnMouseUpAsButton()
    {
        GetComponent<SpriteRenderer>().sprite = notpush;
        if (id == 1)
        {
            if (txtread.chapter == 0)
            {
                txtread.chapter = 1;
                Application.LoadLevel("story");
            }
            else
            {
                if (txtread.chapter > 8)
                {
                    Application.LoadLevel("main menu");
                }
                else
                {
                    lagiloading = true;
                    yield return new WaitForSeconds(waittime);
                    if (tutorialbutton.firstplay)
                    {
                        tutorialbutton.fromstory = true;
                        Application.LoadLevel("tutorial");
                    }
                    else
                    {
						soundawakescript.hidup = false;
                        Application.LoadLevel("unit selection");
                    }
                }
            }
        }
    }
}
