// The host's part of Unity: for each level name the scripts load, the objects they look up, with the
// inspector fields they read. Scene files are not written; art is a blank sprite that carries its name.
using System;
using System.IO;
using UnityEngine;

public static class Levels {

	/// <summary>
	/// Nineteen names read by position: unitClasses, the battle units and the Momonpedia entries
	/// all index this same order. The first 15 (indices 0 to 14) fill the five unit-selection panes
	/// three at a time, and the last four, from index 15, get the skill cut-ins in Battle.
	/// </summary>
	public static readonly string[] unitNames = {"Kitsune", "Will o Wisp", "Ifrit", "Wyvern", "Leviathan", "Undine", "Assasino", "Harpy", "Faerie", "Golem", "Sphinx", "Gnome", "Thunder Bird", "Magic Eel", "Raijuu", "Unicorn", "Angel", "Sleipnir", "Grim Reaper"};
	/// <summary>
	/// Must stay parallel to unitNames, with the same length and order, because Battle puts
	/// unitClasses[k % 19] and the sprite unitNames[k % 19] on one object. For example, index 2
	/// pairs Ifrit with the name "Ifrit".
	/// </summary>
	static readonly Type[] unitClasses = {typeof(Kitsune), typeof(WiloWisp), typeof(Ifrit), typeof(Wyvern), typeof(Leviathan), typeof(Undine), typeof(Assasino), typeof(Harpy), typeof(Faerie), typeof(Golem), typeof(Sphinx), typeof(Gnome), typeof(Thunderbird), typeof(Eel), typeof(Raiju), typeof(Unicorn), typeof(Angel), typeof(Sleipnir), typeof(GrimReaper)};
	/// <summary>
	/// Only the unit-selection nation sprites come from this array. Battle spells the same four
	/// names out again for its icons and flags, so a change here does not reach those.
	/// </summary>
	static readonly string[] nations = {"Kapis", "Elvlich", "Algojo", "Virt"};
	static readonly string[] elements = {"fire", "wind", "water", "soil", "metal", "holy", "dark"};
	/// <summary>
	/// The same seven elements with metal moved to second place. This order places the
	/// unit-selection panes and the Momonpedia backgrounds, so pane 0 is the "fire pane" and pane 1
	/// the "metal pane".
	/// </summary>
	static readonly string[] paneElements = {"fire", "metal", "wind", "water", "soil", "holy", "dark"};

	/// <summary>
	/// Each builder runs later, inside Engine.Load, which calls Awake on the new scripts only after
	/// the builder returns, so every field set below is in place by then. Registering a name again
	/// replaces its builder.
	/// </summary>
	public static void Register() {
		Engine.Register("splash", Splash);
		Engine.Register("title screen", TitleScreen);
		Engine.Register("main menu", MainMenu);
		Engine.Register("story", Story);
		Engine.Register("tutorial", Tutorial);
		Engine.Register("unit selection", UnitSelection);
		Engine.Register("battle", Battle);
		Engine.Register("momonpedia", Momonpedia);
	}

	/// <summary>
	/// The position is set after parenting and as localPosition, so for a child x, y and z are
	/// offsets from the parent. A button at (-6, -3, -1) under a panel at (0, 12, -2) lands at (-6,
	/// 9, -3) in the world.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A null name leaves the renderer with no sprite, and on = false adds it disabled. Each call
	/// makes a new Sprite that carries only its name, so two pictures with the same name never
	/// share a Sprite object.
	/// </summary>
	static SpriteRenderer Picture(GameObject go, string sprite, bool on = true) {
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = sprite == null ? null : new Sprite(sprite);
		r.enabled = on;
		return r;
	}

