using UnityEngine;

public class fadeoutin : MonoBehaviour {

	private SpriteRenderer o3o;
	private float nyeh;
	public float nyeh_speed = 0.02f;

	void Awake () {
		o3o = GetComponent<SpriteRenderer>();
	}
	// Use this for initialization
	void Start () {
		nyeh = -nyeh_speed;
	}
	
	// Update is called once per frame
	void Update () {
		Color c = o3o.color;
		c.a += nyeh;
		o3o.color = c;
		if (c.a<=0 || c.a>=1) {
			nyeh = -nyeh;
		}
	}
}
