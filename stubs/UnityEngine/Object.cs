// Stands in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Imitates Unity's object model. GameObjects own component lists and a tree of transforms,
	/// equality treats destroyed objects as null, and Instantiate clones a whole hierarchy and
	/// remaps the references inside it.
	/// </summary>
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies only the public instance fields of MonoBehaviours, unlike Unity, which also
		/// copies private fields marked SerializeField. It sets only the root's position and does
		/// not copy rotation.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = source.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is MonoBehaviour) {
					CopyPublicFields(pair.Key, pair.Value, map);
				}
			}
			Engine.Awaken(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject clone = new GameObject(source.name);
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) {
					continue;
				}
				Component copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.CloneFor(clone);
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				CloneTree(child.gameObject, clone.transform, map);
			}
			return clone;
		}

		static void CopyPublicFields(Object from, Object to, Dictionary<Object, Object> map) {
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				object value = f.GetValue(from);
				if (value is Array array) {
					Array copy = (Array)array.Clone();
					for (int i = 0; i < copy.Length; i++) {
						copy.SetValue(Remap(copy.GetValue(i), map), i);
					}
					value = copy;
				}
				f.SetValue(to, Remap(value, map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			return value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			if (obj != null) {
				Engine.Destroy(obj, t);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is GameObject g ? g : ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public static GameObject Find(string name) {
			return Engine.Find(name);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) {
					return t;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T t) {
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : class {
			foreach (Component c in go.components) {
				if (c is T t && !c.destroyed) {
					found.Add(t);
				}
			}
			foreach (Transform child in go.transform.children) {
				Collect(child.gameObject, found);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			return gameObject.GetComponentsInChildren<T>();
		}

		internal virtual Component CloneFor(GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// The local position is kept, so the world position moves. This is unlike Unity's
			// parent setter, which keeps the world position.
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		/// <summary>
		/// Adds parent positions only and ignores parent rotation and scale, which Unity applies.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}

		public void Translate(Vector3 translation) {
			localPosition = localPosition + translation;
		}

		/// <summary>
		/// Rotates only in the x-y plane, scales the angle by axis.z and leaves the rotation
		/// unchanged. Unity turns about any axis and rotates the transform too.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			double rad = angle * axis.z * Math.PI / 180;
			Vector3 d = position - point;
			float x = (float)(d.x * Math.Cos(rad) - d.y * Math.Sin(rad));
			float y = (float)(d.x * Math.Sin(rad) + d.y * Math.Cos(rad));
			position = new Vector3(point.x + x, point.y + y, position.z);
		}
	}
}
