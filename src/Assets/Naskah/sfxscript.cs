using UnityEngine;

public class sfxscript : MonoBehaviour {

	public static bool mastersfx;
	// Use this for initialization
	void Start () {
		if(mastersfx)
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(mastersfx)
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
}
