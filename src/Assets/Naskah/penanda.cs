using UnityEngine;

public class penanda : MonoBehaviour {
    public Sprite [] penandarr;
    
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ubahpenanda(int berapa)
    {
        GetComponent<SpriteRenderer>().sprite = penandarr[berapa];
    }
}
