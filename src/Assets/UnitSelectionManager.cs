using UnityEngine;

public class UnitSelectionManager : MonoBehaviour {

	public static bool story;
	public static int[] storyunit;
	public static int[] storyenemeh;
	public static int[] storynation;

	private bool[] ready;
	public Sprite defaultsprite;
	public Sprite readysprite;
	public Sprite cancelsprite;
	public Sprite[] startsprite;
	public Transform[] ElementTab;
	public Transform[] ElementPane;
	public SpriteRenderer[] readybutton; //button OK di atas semua tab
	public SpriteRenderer[] ListUnit; //list unit, 4 unit player pertama 4 unit player kedua
	public SpriteRenderer[] UnitIcon; //icon di semua tab
	public SpriteRenderer startbutton;
	public GameObject unitSelectionActive;
	private int activeIndex;
	private Vector3 defaultpane;
	public int[] currentnation;
	public Sprite[] nationsprite;
	public Sprite[] unitsprite;
	public SpriteRenderer[] nationicon;

	public bool[,] SelectedUnit;
	public Sprite[] gembok;

	public int[] UnitID;

	private int[,] storyunitplayah = new int[,] {{0, 1, 2, 9, 10, 11}, {6, 7, 8, 12, 13, 14}, {6, 7, 13, 14, 3, 5}, {1, 2, 9, 10, 4, 5}, {12, 13, 14, 0, 3, 7}, {1, 2, 10, 11, 8, 4}, {6, 9, 3, 12, 13, 14}, {4, 5, 11, 0, 1, 10}};
	private int[,] storyunitenemeh = new int[,] {{6, 7, 8, 12}, {3, 4, 5, 11}, {9, 10, 0, 1}, {13, 14, 6, 8}, {1, 2, 10, 5}, {12, 13, 0, 7}, {2, 4, 11, 8}, {14, 9, 3, 6}};
	private int[,] storynations = new int[,] {{5, 7}, {6, 8}, {6, 5}, {5, 7}, {6, 5}, {5, 6}, {6, 5}, {5, 6}};

	private int[] unitunlock = new int[] {0,0,0,8,2,5,8,3,1,0,0,0,6,7,4}; //array ini buat lock unlock unit
	//unitunlock[i] itu buat si unit ID i+1
	//nilainya di sini buat minimal maxstory yang dibutuhkan
	//kalo 0 berarti unit persistent case Thor Kapis
	//kalo nilainya angka 2-8 itu chapter yang harus beat

	// Use this for initialization
	void Awake () {

	}

