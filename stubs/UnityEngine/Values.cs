// Stands in for the Unity engine: vectors, colours and the static services (Time, Input, Screen,
// Application, PlayerPrefs, Random, Debug) with Unity 4's behaviour, fed by the player.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	/// <summary>
	/// Imitates Unity's value types and static services with fixed values or values set by the
	/// player.
	/// </summary>
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color gray {
			get { return new Color(0.5f, 0.5f, 0.5f, 1); }
		}

		public static Color black {
			get { return new Color(0, 0, 0, 1); }
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// Gives a fixed step each frame, equal to fixedDeltaTime, unlike Unity, where deltaTime
		/// follows real frame time.
		/// </summary>
		public static float deltaTime {
			get { return Engine.Step; }
		}

		public static float fixedDeltaTime {
			get { return Engine.Step; }
		}

		public static int frameCount {
			get { return Engine.frame; }
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480, unlike Unity, which reports the actual window size.
		/// </summary>
		public static int width {
			get { return 800; }
		}

		public static int height {
			get { return 480; }
		}
	}

	public static class Input {
		// In pixels from the bottom left of the screen; the player moves it.
		public static Vector3 mousePosition;
		internal static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	// Kept in a file of "key=value" lines: $SAMSENG_PREFS, else playerprefs.txt in the working directory.
	public static class PlayerPrefs {
		static string Path {
			get { return Environment.GetEnvironmentVariable("SAMSENG_PREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Load() {
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(Path)) {
				foreach (string line in File.ReadAllLines(Path)) {
					string[] kv = line.Split('=');
					prefs[kv[0]] = int.Parse(kv[1]);
				}
			}
			return prefs;
		}

		public static bool HasKey(string key) {
			return Load().ContainsKey(key);
		}

		public static int GetInt(string key) {
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in prefs) {
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(Path, lines);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Debug {
		public static bool quiet;

		public static void Log(object message) {
			if (!quiet) {
				Console.Error.WriteLine(message);
			}
		}
	}
}