	/// <summary>
	/// The sprite takes the object's name, and the BoxCollider2D keeps its default 1 × 1 size. The
	/// clickable area is therefore one world unit square around the position unless the caller
	/// resizes the box.
	/// </summary>
	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject go = Obj(name, x, y, z, parent);
		Picture(go, name);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>
	/// Names are numbered from 0 to n - 1 after a space, so Sprites("field", 4) gives "field 0" to
	/// "field 3".
	/// </summary>
	static Sprite[] Sprites(string name, int n) {
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++) {
			s[i] = new Sprite(name + " " + i);
		}
		return s;
	}

	/// <summary>
	/// The prefix is joined with no space, so callers put the space in the prefix: "icon " and
	/// "Kapis" make "icon Kapis". An empty prefix gives the bare names.
	/// </summary>
	static Sprite[] Sprites(string prefix, string[] names) {
		Sprite[] s = new Sprite[names.Length];
		for (int i = 0; i < names.Length; i++) {
			s[i] = new Sprite(prefix + names[i]);
		}
		return s;
	}

	/// <summary>
	/// The engine maps the pointer to world points through the object named "Main Camera", which it
	/// finds by name; without one, the mapping centres on the origin.
	/// </summary>
	static GameObject Camera() {
		GameObject cam = Obj("Main Camera", 0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<ResetCameraScript>();
		return cam;
	}

	/// <summary>
	/// The loading picture starts fully transparent (alpha 0) at z -9, so it hides nothing until a
	/// script raises its alpha.
	/// </summary>
	static void Loading() {
		Picture(Obj("loading", 0, 0, -9), "loading").color = new Color(1, 1, 1, 0);
	}

	static void Sound<T>(string name, bool on = true) where T : Component {
		GameObject go = Obj(name, 0, 0);
		go.AddComponent<AudioSource>().enabled = on;
		go.AddComponent<T>();
	}

	static void Splash() {
		Camera();
		Picture(Obj("Splash", 0, 0), "splash").gameObject.AddComponent<splash>();
	}

	static void TitleScreen() {
		Camera();
		Loading();
		GameObject tap = Obj("Title", 0, 0, 1);
		Picture(tap, "title screen");
		// The 17 × 10 box around the origin sends almost any press on the title to tapscript. "Tap
		// To Start", though in front of it, has no collider, so it never takes the press.
		tap.AddComponent<BoxCollider2D>().size = new Vector2(17, 10);
		tap.AddComponent<tapscript>();
		Picture(Obj("Tap To Start", 0, -3), "tap to start").gameObject.AddComponent<fadeoutin>();
		Sound<soundawakescript>("Menu Music");
	}

	/// <summary>
	/// notpush and push are the sprites named name and name + " pushed". Across this level, every
	/// id from 0 to 22 goes to exactly one button.
	/// </summary>
	static void MenuButton(string name, int id, float x, float y, GameObject parent = null) {
		MainMenuButtonScript b = Button(name, x, y, -1, parent).AddComponent<MainMenuButtonScript>();
		b.id = id;
		b.notpush = new Sprite(name);
		b.push = new Sprite(name + " pushed");
	}

	/// <summary>
	/// Panels start at y 12, well above the camera at y 0. Their buttons are children, so they
	/// travel with the panel.
	/// </summary>
	static GameObject Panel(string name) {
		GameObject panel = Obj(name, 0, 12, -2);
		Picture(panel, name);
		panel.AddComponent<lerpedscript>();
		return panel;
	}

	static void MainMenu() {
		Camera();
		Loading();
		Obj("Main Menu Manager", 0, 0).AddComponent<mainmenumanager>();
		string[] names = {"Story", "Versus", "Tutorial", "Exit", "Credits", "SFX", "BGM"};
		for (int i = 0; i < 7; i++) {
			// The first five form a column at x 3 that steps down 1.5 from y 3, with Story at 3
			// and Credits at -3. SFX and BGM sit on the bottom row at y -4: i = 5 gives x -1 and i
			// = 6 gives x 1.
			MenuButton(names[i], i, i < 5 ? 3 : i * 2 - 11, i < 5 ? 3 - i * 1.5f : -4);
		}
		MenuButton("Momonpedia", 12, 7, -4);
		GameObject stage = Panel("Stage Select");
		MenuButton("Stage Back", 7, -6, -3, stage);
		MenuButton("Prologue", 15, -6, 2, stage);
		for (int c = 2; c <= 8; c++) {
			// Chapters 2 to 8 get ids 16 to 22. The x is c % 4 * 3 - 4 and the y drops at c = 4
			// and c = 7, so chapter 3 lands at (5, 2), chapter 6 at (2, 0) and chapter 8 at (-4,
			// -2).
			MenuButton("Chapter " + c, 14 + c, c % 4 * 3 - 4, c < 4 ? 2 : c < 7 ? 0 : -2, stage);
		}
		GameObject mode = Panel("Mode Select");
		MenuButton("Mode Back", 8, -6, -3, mode);
		MenuButton("Versus AI", 13, -2, 0, mode);
		MenuButton("Versus Player", 14, 2, 0, mode);
		GameObject quit = Panel("Quit Menu");
		MenuButton("Quit No", 10, -2, 0, quit);
		MenuButton("Quit Yes", 11, 2, 0, quit);
		GameObject credit = Panel("Credit Menu");
		MenuButton("Credits Back", 9, -6, -3, credit);
		GameObject back = Obj("Credits Close", 0, 0, 1, credit);
		// The close area ends up at world z -1, behind Credits Back at -3. Where the two overlap,
		// Pick returns the button, and it returns the close area everywhere else.
		back.AddComponent<BoxCollider2D>().size = new Vector2(17, 10);
		back.AddComponent<invisiblebackscript>();
		Picture(Obj("scrolled", 0, 0, -1, credit), "credits").gameObject.AddComponent<scrollcreditscript>();
		Sound<sfxscript>("Click Sound");
		for (int i = 0; i < 2; i++) {
			Picture(Obj("Picture " + i, i * 10 - 5, 0, 1), "menu picture " + i).gameObject.AddComponent<rotationlawakscript>().id = i;
		}
	}

	static void Story() {
		Camera();
		Loading();
		GameObject story = Obj("story", -29, 2);
		story.AddComponent<TextMesh>();
		txtread reader = story.AddComponent<txtread>();
		reader.o3o = new TextAsset[12];
		for (int i = 0; i < 12; i++) {
			// All twelve texts, chapter0 to chapter11, are read from Assets/Naskah under the
			// program's base directory while the level is built. File.ReadAllText throws if one is
			// missing, and neither this builder nor Engine.Load catches the exception.
			string path = Path.Combine(AppContext.BaseDirectory, "Assets", "Naskah", "chapter" + i + ".txt");
			reader.o3o[i] = new TextAsset { name = "chapter" + i, text = File.ReadAllText(path) };
		}
		Obj("title", 0, 4).AddComponent<TextMesh>();
		string[] names = {"Fast", "Next"};
		for (int i = 0; i < 2; i++) {
			storybutton b = Button(names[i], 4 + i * 3, -4).AddComponent<storybutton>();
			b.id = i;
			b.notpush = new Sprite(names[i]);
			b.push = new Sprite(names[i] + " pushed");
		}
		Sound<soundscript>("Story Music");
	}

	static void Tutorial() {
		Camera();
		for (int i = 0; i < 9; i++) {
			// Page 0 starts at x 1 and pages 1 to 8 wait at x 20. Because z = -i puts each later
			// page in front, Pick returns the highest-numbered page wherever their 14 × 8 boxes
			// overlap.
			GameObject page = Obj("Tutorial " + i, i == 0 ? 1 : 20, 1, -i);
			Picture(page, "tutorial page " + i);
			page.AddComponent<BoxCollider2D>().size = new Vector2(14, 8);
			page.AddComponent<SwipeTut>().id = i;
		}
		Picture(Obj("penanda", 0, -4.5f, -9), "page marker 0").gameObject.AddComponent<penanda>().penandarr = Sprites("page marker", 9);
		tutorialbutton b = Button("Tutorial Button", 7, -4.5f, -9).AddComponent<tutorialbutton>();
		b.notpush = new Sprite("Tutorial Button");
		b.push = new Sprite("Tutorial Button pushed");
	}

	/// <summary>
	/// buttonID sorts the buttons into kinds and ID numbers them within a kind. The values used
	/// below are: 0 for the unit icons (IDs 1 to 15), 1 for the element tabs (0 to 4), 2 for the
	/// team slots (0 to 7), 4 for Back, 5 for both OK buttons and Start (all ID 0), and 6 for the
	/// player icons (0 and 1).
	/// </summary>
	static UnitSelect Select(string name, int buttonID, int id, float x, float y, float z = 0, GameObject parent = null) {
		UnitSelect u = Button(name, x, y, z, parent).AddComponent<UnitSelect>();
		u.buttonID = buttonID;
		u.ID = id;
		return u;
	}

	static void UnitSelection() {
		Camera();
		Loading();
		UnitSelectionManager m = Obj("UnitSelectionManager", 0, 0).AddComponent<UnitSelectionManager>();
		m.defaultsprite = new Sprite("empty node");
		m.readysprite = new Sprite("ready");
		m.cancelsprite = new Sprite("cancel");
		m.startsprite = new Sprite[] {new Sprite("start"), new Sprite("start gray")};
		m.nationsprite = Sprites("", nations);
		// unitNames[..15] takes indices 0 to 14, leaving out the last four names.
		m.unitsprite = Sprites("", unitNames[..15]);
		m.gembok = Sprites("padlock ", unitNames[..15]);
		Picture(Obj("ActiveParent", 20, 20, -1), "active").gameObject.AddComponent<UnitSelectionActive>();
		for (int i = 0; i < 5; i++) {
			// The tabs sit at x -7.5, -5.9, -4.3, -2.7 and -1.1. Tab 0 and pane 0 get the lower z
			// (-1 against 0, and 3 against 5), so the fire pane starts in front of the other
			// panes.
			Select("Element" + (i + 1), 1, i, i * 1.6f - 7.5f, 3.5f, i == 0 ? -1 : 0);
			GameObject pane = Obj("ElementPane" + (i + 1), -4, 0, i == 0 ? 3 : 5);
			Picture(pane, paneElements[i] + " pane");
			pane.AddComponent<BoxCollider2D>().size = new Vector2(7, 5);
			pane.AddComponent<TabScrollScript>();
			for (int k = 0; k < 3; k++) {
				// Slot k of pane i gets ID i * 3 + k + 1 but the sprite unitNames[i * 3 + k], so
				// IDs count from 1 while names count from 0. Slot 2 of pane 1, for example, has ID
				// 6 and shows "Undine".
				Select("Unit" + (i * 3 + k + 1), 0, i * 3 + k + 1, k * 2 - 2, 0, -0.5f, pane).GetComponent<SpriteRenderer>().sprite = new Sprite(unitNames[i * 3 + k]);
			}
		}
		for (int i = 0; i < 4; i++) {
			// Player slots take IDs 0 to 3 at y 2, and enemy slots take IDs 4 to 7 at y -1. Both
			// rows sit at x 1.5, 2.8, 4.1 and 5.4.
			Select("PlayahUnit" + (i + 1), 2, i, i * 1.3f + 1.5f, 2).GetComponent<SpriteRenderer>().sprite = m.defaultsprite;
			Select("EnemehUnit" + (i + 1), 2, i + 4, i * 1.3f + 1.5f, -1).GetComponent<SpriteRenderer>().sprite = m.defaultsprite;
		}
		Select("Playah OK Button", 5, 0, 7.3f, 2);
		Select("Enemeh OK Button", 5, 0, 7.3f, -1);
		Select("Start Button", 5, 0, 5, -3.5f);
		Select("PlayerIcon1", 6, 0, 3, 3.5f);
		Select("PlayerIcon2", 6, 1, 3, 0.5f);
		Select("Back", 4, 0, -7.5f, -4.3f);
	}

	static void InGameButton(string name, int id, float x, float y, GameObject parent) {
		ButtonInGame b = Button(name, x, y, -0.5f, parent).AddComponent<ButtonInGame>();
		b.ButtonID = id;
		b.gambar = new Sprite[] {new Sprite(name), new Sprite(name + " pushed")};
	}

	/// <summary>
	/// Both flags give their buttons ids 4 and 5, so "Won Main Menu" and "Lost Main Menu" share id
	/// 4, and the two restart buttons share id 5.
	/// </summary>
	static GameObject Flag(string panelName, string flagName, string[] buttons) {
		GameObject panel = Obj(panelName, 0, 10, -6);
		Picture(panel, panelName);
		panel.AddComponent<lerpbaru>();
		Picture(Obj(flagName, 0, 1, -0.2f, panel), null);
		for (int i = 0; i < 2; i++) {
			InGameButton(buttons[i], i + 4, i * 4 - 2, -2, panel);
		}
		return panel;
	}

	static void Battle() {
		GameObject cam = Camera();
		BattleManagerScript bm = Obj("BattleManager", 0, -50).AddComponent<BattleManagerScript>();
		// Icons 0 to 3 follow the nation order Kapis, Elvlich, Algojo, Virt, and icons 4 to 7 are
		// the same nations' "right" icons. The flags follow the same order, with the "lost" flags
		// at 4 to 7.
		bm.gambarnegara = Sprites("icon ", new[] {"Kapis", "Elvlich", "Algojo", "Virt", "Kapis right", "Elvlich right", "Algojo right", "Virt right"});
		bm.benderao3o = Sprites("flag ", new[] {"Kapis", "Elvlich", "Algojo", "Virt", "Kapis lost", "Elvlich lost", "Algojo lost", "Virt lost"});
		bm.skillcutin = Sprites("cut-in ", unitNames[15..]);
		bm.gbrelemen = Sprites("element ", elements);
		bm.bgField = Sprites("field", 4);
		bm.effects = new ParticleSystem[7];
		for (int i = 0; i < 7; i++) {
			bm.effects[i] = Obj("Effect" + i, i * 2 - 200, -60).AddComponent<ParticleSystem>();
		}
		RuntimeAnimatorController unitClips = new RuntimeAnimatorController("unit");
		// All 38 units share this one controller. With the stub Animator, setting isAttack to true
		// sends "Bochi" to the unit 0.5 s later, and setting state to 3 sends "Bochid". This
		// happens only while the Animator is enabled, and each unit's Animator starts disabled
		// below.
		unitClips.events.Add(new AnimationEvent {parameter = "isAttack", value = 1, clipLength = 0.5f, message = "Bochi"});
		unitClips.events.Add(new AnimationEvent {parameter = "state", value = 3, clipLength = 0.5f, message = "Bochid"});
		RuntimeAnimatorController[] marks = {new RuntimeAnimatorController("regen"), new RuntimeAnimatorController("bleed")};
		// There are two units of each kind: k 0 to 18 use the plain sprites, and k 19 to 37 use
		// the same classes with " right" sprites. They wait in a row from x -200 to -126, two
		// units apart, so their 1 × 1 boxes do not overlap.
		for (int k = 0; k < 38; k++) {
			GameObject u = Obj("Bochi" + k, k * 2 - 200, -50);
			u.AddComponent(unitClasses[k % 19]);
			u.AddComponent<AnimScript>();
			u.AddComponent<TouchScript>();
			u.AddComponent<HoverScript>();
			Animator anim = u.AddComponent<Animator>();
			anim.enabled = false;
			anim.runtimeAnimatorController = unitClips;
			u.AddComponent<BoxCollider2D>();
			Picture(u, unitNames[k % 19] + (k < 19 ? "" : " right"));
			Picture(Obj("HP Bar", 0, 0.6f, -0.1f, u), "hp bar", false);
			GameObject number = Obj("HP Number", 0, -0.6f, -0.1f, u);
			number.AddComponent<TextMesh>();
			number.AddComponent<MeshRenderer>().enabled = false;
			GameObject mark = Obj("Regen Bleed", 0.4f, 0.4f, -0.1f, u);
			RegenBleedScript regenBleed = mark.AddComponent<RegenBleedScript>();
			regenBleed.pic = new Sprite[] {new Sprite("regen"), new Sprite("bleed")};
			regenBleed.an = marks;
			Picture(mark, null);
			mark.AddComponent<Animator>();
			Picture(Obj("Regen Bleed Glow", 0, 0, 0, mark), null);
			Obj("Aura", 0, 0, 0.1f, u).AddComponent<ParticleSystem>();
		}
		GameObject bg = Obj("Background", 0, 0, 10);
		Picture(bg, "field");
		// At z 10 the background is behind every other box, so Pick returns it only where no other
		// box lies.
		bg.AddComponent<BoxCollider2D>().size = new Vector2(80, 10);
		bg.AddComponent<CameraSwipeScript>();
		for (int i = 0; i < 2; i++) {
			Picture(Obj("Building" + (i + 1), i == 0 ? -1 : 28.2f, 0, 5), "building " + (i + 1)).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 7.5f);
		}
		for (int i = 0; i < 8; i++) {
			// These are children of the camera, so they move with it. Skills 1 to 4 sit at x -7.7,
			// -6.6, -5.5 and -4.4, and skills 5 to 8 at 3.7, 4.8, 5.9 and 7.0.
			float x = i < 4 ? i * 1.1f - 7.7f : i * 1.1f - 0.7f;
			TouchSkill s = Button("Skill" + (i + 1), x, -4.4f, 9, cam).AddComponent<TouchSkill>();
			s.numskill = i;
			s.elementsprite = Sprites("skill ", elements[..5]);
			Picture(Obj("Skillpivotshade" + (i + 1), x, -4.4f, 8.9f, cam), "cooldown").transform.localScale = new Vector3(0, 1, 1);
		}
		for (int i = 1; i <= 2; i++) {
			float x = i == 1 ? -5 : 5;
			Picture(Obj("HPBar" + i, x, 4.5f, 9, cam), "hp bar").gameObject.AddComponent<PlayerHPBar>().ID = i;
			Picture(Obj("HPBarEmpty" + i, x, 4.5f, 8.9f, cam), "hp bar empty").transform.localScale = new Vector3(0, 1, 1);
			Obj("HPnum" + i, x, 4, 8.9f, cam).AddComponent<TextMesh>();
			Picture(Obj("Player" + i, x + (i == 1 ? -2.5f : 2.5f), 4.5f, 9, cam), null);
		}
		Obj("TurnText", 0, 4.5f, 9, cam).AddComponent<TextMesh>().text = "Turn 1";
		Picture(Obj("Elsword", 20, 0, 5, cam), null);
		Picture(Obj("active", 0, -7, -0.5f), "active");
		Picture(Obj("petir", 0, -10, -2), "lightning");
		Sound<sfxscript>("bell");
		Sound<sfxscript>("pukulgan");
		Sound<soundscript>("soundbattle");
		Sound<soundscript>("winsong", false);
		Sound<soundscript>("losesong", false);
		// Resume and Quit take ids 2 and 3, and the confirm box takes 6 and 7. Together with Skip
		// at 0, Pause at 1 and the flags at 4 and 5, this covers in-game ids 0 to 7.
		GameObject pause = Obj("IkanPause", 0, 10, -6);
		Picture(pause, "pause");
		pause.AddComponent<lerpbaru>();
		InGameButton("Resume", 2, -2, 0, pause);
		InGameButton("Quit", 3, 2, 0, pause);
		GameObject confirm = Obj("AnakPause", 0, -2, 2, pause);
		Picture(confirm, "quit confirm");
		InGameButton("Quit No", 6, -1, 0, confirm);
		InGameButton("Quit Yes", 7, 1, 0, confirm);
		Flag("Menang", "negaramenang", new[] {"Won Main Menu", "Won Restart"});
		Flag("Kalah", "negarakalah", new[] {"Lost Main Menu", "Lost Restart"});
		InGameButton("Skip", 0, 7.5f, 4.5f, cam);
		InGameButton("Pause", 1, 7.5f, -4.4f, cam);
		Button("Camera Left", -1.5f, -4.4f, 9, cam).AddComponent<CameraScript>().add = -1;
		Button("Camera Right", 1.5f, -4.4f, 9, cam).AddComponent<CameraScript>().add = 1;
		Obj("Smokekiri", -3, 0, 4).AddComponent<Animator>().enabled = false;
		Obj("Smokekanan", 30, 0, 4).AddComponent<Animator>().enabled = false;
		GameObject hover = Obj("hoverstat", 0, -20, -5);
		Picture(hover, "hover stat", false);
		for (int i = 0; i < 3; i++) {
			GameObject text = Obj("Stat" + i, 0, 0.4f * i - 0.4f, -0.1f, hover);
			text.AddComponent<TextMesh>();
			text.AddComponent<MeshRenderer>().enabled = false;
		}
		for (int i = 0; i < 2; i++) {
			Picture(Obj("Element" + i, i * 0.8f - 0.4f, 0.8f, -0.1f, hover), null, false);
		}
	}

	static void Momonpedia() {
		Camera();
		Momonpediamanager m = Obj("Momonpedia Manager", 0, 0).AddComponent<Momonpediamanager>();
		m.MidNameSprite = Sprites("name ", unitNames);
		m.MidCeritaSprite = Sprites("story of ", unitNames);
		m.MidBGSprite = Sprites("background ", paneElements);
		m.InfoELSprite = Sprites("element info ", unitNames);
		// Dropping the first of nine sprites makes Unlock[0] "unlocked by chapter 1" and Unlock[7]
		// "unlocked by chapter 8".
		m.Unlock = Sprites("unlocked by chapter", 9)[1..];
		GameObject list = Obj("List Unit", -6, 0, 1);
		Picture(list, "unit list");
		list.AddComponent<BoxCollider2D>().size = new Vector2(3, 24);
		list.AddComponent<Momonpediascroll>();
		for (int i = 1; i <= 19; i++) {
			// IDs count from 1, so entry i shows unitNames[i - 1], and ID 1 is Kitsune. The
			// entries step down from y 4 to y -14.
			MomonpediaClick entry = Button(unitNames[i - 1], 0, 5 - i, -0.5f, list).AddComponent<MomonpediaClick>();
			entry.buttonID = 1;
			entry.ID = i;
		}
		Button("Back", -7.5f, -4.3f, -1).AddComponent<MomonpediaClick>().buttonID = 0;
		foreach (string name in new[] {"MidName", "MidCerita", "MidBG", "InfoElement", "Lock"}) {
			Picture(Obj(name, 3, 0, name == "MidBG" ? 2 : 0), null);
		}
		for (int i = 0; i < 19; i++) {
			// All nineteen pictures share the point (3, 1, 1), and none has a collider.
			Picture(Obj("Bochi" + i, 3, 1, 1), unitNames[i]);
		}
	}
}
