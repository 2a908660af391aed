/*
 * Shows one unit's encyclopedia page: its name, story text, element background and element info.
 * It raises the chosen unit's list sprite in z and covers locked units with a lock sprite. Units
 * are numbered 1 to 19, and locking compares MainMenuButtonScript.maxStory with each unit's
 * requirement.
 */
using UnityEngine;

public class Momonpediamanager : MonoBehaviour {

	// Use this for initialization
	Transform[] UnitSprite;
	SpriteRenderer MidName, MidCerita, MidBG, InfoEL, Lock;
	public Sprite[] MidNameSprite, MidCeritaSprite, MidBGSprite, InfoELSprite, Unlock;
	public int sebelumnya;
	int element;
	/// <summary>
	/// Story progress each unit needs, indexed by ID minus one. An entry of 0 is never locked while
	/// maxStory is 0 or more.
	/// </summary>
	int[] unitunlock = {0,0,0,8,2,5,8,3,1,0,0,0,6,7,4,0,0,0,0};
	void Start () {
		MidName = GameObject.Find ("MidName").GetComponent<SpriteRenderer> ();
		MidCerita = GameObject.Find ("MidCerita").GetComponent<SpriteRenderer> ();
		MidBG = GameObject.Find ("MidBG").GetComponent<SpriteRenderer> ();
		InfoEL = GameObject.Find ("InfoElement").GetComponent<SpriteRenderer>();
		Lock = GameObject.Find ("Lock").GetComponent<SpriteRenderer> ();
		UnitSprite = new Transform[19];
		for (int i = 0; i < 19; i++) {
			UnitSprite [i] = GameObject.Find("Bochi"+i).GetComponent<Transform>();
		}
		// -1 means no unit has been shown yet.
		sebelumnya = -1;
	}

	// Update is called once per frame
	void Update () {

	}

	public void SetView(int ID){
		if (sebelumnya != -1) {
			// Puts the previously shown sprite back at z 1 before the new one is raised to -1.
			UnitSprite[sebelumnya].position = new Vector3(UnitSprite[sebelumnya].position.x, UnitSprite[sebelumnya].position.y, 1);
		}
		if (ID == 16 || ID == 17) {
			element = 5;
		} else if (ID == 18 || ID == 19) {
			element = 6;
		} else {
			// Groups of three ids share a background: ID 7 gives (7-1)/3 = 2, while IDs 16–19 use
			// 5 and 6.
			element = (ID-1) / 3;
		}
		MidName.sprite = MidNameSprite [ID - 1];
		MidCerita.sprite = MidCeritaSprite [ID - 1];
		MidBG.sprite = MidBGSprite [element];

		UnitSprite [ID - 1].position = new Vector3 (UnitSprite [ID - 1].position.x, UnitSprite [ID - 1].position.y, -1);
		sebelumnya = ID - 1;
		InfoEL.sprite = InfoELSprite [ID - 1];

		// The lock picture is chosen by the required progress; a requirement of 8 uses Unlock[7].
		if(IsLocked(ID))
			Lock.sprite = Unlock [unitunlock [ID - 1] - 1];
		else
			Lock.sprite=null;
	}

	public bool IsLocked(int ide){
		return MainMenuButtonScript.maxStory < unitunlock[ide-1];
	}
}
