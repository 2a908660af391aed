/*
 * Plays whole battles through the Game harness and checks the battle manager's fields, the scene
 * objects' components and the engine's error count. Each test starts a fresh Game, most of them
 * reaching the first side's turn through Battles.Start. It then feeds player commands with Do and
 * polls with Until, which waits half a second per check until a condition holds. Units reach the
 * lanes in two ways: swaps dragged on the 5x5 boards at the points Battles.At computes, or copies
 * placed straight into the manager's unit list with Battles.March.
 */
using UnityEngine;
using Xunit;

public class BattleTests {
	/// <summary>
	/// Looked up by name at each use, so it refers to the BattleManager of whichever scene is
	/// current.
	/// </summary>
	static BattleManagerScript Bm {
		get { return Battles.Manager; }
	}

	/// <summary>
	/// True when the unit list holds a unit of the given side; null entries are skipped before
	/// GetComponent is called on them.
	/// </summary>
	static bool Marching(int side) {
		return Bm.GetUnitList().Exists(t => t != null && t.GetComponent<UnitScript>().GetPlayer() == side);
	}

	[Fact]
	public void VersusAIBattleIsPlayedToAFallenBuilding() {
		Game game = new Game();
		game.Start();
		for (int side = 0; side < 2; side++) {
			// The opening boards must hold no line of three and no cell holding -1, so the first
			// line can only come from the swap made below.
			Assert.False(Battles.HasLine(Battles.Board(side)));
			Assert.DoesNotContain(-1, System.Linq.Enumerable.Cast<int>(Battles.Board(side)));
		}
		// At(0, 0, 0) gives "-8.4,3", the point of row 0, column 0 on side 0, so the pick at
		// (-8.4, 3) finds the unit whose stats the hover panel must show.
		game.Do("hover " + Battles.At(0, 0, 0));
		UnitScript hovered = Engine.Pick(new Vector3(-8.4f, 3, 0)).GetComponent<UnitScript>();
		Assert.True(Game.Get<SpriteRenderer>("hoverstat").enabled);
		// Ids count from 1 while unitNames is indexed from 0, hence the - 1.
		Assert.Equal(Levels.unitNames[hovered.GetId() - 1], Game.Get<TextMesh>("Stat1").text);
		Assert.Equal("HP:\n" + hovered.GetHP() + "/" + hovered.GetmaxHP(), Game.Get<TextMesh>("Stat2").text);
		Assert.Equal("ATK:\n" + hovered.GetATK(), Game.Get<TextMesh>("Stat0").text);
		// Holding the right camera button for 0.2 s moves the camera past x = 1; the button is
		// released only after the check.
		game.Do("unhover", "press Camera Right", "wait 0.2");
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 1);
		game.Do("release");
		game.Do("press 10,0", "drag 200 0", "release");
		Assert.Equal(-1.2f, GameObject.Find("Main Camera").transform.position.x, 2);
		game.Do("click Pause", "wait 1");
		Assert.True(Bm.isPause);
		Assert.False(Bm.isTouch);
		Assert.InRange(GameObject.Find("IkanPause").transform.position.y, -0.5f, 0.5f);
		game.Do("click Resume", "wait 1");
		Assert.True(Bm.isTouch);
		(int row, int col, int dir) = Battles.Swap(0);
		game.Do("press " + Battles.At(0, row, col), dir == 0 ? "drag 0 -50" : "drag 50 0", "release");
		// isTouch turns false right after a valid swap, before any unit marches.
		Assert.False(Bm.isTouch);
		game.Until(() => Marching(0));
		game.Until(() => Marching(1));
		// Skip is clicked only while the board takes input, and this repeats until one building
		// has fallen.
		game.Until(() => {
			if (Bm.isTouch) {
				game.Do("click Skip");
			}
			return Bm.gameover;
		});
		// lost is the 1-based side number used in the HPnum and HPBarEmpty names, while hpBuilding
		// is indexed from 0, so hpBuilding[0] == 0 gives lost = 1.
		int lost = Bm.hpBuilding[0] == 0 ? 1 : 2;
		Assert.Equal("0", Game.Get<TextMesh>("HPnum" + lost).text);
		// The empty-bar overlay reaches full width, scale 1, when its building has no HP left.
		Assert.Equal(1, GameObject.Find("HPBarEmpty" + lost).transform.localScale.x);
		game.Do("wait 3");
		string panel = lost == 1 ? "Kalah" : "Menang";
		Assert.InRange(GameObject.Find(panel).transform.position.y, -0.5f, 0.5f);
		Assert.Equal(lost == 1 ? "flag Kapis lost" : "flag Kapis", Game.Sprite(lost == 1 ? "negarakalah" : "negaramenang"));
		Assert.True(Game.Get<AudioSource>(lost == 1 ? "losesong" : "winsong").enabled);
		Assert.False(Game.Get<AudioSource>("soundbattle").enabled);
		// After the restart and 0.1 s, the fallen building is back at 1000.
		game.Do("click " + (lost == 1 ? "Lost Restart" : "Won Restart"), "wait 0.1");
		Assert.Equal(1000, Bm.hpBuilding[lost - 1]);
		game.Until(() => Bm.isTouch);
		game.Do("click Pause", "wait 1", "click Quit", "click Quit Yes");
		Assert.Equal("main menu", game.Level);
		Assert.Equal(0, Engine.errors);
	}

	/// <summary>
	/// Four lanes each get a side-0 unit and a side-1 unit 0.6 apart, so the pairs clash at once;
	/// the HP values read after 1.5 s and after 3 s pin down the damage each clash deals.
	/// </summary>
	[Fact]
	public void ClashesFollowTheElementTableAndThePassives() {
		Game game = new Game();
		game.Start();
		UnitScript golem = Battles.March(9, 0, 0, 10), thunderbird = Battles.March(31, 1, 0, 10.6f);
		UnitScript gnome = Battles.March(11, 0, 2, 14), enemyGolem = Battles.March(28, 1, 2, 14.6f);
		UnitScript gnome2 = Battles.March(11, 0, 4, 18), faerie = Battles.March(27, 1, 4, 18.6f);
		UnitScript kitsune = Battles.March(0, 0, 1, 22), assasino = Battles.March(25, 1, 1, 22.6f);
		game.Do("wait 1.5");
		Assert.Equal(7, kitsune.GetId());
		Assert.Equal(0, assasino.GetHP());
		// A new side-1 unit enters the same lane at the same x, so the survivor of the first clash
		// meets a second opponent.
		UnitScript golem2 = Battles.March(28, 1, 1, 22.6f);
		game.Do("wait 1.5");
		Assert.Equal(0, kitsune.GetHP());
		Assert.Equal(125, golem2.GetHP());
		Assert.Equal(426, golem.GetHP());
		Assert.Equal(0, thunderbird.GetHP());
		Assert.Equal(0, gnome.GetHP());
		Assert.Equal(175, enemyGolem.GetHP());
		Assert.Equal(0, gnome2.GetHP());
		Assert.Equal(126, faerie.GetHP());
		// The unit's child TextMesh must show the same HP that GetHP returns.
		Assert.Equal("126", faerie.GetComponentInChildren<TextMesh>().text);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void GenerateUnitTurnsTheLargerShapesIntoSpecialUnits() {
		(int, int)[][] shapes = {
			new[] {(2, 0), (2, 1), (2, 2), (2, 3), (2, 4)},
			new[] {(0, 0), (0, 1), (0, 2), (1, 1), (2, 1)},
			new[] {(0, 0), (0, 1), (0, 2), (1, 0), (2, 0)},
			new[] {(1, 0), (1, 1), (1, 2), (0, 0), (0, 2)},
		};
		// made[s] and at[s] are the id and the cell expected for shapes[s]: the row of five gives
		// 18 at its centre (2, 2), the T gives 17 at (0, 1), the corner gives 19 at (0, 0) and the
		// U gives 16 at (1, 1).
		int[] made = {18, 17, 19, 16};
		(int, int)[] at = {(2, 2), (0, 1), (0, 0), (1, 1)};
		for (int s = 0; s < shapes.Length; s++) {
			// A fresh Game for each shape, since writing into unitArr changes that run's board.
			Game game = new Game();
			game.Start();
			foreach ((int r, int c) in shapes[s]) {
				// Writing 7 straight into side 0's board array plants the shape without any swap.
				Bm.unitArr[0, r, c] = 7;
			}
			game.Do("click Skip");
			UnitScript special = Bm.GetUnitList().Find(t => t.GetComponent<UnitScript>().GetId() > 15).GetComponent<UnitScript>();
			Assert.Equal(made[s], special.GetId());
			Assert.Equal(at[s], (special.GetIx(), special.GetIy()));
			Assert.Equal(0, Engine.errors);
		}
	}

	[Fact]
	public void AUnitThatReachesTheEnemyBuildingDamagesItAndTheLastHitWins() {
		Game game = new Game();
		game.Start();
		// Both units are moved only after a 0.1 s wait, then set at x = 26.5 beside the enemy
		// building before Skip starts the turn.
		UnitScript sleipnir = Battles.March(17, 0, 0, -1), reaper = Battles.March(18, 0, 1, -1);
		game.Do("wait 0.1");
		sleipnir.transform.position = new Vector3(26.5f, 3, -1);
		reaper.transform.position = new Vector3(26.5f, 1.5f, -1);
		game.Do("click Skip");
		// The first unit compares equal to null once it has struck the building.
		game.Until(() => sleipnir == null);
		Assert.Equal(875, Bm.hpBuilding[1]);
		Assert.Equal("875", Game.Get<TextMesh>("HPnum2").text);
		// 875 of 1000 left gives an empty-bar scale of (1000 - 875) / 1000 = 0.125.
		Assert.Equal(0.125f, GameObject.Find("HPBarEmpty2").transform.localScale.x, 3);
		game.Until(() => Bm.gameover);
		Assert.Equal(0, Bm.hpBuilding[1]);
		game.Do("wait 3");
		Assert.InRange(GameObject.Find("Menang").transform.position.y, -0.5f, 0.5f);
		Assert.Equal("flag Kapis", Game.Sprite("negaramenang"));
		Assert.True(Game.Get<AudioSource>("winsong").enabled);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void ASkillStrengthensItsElementForOneTurnThenCoolsDown() {
		Game game = new Game();
		game.Start();
		UnitScript kitsune = Battles.March(0, 0, 0, 5);
		// Two clicks select and deselect the skill, leaving skill[0] at 0; a third click selects
		// it again and grays the button.
		game.Do("click Skill1", "click Skill1");
		Assert.Equal(0, Bm.skill[0]);
		game.Do("click Skill1");
		Assert.Equal(1, Bm.skill[0]);
		Assert.Equal(Color.gray, Game.Get<SpriteRenderer>("Skill1").material.color);
		game.Do("click Skip");
		// The unit reads 125 ATK while the skill's turn is played and 75 once turn 1 has begun.
		Assert.Equal(125, kitsune.GetATK());
		game.Until(() => Bm.GetTurn() == 1);
		Assert.Equal(75, kitsune.GetATK());
		Assert.Equal(3, Game.Get<TouchSkill>("Skill1").GetCooldown());
		Assert.Equal(0.75f, GameObject.Find("Skillpivotshade1").transform.localScale.x);
		game.Until(() => Bm.GetTurn() == 2 && Bm.isTouch);
		// At turn 2 the skill is still cooling down, so the click leaves skill[0] at 0.
		game.Do("click Skill1");
		Assert.Equal(0, Bm.skill[0]);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void TheOtherSideIsPlayedByTheAIOrByASecondPerson() {
		Game game = new Game();
		game.Start();
		int[,] before = Battles.Board(1);
		game.Do("click Skip");
		// GetTurn counts from 0, so turn 2 is shown as "Turn 3".
		game.Until(() => Bm.GetTurn() == 2 && Bm.isTouch);
		Assert.True(Marching(1));
		// The AI has swapped on its own board, so side 1's board differs from the copy taken
		// before Skip.
		Assert.NotEqual(before, Battles.Board(1));
		Assert.Equal("Turn 3", Game.Get<TextMesh>("TurnText").text);
		// Each lane's frontmost enemy is wind, thunder behind it: against wind the AI weighs its soil lines up and its fire lines down.
		Game front = new Game();
		front.Start();
		front.Do("click Skip");
		front.Until(() => Bm.GetTurn() == 1);
		for (int lane = 0; lane < 5; lane++) {
			Battles.March(6, 0, lane, 20);
			Battles.March(12, 0, lane, 3);
		}
		front.Until(() => Marching(1));
		// Each side-1 unit the AI sends must have element 3.
		Assert.All(Bm.GetUnitList().FindAll(t => t.GetComponent<UnitScript>().GetPlayer() == 1), t => Assert.Equal(3, t.GetComponent<UnitScript>().GetElement()));
		Game versus = new Game();
		// In Versus Player mode nothing of side 1 marches three seconds into its turn; only a swap
		// dragged on side 1's board, at At's x offset of 37.5, sends its units.
		versus.Start("Versus Player");
		versus.Do("click Skip");
		versus.Until(() => Bm.GetTurn() == 1 && Bm.isTouch);
		versus.Do("wait 3");
		Assert.False(Marching(1));
		(int row, int col, int dir) = Battles.Swap(1);
		versus.Do("press " + Battles.At(1, row, col), dir == 0 ? "drag 0 -50" : "drag 50 0", "release");
		Assert.False(Bm.isTouch);
		versus.Until(() => Marching(1));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void WinningChapterEightRaisesTheStoryAndTellsItsEnding() {
		Game game = Game.Saved("maxStory=7", "firstplay=0");
		game.ToMainMenu();
		// Saved maxStory 7 opens Chapter 8; Next leads from its story to unit selection, where
		// four units are picked.
		game.Do("click Story", "wait 0.1", "click Chapter 8", "wait 2.1", "click Next", "wait 2.1");
		game.Do("click Unit1", "click Unit2", "click Unit5", "click Unit6", "click Start Button", "wait 2.1");
		Assert.Equal("battle", game.Level);
		// Chapter 8's enemy building starts at 1500 HP, not the 1000 of the versus battles.
		Assert.Equal(1500, Bm.maxhpbuilding[1]);
		game.Until(() => Bm.isTouch);
		// The unit is placed beside the enemy building at x = 26.5, as in the building test.
		UnitScript reaper = Battles.March(18, 0, 0, -1);
		game.Do("wait 0.1");
		reaper.transform.position = new Vector3(26.5f, 3, -1);
		game.Do("click Skip");
		game.Until(() => game.Level == "story");
		// The win raises maxStory from the saved 7 to 8 before the ending is told.
		Assert.Equal(8, MainMenuButtonScript.maxStory);
		game.Do("wait 0.1");
		Assert.Equal("Ending (chapter 8 won)", Game.Get<TextMesh>("title").text);
		game.Do("click Next");
		Assert.Equal("main menu", game.Level);
		Assert.Equal(0, Engine.errors);
	}
}
