/*
 * Reads saved settings from PlayerPrefs into static flags that other scripts read, then waits for
 * a tap to fade in a loading sprite and open the main menu. Awake loads the flags, Start finds the
 * sprite, and a tap sets the flag that makes Update raise its alpha.
 */
using UnityEngine;
using System.Collections;

public class tapscript : MonoBehaviour {

    SpriteRenderer lood;
    bool lagiloading;
    float waittime = 2;
	// Use this for initialization
    void Awake()
    {
        // Run in Awake so the flags are set before any Start method in the scene runs.
        PlayerPrefsLoad();
    }
	void Start () {
        lood = GameObject.Find("loading").GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (lagiloading)
        {
            Color baru = lood.color;
            // Alpha rises 0.05 per frame, so from 0 it reaches 1 after 20 frames.
            baru.a += 0.05f;
            lood.color = baru;
        }
	}

    void  PlayerPrefsLoad () //Memanggil/Mengetahui data yang tersimpan dalam playerp
    {
		if(PlayerPrefs.HasKey("maxStory"))
		{
			MainMenuButtonScript.maxStory = PlayerPrefs.GetInt("maxStory");
		}
		else
		{
			MainMenuButtonScript.maxStory = 0;
		}
		if(PlayerPrefs.HasKey("bgm"))
		{
			// A stored 0 turns music off; any other value, or no key at all, leaves it on.
			if(PlayerPrefs.GetInt("bgm") == 0)
			{
				soundscript.mastersound = false;
				soundawakescript.mastersound = false;
			}
			else
			{
				soundscript.mastersound = true;
				soundawakescript.mastersound = true;
			}
		}
		else
		{
			soundscript.mastersound = true;
			soundawakescript.mastersound = true;
		}
		if(PlayerPrefs.HasKey("sfx"))
		{
			if(PlayerPrefs.GetInt ("sfx") == 0)
			{
				sfxscript.mastersfx = false;
			}
			else
			{
				sfxscript.mastersfx = true;
			}
		}
		else
		{
			sfxscript.mastersfx = true;
		}
        if (PlayerPrefs.HasKey("firstplay"))
        {
            if (PlayerPrefs.GetInt("firstplay") == 0)
            {
                tutorialbutton.firstplay = false;
            }
            else
            {
                tutorialbutton.firstplay = true;
            }
        }
        else
        {
            tutorialbutton.firstplay = true;
        }

    }
    /// <summary>
    /// Returning IEnumerator lets Unity run this as a coroutine, so the scene loads waittime (2)
    /// seconds after the tap.
    /// </summary>
    IEnumerator OnMouseDown()
    {
        lagiloading = true;
        yield return new WaitForSeconds(waittime);
        Application.LoadLevel("main menu");
    }
}