	void Start () {
		ready = new bool[2];
		activeIndex = 0;
		unitSelectionActive = GameObject.Find("ActiveParent");
		ElementTab = new Transform[5]; //tombol 5 elemen di unit select (api,angin,air,tanah,logam)
		for (int i=0; i<5; i++) {
			ElementTab[i] = GameObject.Find ("Element" + (i+1)).GetComponent<Transform>();
		}
		ElementPane = new Transform[5]; //isi di dalem button 5 elemen kayak di prototype
		for (int i=0; i<5; i++) {
			ElementPane[i] = GameObject.Find ("ElementPane" + (i+1)).GetComponent<Transform>();
		}
		
		ListUnit = new SpriteRenderer[8];
		for (int i=0; i<4; i++) {
			ListUnit[i] = GameObject.Find ("PlayahUnit" + (i+1)).GetComponent<SpriteRenderer>();
		}
		for (int i=4; i<8; i++) {
			ListUnit[i] = GameObject.Find ("EnemehUnit" + (i-3)).GetComponent<SpriteRenderer>();
		}
		unitSelectionActive.transform.position = new Vector3(ListUnit[0].transform.position.x, ListUnit[0].transform.position.y, unitSelectionActive.transform.position.z);

		//Button Back di pojok kiri bawah ada di UnitSelect
		
		readybutton = new SpriteRenderer[2];
		readybutton[0] = GameObject.Find ("Playah OK Button").GetComponent<SpriteRenderer>();
		readybutton[1] = GameObject.Find ("Enemeh OK Button").GetComponent<SpriteRenderer>();
		readybutton[0].material.color = Color.gray;
		readybutton[1].material.color = Color.gray;

		UnitIcon = new SpriteRenderer[15];
		for (int i=0; i<15; i++) {
			UnitIcon[i] = GameObject.Find ("Unit" + (i+1)).GetComponent<SpriteRenderer>();
		}
		SelectedUnit = new bool[2, 15]; //kalo udah diselect sama player bakal yg true, biar engga bisa diselect lagi
		for (int j=0; j<2; j++) {
			for (int i=0; i<15; i++) {
				SelectedUnit[j, i] = false;
			}
		}

		startbutton = GameObject.Find("Start Button").GetComponent<SpriteRenderer>();
		startbutton.sprite = startsprite[1]; //awalnya tombol start abu abu, baru kalo OK buat kedua player warna kuning
		UnitID = new int[8]; //8 isinya ID unit, tapi +1
		for (int i=0; i<8; i++) {
			UnitID[i] = 0; //biar tombol X hanya akan delete kalo ada unit di node
		}
		if (story) {
			int sce = txtread.chapter - 1; //chapternya dimulai dari 0 biar sesuai index arraynya
			storyunit = new int[6];
			for (int i=0; i<6; i++) {
				storyunit[i] = storyunitplayah[sce, i];
			}
			storyenemeh = new int[4];
			for (int i=0; i<4; i++) {
				storyenemeh[i] = storyunitenemeh[sce, i];
			}
			storynation = new int[2];
			for (int i=0; i<2; i++) {
				storynation[i] = storynations[sce, i] - 1;
			} //mulai dari (player kiri, player kanan), (0,1), (2,3), (4,5) atau (Kapis, Elvlich, Algojo, Virt)
			ready[1] = true;
			readybutton[1].sprite = cancelsprite;
			for (int i=0; i<15; i++) {
				SelectedUnit[0, i] = true;
			}
			for (int i=0; i<6; i++) {
				SelectedUnit[0, storyunit[i]] = false;
			}
			for (int i=0; i<15; i++) {
				if (SelectedUnit[0,i]) {
					UnitIcon[i].color = Color.gray;
					UnitIcon[i].sprite = gembok[i];
					UnitIcon[i].GetComponent<BoxCollider2D>().enabled = false;
				} else {
					UnitIcon[i].color = Color.white;
				}
			}
			for (int i=0; i<4; i++) {
				ListUnit[i+4].sprite = unitsprite[storyenemeh[i]];
				UnitID[i+4] = storyenemeh[i]+1;
			}
			readybutton[1].material.color = Color.white;
		}
		nationicon = new SpriteRenderer[2];
		currentnation = new int[2];
		if (!story) {
			currentnation[0] = 4; //kanan ke kiri defaultnya kapis algojo
			currentnation[1] = 5;
		} else {
			currentnation[0] = storynation[0];
			currentnation[1] = storynation[1];
		}
		for (int i=0; i<2; i++) {
			nationicon[i] = GameObject.Find ("PlayerIcon" + (i+1)).GetComponent<SpriteRenderer>();
			nationicon[i].sprite = nationsprite[currentnation[i]%4];
		}

		defaultpane = ElementPane[0].position; //tab fire ada di depan duluan
		if (!story) {
			for (int i=1; i<16; i++) { //lock unit dalam array <<<-------
				if (IsLocked(i)) {
					SelectedUnit[0,i-1] = true;
					SelectedUnit[1,i-1] = true;
					UnitIcon[i-1].color = Color.gray;
				}
				for (int j=1; j<16; j++) {
					if (IsLocked(j)) {
						UnitIcon[j-1].sprite = gembok[j-1];
						UnitIcon[j-1].GetComponent<BoxCollider2D>().enabled = false;
					}
				}
			}
		}
	}
	
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			soundawakescript.hidup = true;
			Application.LoadLevel("main menu");
		}

	}

	public void SetCurrUnit (int ID) {
		bool b = true;
		int e = -1;
		int n;
		if (ready[0] == false) {
			n = 0; //unit playah
		} else {
			n = 1; //unit enemeh
		}
		for (int j=0; j<8; j++) {
			if (UnitID[j] == 0) {
				e = j;
				break;
			}
		}
		if (e != -1) { //kalo masih ada node yg kosong
			if (e < 4) { //checkDuplicates
				for (int i=0; i<4; i++) {
					if (UnitID[i] == ID) {
						b = false;
						break;
					}
				}
			} else {
				for (int i=4; i<8; i++) {
					if (UnitID[i] == ID) {
						b = false;
						break;
					}
				}
			}
			if (SelectedUnit[n, ID-1]) {
				b = false;
			}
			if (b) {
				unitSelectionActive.transform.position = new Vector3(20f, 20f, unitSelectionActive.transform.position.z); //sembunyiin "Active" di parent re
				activeIndex = 10; //default buat "Active" tidak muncul jiak tidak ada node yg kosong lagi
				for (int i=e+1; i<8; i++) { //pindahin di posisi node index e+1 sampai 7 tergantung ada unit atau kosong
					if (UnitID[i] == 0) {
						activeIndex = i;
						break;
					}
				}
				if (activeIndex < 8) { //kalo masih ada node kosong, "Active" dipindah ke node itu
					unitSelectionActive.transform.position = new Vector3(ListUnit[activeIndex].transform.position.x, ListUnit[activeIndex].transform.position.y, unitSelectionActive.transform.position.z);
				}
				ListUnit[e].sprite = unitsprite[ID-1]; //set sprite node list unit
				UnitID[e] = ID; //set index unit di node tersebut
				SelectedUnit[e/4, ID-1] = true;
				UnitIcon[ID-1].color = Color.gray; //di versus mode, kalo udah dipilih abu abu, satu unit gabisa dipake 2 player di pvp
			}
		}
		ready[0] = true;
		ready[1] = true;
		for (int i=0; i<4; i++) { //check kalo playerenemeh dkk udah siap semua apa belum
			if (UnitID[i] == 0) {
				ready[0] = false;
				break;
			}
		}
		for (int i=4; i<8; i++) {
			if (UnitID[i] == 0) {
				ready[1] = false;
				break;
			}
		}
		if (ready[0]) { //abis si playah pilih enemehnya bisa milih negara
			readybutton[0].material.color = Color.white;
			for (int i=0; i<15; i++) { //abu abu kalo ada yg udah diselect, kalo versus mode biar player1 sama player2 ga pake unit sama
				if (SelectedUnit[1, i]) {
					UnitIcon[i].color = Color.gray;
				} else {
					UnitIcon[i].color = Color.white;
				}
			}
		} else {
			readybutton[0].material.color = Color.gray;
			startbutton.sprite = startsprite[1]; //tombol start backto gray
		}
		if (ready[1]) {
			readybutton[1].material.color = Color.white;
		} else {
			readybutton[1].material.color = Color.gray;
			startbutton.sprite = startsprite[1];
		}
		if (ready[0] && ready[1]) { //kalo udah siap berdua unrestricted unit selection
			for (int i=0; i<15; i++) {
				 UnitIcon[i].color = Color.white;
			}
			startbutton.sprite = startsprite[0]; //tombol start dibikin putih biar disentuuh
		}
	}

	public void SetLayer(int ID) { //set yang mana tab element posisinya di belakang 
		for (int i=0; i<5; i++) {
			ElementPane[i].position = defaultpane;
			ElementTab[i].localPosition = new Vector3 (ElementTab[i].localPosition.x,ElementTab[i].localPosition.y,0);
			ElementPane[i].localPosition = new Vector3 (ElementPane[i].localPosition.x,ElementPane[i].localPosition.y,5);
		}
		ElementTab[ID].localPosition = new Vector3 (ElementTab[ID].localPosition.x,ElementTab[ID].localPosition.y,-1);
		ElementPane[ID].localPosition = new Vector3 (ElementPane[ID].localPosition.x,ElementPane[ID].localPosition.y,3);
	}

	public void delete(int n) { //copypas dari SetCurrUnit
		readybutton[n/4].material.color = Color.gray;
		startbutton.sprite = startsprite[1];
		SelectedUnit[n/4, UnitID[n]-1] = false;
		UnitIcon[UnitID[n]-1].color = Color.white;
		UnitID[n] = 0;
		if (n < activeIndex) {
			activeIndex = n;
			unitSelectionActive.transform.position = new Vector3(ListUnit[activeIndex].transform.position.x, ListUnit[activeIndex].transform.position.y, unitSelectionActive.transform.position.z);
		}
		ListUnit[n].sprite = defaultsprite;
		for (int i=0; i<15; i++) {
			if (SelectedUnit[n/4, i]) {
				UnitIcon[i].color = Color.gray;
			} else {
				UnitIcon[i].color = Color.white;
			}
		}
		ready[n/4] = false;
	}

	public bool GetStatus () {
		if (ready[0] && ready[1]) {
			return true;
		}
		return false;
	}

	public void SetIcon (int ID) {
		currentnation[ID]++;
		if (currentnation[ID]%4 == currentnation[1-ID]%4) { //biar gabisa milih negara yang sama
			currentnation[ID]++;
		}
		nationicon[ID].sprite = nationsprite[currentnation[ID]%4];
	}

	public void startbattle () { //pencet button start, bakal manggil ini
		BattleManagerScript.unitId = new int[2,4]; //inisaialisi unit ID baru di BattleManager biar dibawa ke level battle
		BattleManagerScript.nationID = new int[2];
		BattleManagerScript.nationID[0] = currentnation[0];
		BattleManagerScript.nationID[1] = currentnation[1];
		for (int i=0; i<4; i++) {
			BattleManagerScript.unitId[0,i] = UnitID[i]-1;
		}
		for (int i=4; i<8; i++) {
			BattleManagerScript.unitId[1,i-4] = UnitID[i]+18;
		}
		Application.LoadLevel("battle"); //langsung pindah ke battle
	}

	public bool IsLocked(int ide) { //nentuin unit dikunci atau engga, return true kalo dikunci
		return MainMenuButtonScript.maxStory < unitunlock[ide-1]; //kalo maxstory < unitunlock unit unselectable
	}
}
