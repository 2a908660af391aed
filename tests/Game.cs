using System;
using System.Collections.Generic;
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
	static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

	static Game() {
		foreach (Type t in typeof(UnitScript).Assembly.GetTypes()) {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!f.IsLiteral && !f.IsInitOnly) {
					initial[f] = f.GetValue(null);
				}
			}
		}
	}

	public Game(string prefs = null, int seed = 1) {
		foreach (KeyValuePair<FieldInfo, object> f in initial) {
			f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
		}
		if (prefs == null) {
			prefs = Path.GetTempFileName();
			File.Delete(prefs);
		}
		this.prefs = prefs;
		Environment.SetEnvironmentVariable("SAMSENG_PREFS", prefs);
		UnityEngine.Random.seed = seed;
		UnityEngine.Debug.quiet = true;
		Levels.Register();
		player = new Player(output);
		player.Start();
	}

	public void Do(params string[] lines) {
		foreach (string line in lines) {
			player.Do(line);
		}
	}

	public string Output {
		get { return output.ToString(); }
	}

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

	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Sprite(string name) {
		Sprite s = Get<SpriteRenderer>(name).sprite;
		return s == null ? null : s.name;
	}

	// From the splash to the main menu, as a person taps through.
	public void ToMainMenu() {
		Do("wait 1.3", "click Title", "wait 2.1");
		Assert.Equal("main menu", Level);
	}
}
