/*
 * Types out one chapter, chosen by chapter from o3o: its first line becomes the title, and loop
 * appends one character every textspeed seconds.
 */
using UnityEngine;
using System.IO;
using System;

public class txtread : MonoBehaviour {

    public static float textspeed = 0.05f;
    public static int chapter;
    StringReader pembaca;
    TextMesh title;
    int temp;
    string psyuu;

    public TextAsset[] o3o;

	// Use this for initialization
	void Start () {
        pembaca = new StringReader(o3o[chapter].text);
        psyuu = pembaca.ReadLine();
        title = GameObject.Find("title").GetComponent<TextMesh>();
        title.text = psyuu;
        InvokeRepeating("loop",0.02f,textspeed);
        
	}

    /// <summary>
    /// InvokeRepeating keeps the rate it was started with, so the timer is restarted to pick up a
    /// changed textspeed.
    /// </summary>
    public void inpoking()
    {
        CancelInvoke("loop");
        InvokeRepeating("loop", 0.02f, textspeed);
    }
	
	void loop () {
        temp = pembaca.Read();
        // Read gives -1 at the end of the text.
        if (temp > 0)
        {
            this.GetComponent<TextMesh>().text += (Char)temp;
            if (temp == '\n')
            {
                this.transform.position = new Vector3(-29,this.transform.position.y + (1.75f),0);
            }
        }

	}
}
