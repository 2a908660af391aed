// Stands in for the Unity engine's player loop: levels, messages, Invoke, coroutines, 2D triggers and the mouse.
// The host (the player program) registers a builder for each level, then feeds frames, the pointer and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float Step = 0.02f;
		public static int frame;
		public static bool quit;
		public static int errors;
		public static Action<string> onLevel;
		internal static string pendingLevel;

		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<Timer> timers = new List<Timer>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>(ReferencePairs.Instance);
		static bool building;
		static bool pressNow, releaseNow;
		static GameObject pressTarget, pressed, hovered;

		class Timer {
			public double due;
			public double rate;
			public Object owner;
			public string name;
			public Action act;
		}

		public static double Now {
			get { return frame * (double)Step; }
		}

		public static IEnumerable<GameObject> Objects {
			get { return objects.ToArray(); }
		}

		public static void Register(string level, Action build) {
			builders[level] = build;
		}

		public static void Reset() {
			objects.Clear();
			scripts.Clear();
			timers.Clear();
			doomed.Clear();
			touching.Clear();
			frame = 0;
			errors = 0;
			quit = false;
			pendingLevel = null;
			pressNow = releaseNow = false;
			pressTarget = pressed = hovered = null;
			Input.mousePosition = new Vector3(-1000, -1000, 0);
			Input.keyDown = KeyCode.None;
		}

		public static void Load(string level) {
			Action build;
			if (!builders.TryGetValue(level, out build)) {
				errors++;
				Console.Error.WriteLine("Application.LoadLevel: no level named \"" + level + "\"");
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (!Root(go).kept) {
					Kill(go);
				}
			}
			int first = scripts.Count;
			building = true;
			build();
			building = false;
			if (onLevel != null) {
				onLevel(level);
			}
			foreach (MonoBehaviour m in scripts.GetRange(first, scripts.Count - first)) {
				Call(m, "Awake", null);
			}
		}

		public static void Frame() {
			frame++;
			foreach (MonoBehaviour m in scripts.ToArray()) {
				if (Alive(m) && m.enabled && !m.started) {
					m.started = true;
					Call(m, "Start", null);
				}
			}
			// Exactly one FixedUpdate runs per 0.02 s frame. In Unity, the number of fixed steps
			// per rendered frame varies.
			Each("FixedUpdate");
			Triggers();
			Mouse();
			Each("Update");
			RunTimers();
			foreach (Object o in doomed.ToArray()) {
				Kill(o);
			}
			doomed.Clear();
			Input.keyDown = KeyCode.None;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		public static void Press(GameObject target) {
			pressNow = true;
			pressTarget = target;
		}

		public static void Release() {
			releaseNow = true;
		}

		public static void Key(KeyCode key) {
			Input.keyDown = key;
		}

		public static Vector3 WorldToScreen(Vector3 p) {
			Vector3 cam = Camera();
			// This uses a fixed 48 pixels per world unit around (400, 240), whatever the camera's
			// size. Unity's mapping depends on the camera's orthographic size and the screen.
			return new Vector3((p.x - cam.x) * 48 + 400, (p.y - cam.y) * 48 + 240, 0);
		}

		public static Vector3 ScreenToWorld(Vector3 p) {
			Vector3 cam = Camera();
			return new Vector3(cam.x + (p.x - 400) / 48, cam.y + (p.y - 240) / 48, 0);
		}

		// The object whose enabled collider holds the world point, the lowest z first.
		public static GameObject Pick(Vector3 p) {
			GameObject best = null;
			foreach (BoxCollider2D box in Boxes()) {
				if (Holds(box, p) && (best == null || box.transform.position.z < best.transform.position.z)) {
					best = box.gameObject;
				}
			}
			return best;
		}

		static Vector3 Camera() {
			GameObject cam = Find("Main Camera");
			return cam == null ? new Vector3() : cam.transform.position;
		}

		static GameObject Root(GameObject go) {
			Transform t = go.transform;
			while (t.parent != null) {
				t = t.parent;
			}
			return t.gameObject;
		}

		static bool Alive(Component c) {
			return !c.destroyed && !c.gameObject.destroyed;
		}

		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static void Added(Component c) {
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) {
				scripts.Add(m);
				if (!building) {
					Call(m, "Awake", null);
				}
			}
		}

		internal static void Awaken(GameObject root) {
			List<MonoBehaviour> added = new List<MonoBehaviour>(root.GetComponentsInChildren<MonoBehaviour>());
			scripts.AddRange(added);
			foreach (MonoBehaviour m in added) {
				Call(m, "Awake", null);
			}
		}

		internal static GameObject Find(string name) {
			foreach (GameObject go in objects) {
				if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		internal static void Destroy(Object obj, float t) {
			if (t <= 0) {
				doomed.Add(obj);
			} else {
				After(obj, t, () => doomed.Add(obj));
			}
		}

		static void Kill(Object obj) {
			if (obj.destroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				scripts.Remove(c as MonoBehaviour);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Kill(child.gameObject);
			}
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				scripts.Remove(c as MonoBehaviour);
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour m in scripts.ToArray()) {
				if (Alive(m) && m.enabled && m.started) {
					Call(m, message, null);
				}
			}
		}

		internal static void SendMessage(GameObject go, string message, object arg) {
			if (go.destroyed) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.destroyed) {
					Call(m, message, arg);
				}
			}
		}

		// Messages are found by name at any access level, the subclass's own first, then its base classes'.
		static void Call(MonoBehaviour m, string message, object arg) {
			MethodInfo method;
			if (!methods.TryGetValue((m.GetType(), message), out method)) {
				for (Type t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						if (mi.Name == message) {
							method = mi;
						}
					}
				}
				methods[(m.GetType(), message)] = method;
			}
			if (method == null) {
				return;
			}
			object result;
			try {
				result = method.Invoke(m, method.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				Report(m, message, e.InnerException);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null) {
				Resume(m, routine);
			}
		}

		static void Report(MonoBehaviour m, string message, Exception e) {
			errors++;
			string trace = e.StackTrace ?? "";
			Console.Error.WriteLine(m.GetType().Name + "." + message + ": " + e.GetType().Name + ": " + e.Message + " " + trace.Split('\n')[0].Trim());
		}

		static void Resume(MonoBehaviour m, IEnumerator routine) {
			bool more;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				Report(m, "coroutine", e);
				return;
			}
			if (more) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// Any yielded value other than WaitForSeconds, a nested routine included, resumes
				// after one step here. Unity waits for a nested routine to finish.
				After(m, wait == null ? Step : wait.seconds, () => Resume(m, routine));
			}
		}

		internal static void After(Object owner, float seconds, Action act) {
			timers.Add(new Timer { due = Now + seconds, owner = owner, act = act });
		}

		internal static void Invoke(MonoBehaviour m, string method, float time, float rate) {
			timers.Add(new Timer { due = Now + time, rate = rate, owner = m, name = method, act = () => Call(m, method, null) });
		}

		internal static void CancelInvoke(MonoBehaviour m, string method) {
			timers.RemoveAll(t => t.owner == (Object)m && t.name == method);
		}

		static void RunTimers() {
			while (true) {
				timers.RemoveAll(t => t.owner.destroyed || (t.owner is Component c && c.gameObject.destroyed));
				Timer next = null;
				foreach (Timer t in timers) {
					if (t.due <= Now + 1e-9 && (next == null || t.due < next.due)) {
						next = t;
					}
				}
				if (next == null) {
					return;
				}
				if (next.rate > 0) {
					next.due += next.rate;
				} else {
					timers.Remove(next);
				}
				next.act();
			}
		}

		static List<BoxCollider2D> Boxes() {
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					BoxCollider2D box = c as BoxCollider2D;
					if (box != null && box.enabled) {
						boxes.Add(box);
					}
				}
			}
			return boxes;
		}

		// Half the box's width and height: size × localScale / 2.
		static Vector2 Half(BoxCollider2D box) {
			Vector3 s = box.transform.localScale;
			return new Vector2(Math.Abs(box.size.x * s.x) / 2, Math.Abs(box.size.y * s.y) / 2);
		}

		static bool Holds(BoxCollider2D box, Vector3 p) {
			Vector3 c = box.transform.position;
			Vector2 half = Half(box);
			return Math.Abs(p.x - c.x) <= half.x && Math.Abs(p.y - c.y) <= half.y;
		}

		// Each fixed step, OnTriggerEnter2D goes to both objects when two boxes begin to overlap.
		static void Triggers() {
			List<BoxCollider2D> boxes = Boxes();
			int n = boxes.Count;
			float[] x = new float[n], y = new float[n], w = new float[n], h = new float[n];
			for (int i = 0; i < n; i++) {
				Vector3 c = boxes[i].transform.position;
				Vector2 half = Half(boxes[i]);
				x[i] = c.x;
				y[i] = c.y;
				w[i] = half.x;
				h[i] = half.y;
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>(ReferencePairs.Instance);
			List<(Collider2D, Collider2D)> begun = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					// Any two enabled boxes on different objects count here, with no trigger flag
					// or Rigidbody2D needed as Unity requires. Only OnTriggerEnter2D is sent,
					// never stay or exit messages.
					if (Math.Abs(x[i] - x[j]) < w[i] + w[j] && Math.Abs(y[i] - y[j]) < h[i] + h[j] && boxes[i].gameObject != boxes[j].gameObject) {
						now.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j]))) {
							begun.Add((boxes[i], boxes[j]));
						}
					}
				}
			}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in begun) {
				SendMessage(a.gameObject, "OnTriggerEnter2D", b);
				SendMessage(b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		static void Mouse() {
			GameObject over = Pick(ScreenToWorld(Input.mousePosition));
			if (over != hovered) {
				if (hovered != null) {
					SendMessage(hovered, "OnMouseExit", null);
				}
				hovered = over;
				if (over != null) {
					SendMessage(over, "OnMouseEnter", null);
				}
			}
			if (pressNow) {
				pressNow = false;
				pressed = pressTarget ?? over;
				if (pressed != null) {
					SendMessage(pressed, "OnMouseDown", null);
				}
			}
			if (releaseNow) {
				releaseNow = false;
				if (pressed != null) {
					BoxCollider2D box = pressed.GetComponent<BoxCollider2D>();
					if (box != null && Holds(box, ScreenToWorld(Input.mousePosition))) {
						SendMessage(pressed, "OnMouseUpAsButton", null);
					}
					SendMessage(pressed, "OnMouseUp", null);
				}
				pressed = null;
			}
		}

		class ReferencePairs : IEqualityComparer<(Collider2D, Collider2D)> {
			public static readonly ReferencePairs Instance = new ReferencePairs();

			public bool Equals((Collider2D, Collider2D) a, (Collider2D, Collider2D) b) {
				return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
			}

			public int GetHashCode((Collider2D, Collider2D) p) {
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1) * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
			}
		}
	}
}
