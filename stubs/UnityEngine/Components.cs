// Stands in for the Unity engine: the built-in components and assets that Samseng's scripts use.
// Nothing is drawn or played; each keeps the state that the scripts and the player read.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material ownMaterial;

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material()); }
		}

		internal override Component CloneFor(GameObject go) {
			Renderer r = (Renderer)base.CloneFor(go);
			r.ownMaterial = new Material { color = material.color };
			return r;
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class AudioSource : Behaviour {
		public bool mute;

		public void Play() {
		}
	}

	public class ParticleSystem : Component {
		public float duration = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	// A controller is a named placeholder that carries its clips' animation events:
	// when an enabled Animator's parameter takes the event's value, the message goes to its object after the clip's length.
	public class RuntimeAnimatorController : Object {
		public List<AnimationEvent> events = new List<AnimationEvent>();

		public RuntimeAnimatorController(string name) {
			this.name = name;
		}
	}

	public class AnimationEvent {
		public string parameter;
		public int value;
		public float clipLength;
		public string message;
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetBool(string name, bool value) {
			Set(name, value ? 1 : 0);
		}

		public void SetInteger(string name, int value) {
			Set(name, value);
		}

		void Set(string name, int value) {
			int old;
			parameters.TryGetValue(name, out old);
			parameters[name] = value;
			if (old == value || !enabled || runtimeAnimatorController == null) {
				return;
			}
			foreach (AnimationEvent e in runtimeAnimatorController.events) {
				if (e.parameter == name && e.value == value) {
					Engine.After(gameObject, e.clipLength, () => Engine.SendMessage(gameObject, e.message, null));
				}
			}
		}

		internal override Component CloneFor(GameObject go) {
			Animator a = (Animator)base.CloneFor(go);
			a.parameters = new Dictionary<string, int>(parameters);
			return a;
		}
	}
}
