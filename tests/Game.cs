using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the player, as a new process would start it: the scripts' static fields at their
// initial values, a PlayerPrefs file of its own (or the one of an earlier run) and a fixed random seed.
public class Game {
	public readonly string prefs;
	readonly StringWriter output = new StringWriter();
	readonly Player player;
	/// <summary>
	/// Values of every writable static field of the game's scripts, taken once after their
	/// initializers ran, so each new run can start from them.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	static Game() {
		foreach (Type t in typeof(UnitScript).Assembly.GetTypes()) {
			// Forces each type's static initializers to run before its fields are read, so the
			// recorded values are those a new process would start with.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				// Constants have no storage to restore and init-only fields are kept out, so the
				// restore in the constructor never writes them.
				if (!f.IsLiteral && !f.IsInitOnly) {
					initial[f] = f.GetValue(null);
				}
			}
		}
	}

	public Game(string prefs = null, int seed = 1) {
		foreach (KeyValuePair<FieldInfo, object> f in initial) {
			// Arrays go back as copies, so writes into an array during one run never reach the
			// snapshot that later runs restore from.
			f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
		}
		if (prefs == null) {
			// The temporary file is created and then deleted, which leaves a unique path with no
			// file behind it: the run starts as a first play with no saved settings.
			prefs = Path.GetTempFileName();
			File.Delete(prefs);
		}
		this.prefs = prefs;
		// This is set before the player is created, so the run uses this file from its first read.
		Environment.SetEnvironmentVariable("SAMSENG_PREFS", prefs);
		// A fixed seed makes random choices repeat between runs with the same seed.
		UnityEngine.Random.seed = seed;
		UnityEngine.Debug.quiet = true;
		Levels.Register();
		player = new Player(output);
		player.Start();
	}

	// A run that finds these lines in its PlayerPrefs file, as an earlier run would have saved them.
	public static Game Saved(params string[] prefs) {
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, prefs);
		return new Game(path);
	}

	public void Do(params string[] lines) {
		foreach (string line in lines) {
			player.Do(line);
		}
	}

	public string Output {
		get { return output.ToString(); }
	}

	/// <summary>
	/// This is the scene from the last "level: " line of the output, or null if none was printed
	/// yet. For example, "level: battle\r" gives "battle", after the 7-character prefix is dropped
	/// and the rest is trimmed.
	/// </summary>
	public string Level {
		get {
			string[] lines = Output.Split('\n');
			for (int i = lines.Length - 1; i >= 0; i--) {
				if (lines[i].StartsWith("level: ")) {
					return lines[i].Substring(7).Trim();
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The object must be found by that name; if it is not, the call fails with an exception
	/// instead of returning null.
	/// </summary>
	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// This is null when the renderer shows no sprite, and tests assert on that.
	/// </summary>
	public static string Sprite(string name) {
		Sprite s = Get<SpriteRenderer>(name).sprite;
		return s == null ? null : s.name;
	}

	// From the splash to the main menu, as a person taps through.
	public void ToMainMenu() {
		// The splash gives way to the title by 1.3 s. The main menu comes between 1 and 2.1 s
		// after the tap.
		Do("wait 1.3", "click Title", "wait 2.1");
		Assert.Equal("main menu", Level);
	}
}

public static class Battles {
	public static BattleManagerScript Manager {
		get { return Game.Get<BattleManagerScript>("BattleManager"); }
	}

	// From the main menu through unit selection (Kitsune, Will o Wisp, Ifrit, Golem against Sphinx, Gnome,
	// Kitsune, Will o Wisp) to the first side's turn.
	public static void Start(this Game game, string mode = "Versus AI") {
		game.ToMainMenu();
		game.Do("click Versus", "wait 0.1", "click " + mode, "wait 2.1");
		game.Do("click Unit1", "click Unit2", "click Unit3", "click Unit10", "click Unit11", "click Unit12", "click Unit1", "click Unit2", "click Start Button", "wait 2.1");
		Assert.Equal("battle", game.Level);
		// This polls until the manager takes touches, which marks the first side's turn.
		game.Until(() => Manager.isTouch);
	}

	/// <summary>
	/// The condition is checked before each half-second step, so nothing waits if it already holds.
	/// The call fails after the given seconds of game time, which is 1200 steps by default.
	/// </summary>
	public static void Until(this Game game, Func<bool> done, float seconds = 600) {
		for (float t = 0; !done(); t += 0.5f) {
			Assert.True(t < seconds, "still waiting after " + seconds + " s");
			game.Do("wait 0.5");
		}
	}

	// A unit of the side's board that makes a line when swapped with its neighbour below (0) or right (1).
	public static (int row, int col, int dir) Swap(int side) {
		for (int r = 0; r < 5; r++) {
			for (int c = 0; c < 5; c++) {
				for (int dir = 0; dir < 2; dir++) {
					int r2 = r + 1 - dir, c2 = c + dir;
					if (r2 > 4 || c2 > 4) {
						continue;
					}
					// A fresh copy for each try undoes the previous trial swap.
					int[,] b = Board(side);
					(b[r, c], b[r2, c2]) = (b[r2, c2], b[r, c]);
					if (HasLine(b)) {
						return (r, c, dir);
					}
				}
			}
		}
		return (-1, -1, -1);
	}

	/// <summary>
	/// This checks for three equal ids in a row or column of a 5×5 board. Starts 0–2 cover every
	/// run of three. For example, row 2 as 4,4,4,1,2 matches at i=2, j=0.
	/// </summary>
	public static bool HasLine(int[,] b) {
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 3; j++) {
				if (b[i, j] == b[i, j + 1] && b[i, j] == b[i, j + 2] || b[j, i] == b[j + 1, i] && b[j, i] == b[j + 2, i]) {
					return true;
				}
			}
		}
		return false;
	}

	public static int[,] Board(int side) {
		int[,] b = new int[5, 5];
		for (int i = 0; i < 25; i++) {
			// For example, i = 7 goes to row 1, column 2.
			b[i / 5, i % 5] = Manager.unitArr[side, i / 5, i % 5];
		}
		return b;
	}

	public static string At(int side, int row, int col) {
		// Columns are 1.5 apart. Side 0 starts at x −8.4 and side 1 at about 29.9. Row 0 lies at y
		// 3 and row 4 at −3, so side 1, row 2, column 2 is about (32.9, 0). The invariant culture
		// keeps '.' as the decimal mark.
		float x = side == 0 ? col * 1.5f - 8.4f : col * 1.5f - 7.6f + 37.5f;
		return x.ToString(CultureInfo.InvariantCulture) + "," + (3 - row * 1.5f).ToString(CultureInfo.InvariantCulture);
	}

	// A copy of unit template k that marches with the side's units along the row.
	public static UnitScript March(int k, int side, int row, float x) {
		GameObject unit = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("Bochi" + k));
		// The y value uses the same row formula as At. z −1 places the copy in front of the board.
		unit.transform.position = new Vector3(x, 3 - row * 1.5f, -1);
		unit.GetComponent<Animator>().enabled = true;
		UnitScript us = unit.GetComponent<UnitScript>();
		us.SetPlayer(side);
		us.SetIx(row);
		// Listing the copy with the manager makes the battle handle it with the side's other
		// units.
		Manager.GetUnitList().Add(unit.transform);
		return us;
	}
}
