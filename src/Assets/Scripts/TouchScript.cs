/*
 * Lets a player press a unit and drag to move it. OnMouseDown accepts a press only on the left
 * screen half on even turns and the right half on odd turns. It then moves the active marker onto
 * the unit, sets it as current in the battle manager and records the press point. Update watches
 * the drag. Once the drag passes sizemul*25 pixels toward a neighbouring cell inside the grid, it
 * writes that cell to nextx/nexty and calls EndTurn.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour {

	private float w;
	private UnitScript unitscript;
	private BattleManagerScript battle;
	/// <summary>
	/// Set true in Start; EndTouch clears it, and nothing here sets it back.
	/// </summary>
	private bool canTouch;

	private bool isTouch;
	/// <summary>
	/// Screen position of the press; drag distance in Update is measured from it.
	/// </summary>
	private float dx;
	private float dy;

	private GameObject active;


	void Awake () {
		battle = GameObject.Find ("BattleManager").GetComponent<BattleManagerScript> ();
		active = GameObject.Find ("active");
	}
	
	void Start () {
		w = Screen.width;
		canTouch = true;

		isTouch = false;
		unitscript = GetComponent<UnitScript> ();
	}
	
	public void EndTouch(){
		canTouch = false;
	}

	void OnMouseDown () {
		if (canTouch && battle.isTouch) {
			if (battle.GetTurn () % 2 == 0) {
				if (Input.mousePosition.x < w / 2 ) {
					active.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,active.transform.position.z);
					battle.SetCur (unitscript.GetIx (), unitscript.GetIy ());
					isTouch = true;
					dx = Input.mousePosition.x;
					dy = Input.mousePosition.y;
				}
			} else {
				if (Input.mousePosition.x > w / 2) {
					active.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,active.transform.position.z);
					battle.SetCur (unitscript.GetIx (), unitscript.GetIy ());
					isTouch = true;
					dx = Input.mousePosition.x;
					dy = Input.mousePosition.y;
				}
			}
		}
	}
	
	void OnMouseUp () {
		isTouch = false;
		ResetActive();
	}
	void ResetActive(){
		// Moves the marker to y = -7, keeping x and z.
		active.transform.position = new Vector3(active.transform.position.x,-7,active.transform.position.z);
	}

	void Update () {
		if (isTouch) {
			Vector2 mp = Input.mousePosition;
			
			// Drag threshold in pixels, e.g. sizemul 2 means a 50-pixel drag.
			float sd = battle.sizemul * 25;
			int ipos = 0;
			int jpos = 0;
			
			// curx is the row (checked against GetRow), so vertical drags change Ix and horizontal
			// drags change Iy. The checks run up, left, down, right, and a later match overwrites
			// an earlier one. For example, a drag past both the up and left thresholds moves left.
			if (battle.curx > 0 && mp.y > dy + sd) { // lebih ke atas
				ipos = -1;
				jpos = 0;
				isTouch = false;
			}
			if (battle.cury > 0 && mp.x < dx - sd) { // lebih ke kiri
				ipos = 0;
				jpos = -1;
				isTouch = false;
			}
			if (battle.curx < battle.GetRow() - 1 && mp.y < dy - sd) { // lebih ke bawwah
				ipos = 1;
				jpos = 0;
				isTouch = false;
			}
			if (battle.cury < battle.GetCol() - 1 && mp.x > dx + sd) { // lebih ke kanan
				ipos = 0;
				jpos = 1;
				isTouch = false;
			}
			
			// A release before any threshold is crossed only clears isTouch in OnMouseUp, so no
			// move is made.
			if (!isTouch) {
				ResetActive();
				battle.nextx = unitscript.GetIx () + ipos;
				battle.nexty = unitscript.GetIy () + jpos;
				battle.EndTurn ();
			}
		}
	}
}
