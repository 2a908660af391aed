// Does the Unity host's part from typed commands: moves the pointer, presses, drags, keys, lets time run, and
// prints what the screen would show. One frame is 0.02 s of game time.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class Player {
	TextWriter output;

	public Player(TextWriter output) {
		this.output = output;
		// onLevel is static on Engine, so level loads are reported to the last Player constructed.
		Engine.onLevel = level => output.WriteLine("level: " + level);
	}

	/// <summary>
	/// Load builds the level and runs Awake at once; Start waits for the first Frame.
	/// </summary>
	public void Start() {
		Engine.Reset();
		Engine.Load("splash");
	}

	public void Run(TextReader input) {
		Start();
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) {
			Do(line);
		}
	}

	public void Do(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "click":
			if (Press(rest)) {
				// The press frame delivers OnMouseDown. The release frame then sends
				// OnMouseUpAsButton if the pointer is still inside the pressed box, followed by
				// OnMouseUp. A named target puts the pointer at the box's own centre, so a click
				// costs two frames (0.04 s).
				Engine.Frame();
				Engine.Release();
				Engine.Frame();
			}
			break;
		case "press":
			if (Press(rest)) {
				Engine.Frame();
			}
			break;
		case "drag":
			string[] d = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Each of the five frames moves the pointer a fifth of the way in screen pixels. "drag
			// 240 0" therefore moves one world unit per frame at the stub's 48 pixels per unit.
			float dx = Number(d[0]), dy = Number(d[1]);
			for (int i = 0; i < 5; i++) {
				Input.mousePosition = new Vector3(Input.mousePosition.x + dx / 5, Input.mousePosition.y + dy / 5, 0);
				Engine.Frame();
			}
			break;
		case "release":
			Engine.Release();
			Engine.Frame();
			break;
		case "hover":
			// Hover only moves the pointer. The frame sends OnMouseEnter to whatever Pick finds
			// there, which may be an object in front of the named one.
			if (Target(rest) != null) {
				Engine.Frame();
			}
			break;
		case "unhover":
			Input.mousePosition = new Vector3(-1000, -1000, 0);
			Engine.Frame();
			break;
		case "key":
			if (rest == "escape") {
				Engine.Key(KeyCode.Escape);
			} else {
				output.WriteLine("unknown key: " + rest);
			}
			Engine.Frame();
			break;
		case "wait":
			// Seconds are turned into whole frames, so "wait 1" runs 50 frames. The loop stops
			// early once quit is set.
			for (int i = (int)Math.Round(Number(rest) / Engine.Step); i > 0 && !Engine.quit; i--) {
				Engine.Frame();
			}
			break;
		case "show":
			Show(rest);
			break;
		case "quit":
			Engine.quit = true;
			break;
		case "":
			break;
		default:
			output.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// TARGET is an object's name, or x,y: a world point, where the nearest collider is taken.
	GameObject Target(string target) {
		string[] xy = target.Split(',');
		float x, y;
		// Only a pair of numbers counts as a point. Any other text, even with a comma in it, is
		// looked up as a name.
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Vector3 p = new Vector3(x, y, 0);
			Input.mousePosition = Engine.WorldToScreen(p);
			GameObject picked = Engine.Pick(p);
			if (picked == null) {
				output.WriteLine("nothing at " + target);
			}
			return picked;
		}
		GameObject go = GameObject.Find(target);
		if (go == null) {
			output.WriteLine("no object named " + target);
			return null;
		}
		Input.mousePosition = Engine.WorldToScreen(go.transform.position);
		// This only warns: the object is still returned, and Press sends it the press anyway.
		if (Input.mousePosition.x < 0 || Input.mousePosition.x > Screen.width || Input.mousePosition.y < 0 || Input.mousePosition.y > Screen.height) {
			output.WriteLine(target + " is off the screen");
		}
		return go;
	}

	bool Press(string target) {
		GameObject go = Target(target);
		if (go == null) {
			return false;
		}
		BoxCollider2D box = go.GetComponent<BoxCollider2D>();
		// The enabled box must be on the target object itself. A point target always passes, since
		// Pick only returns objects with enabled boxes.
		if (box == null || !box.enabled) {
			output.WriteLine(target + " can't be clicked");
			return false;
		}
		Engine.Press(go);
		return true;
	}

	void Show(string name) {
		if (name != "") {
			GameObject go = GameObject.Find(name);
			if (go == null) {
				output.WriteLine("no object named " + name);
			} else {
				Show(go.transform, "");
			}
			return;
		}
		foreach (GameObject go in Engine.Objects) {
			if (go.transform.parent == null) {
				Show(go.transform, "");
			}
		}
	}

	void Show(Transform t, string indent) {
		Vector3 p = t.position;
		StringBuilder line = new StringBuilder(indent + t.gameObject.name + " (" + F(p.x) + ", " + F(p.y) + ", " + F(p.z) + ")");
		if (t.localScale.x != 1 || t.localScale.y != 1) {
			line.Append(" scale=" + F(t.localScale.x) + "," + F(t.localScale.y));
		}
		foreach (Component c in t.gameObject.GetComponents<Component>()) {
			SpriteRenderer sr = c as SpriteRenderer;
			TextMesh tm = c as TextMesh;
			AudioSource au = c as AudioSource;
			Behaviour b = c as Behaviour;
			Renderer r = c as Renderer;
			if (sr != null) {
				line.Append(" sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + Tint("colour", sr.color) + Tint("material", sr.material.color));
			} else if (tm != null) {
				line.Append(" text=\"" + tm.text.Replace("\n", "\\n") + "\"");
			}
			if (c is ParticleSystem && ((ParticleSystem)c).isPlaying) {
				line.Append(" playing");
			}
			if (au != null && au.mute) {
				line.Append(" muted");
			}
			if ((b != null && !b.enabled) || (r != null && !r.enabled)) {
				line.Append(" " + c.GetType().Name + " off");
			}
		}
		output.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) {
			Show(t.GetChild(i), indent + "  ");
		}
	}

	static string Tint(string what, Color c) {
		if (c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1) {
			return "";
		}
		return " " + what + "=" + F(c.r) + "," + F(c.g) + "," + F(c.b) + " alpha " + F(c.a);
	}

	static string F(float v) {
		// Up to two decimals with trailing zeros dropped, so 3 prints "3", 2.5 prints "2.5" and
		// -0.333 prints "-0.33".
		return v.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
