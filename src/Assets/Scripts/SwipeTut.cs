/*
 * Lets tutorial pages be swiped. Each page finds the next page by name, then either slides it in
 * or slides itself out, easing both toward their destinations every frame. The page index reaches
 * the penanda marker through the static tutbrp. Escape returns to the main menu.
 */
using UnityEngine;

public class SwipeTut : MonoBehaviour {
	// Use this for initialization
	bool isTouch;
	float x,w;
	public int id;
	public static int tutbrp;
	penanda huh;
	public SwipeTut geser;
	public Vector3 tengah;
	public Vector3 posisiawal;
	public Vector3 destination;
	private bool lerping;
	int o3o;
	int o3o3o;
	void Awake(){
		// The next page is id+1 capped at 8 and the previous is id-1 floored at 0, so the last
		// page's geser is itself.
		o3o = id + 1;
		if (o3o >= 9)
			o3o = 8;
		o3o3o = id - 1;
		if (o3o3o <= -1)
			o3o3o = 0;
		geser = GameObject.Find ("Tutorial " + o3o).GetComponent<SwipeTut> ();
		huh = GameObject.Find ("penanda").GetComponent<penanda> ();
		
	}
	void Start () {
		isTouch = false;
		w = Screen.width/10;
		posisiawal = transform.position;
		destination = posisiawal;
		tengah = new Vector3 (1, 1, posisiawal.z);
		tutbrp=0;
	}
	
	// Update is called once per frame
	
	void Update () {
		if (isTouch) {
			Vector2 tmp = Input.mousePosition;
			// A swipe counts once the pointer has moved more than a tenth of the screen width.
			// Moving left brings the next page to tengah; moving right sends this page back to
			// posisiawal.
			if(x-tmp.x>w){
				tutbrp = o3o;
				huh.ubahpenanda(tutbrp);
				geser.destination = geser.tengah;
				isTouch = false;
			}
			if(tmp.x-x>w){
				tutbrp = o3o3o;
				huh.ubahpenanda(tutbrp);
				destination = posisiawal;
				isTouch = false;
			}
		}
		// Each frame covers 8*deltaTime of the remaining distance.
		geser.gameObject.transform.position = Vector3.Lerp (geser.transform.position, geser.destination, 8  * Time.deltaTime);
		transform.position = Vector3.Lerp (transform.position, destination, 8 * Time.deltaTime);
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("main menu");
		}
	}

	void OnMouseDown(){
		isTouch = true;
		x = Input.mousePosition.x;
	}

	void OnMouseUp(){
		isTouch = false;
	}
}
