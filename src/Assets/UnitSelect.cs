using UnityEngine;
using System.Collections;

public class UnitSelect : MonoBehaviour {
	private UnitSelectionManager UM;
	public int ID;
	public int buttonID;
	public Sprite ready;
	public Sprite cancel;

	private SpriteRenderer lood;
	private bool lagiloading;
	private float waittime = 2;
	public TabScrollScript scroll;

	void Start () {
		UM = GameObject.Find ("UnitSelectionManager").GetComponent<UnitSelectionManager>();
		if (buttonID == 0) {
			scroll = GameObject.Find("ElementPane" + ((ID-1)/3+1)).GetComponent<TabScrollScript>();
		}
		lood = GameObject.Find("loading").GetComponent<SpriteRenderer>();
	}

	void FixedUpdate () {
		if (lagiloading) {
			Color c = lood.color;
			c.a += 0.05f;
			lood.color = c;
		}
	}

	void OnMouseDown() {
		if (buttonID == 0) {
			scroll.state = 1;
			scroll.posisiy = -Input.mousePosition.y / 50;
		}
		if (buttonID == 5 && UM.GetStatus () == false || buttonID == 6 || buttonID == 1) {
			return;
		}
		GetComponent<SpriteRenderer>().material.color = Color.gray;
	}

	void OnMouseUp() {
		if (buttonID == 0) {
			scroll.state = 0;
		}
		GetComponent<SpriteRenderer>().material.color = Color.white;
	}

	System.Collections.IEnumerator OnMouseUpAsButton() { //enumerator penting soalnya ada nunggu nunggu pas button start dipencet
		switch (buttonID) {
		case 0:
			UM.SetCurrUnit(ID);
			break;
		case 1:
			UM.SetLayer(ID);
			break;
		case 2: //delete kalo tombol X ditekan tepat di posisi unit
			if (UM.UnitID[ID] == 0) {
				yield break;
			}
			if (UnitSelectionManager.story && ID > 3) { //biar unit enemeh (node 4-7) tidak bisa di delete di versi story
				yield break;
			}
			UM.delete(ID);
			break;
		case 3: //versus mode disembunyikan
			break;
		case 4: //start button di unit select
			soundawakescript.hidup = true;
			Application.LoadLevel("main menu");
			break;
		case 5: //statusnya siap flip bendera
			if (UM.GetStatus()) {
				lagiloading = true;
				yield return new WaitForSeconds(waittime);
				UM.startbattle();
			}
			break;
		case 6: //ganti icon negara
			if (UnitSelectionManager.story) {
				yield break;
			}
			UM.SetIcon(ID);
			break;
		}
	}
}
