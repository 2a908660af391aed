/*
 * Keeps this music object alive across scene loads and applies the static mastersound and hidup
 * flags to its audio every frame; hidup resets to true on Start.
 */
using UnityEngine;

public class soundawakescript : MonoBehaviour {

     public static bool hidup;
    public static bool mastersound;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
	// Use this for initialization
	void Start () {
        hidup = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (mastersound)
        {
            if (hidup == true)
            {
                audio.enabled = true;
            }
            else
            {
                audio.enabled = false;
            }
            audio.mute = false;
        }
        else
        {
            // Muting leaves enabled as it was.
            audio.mute = true;
        }
	}
}
