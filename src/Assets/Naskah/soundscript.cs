using UnityEngine;

public class soundscript : MonoBehaviour {

	public static bool mastersound;
	// Use this for initialization
	void Awake () {
		if(mastersound)
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Re-applied every frame so a change to mastersound takes effect immediately.
		if(mastersound)
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
}
