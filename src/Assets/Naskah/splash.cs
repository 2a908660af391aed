using UnityEngine;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("looping",1.2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void looping()
    {
        Application.LoadLevel("title screen");
    }
}
