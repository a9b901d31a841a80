// Stand-in for the Unity engine: scene objects, their components and behaviours, as src/ calls them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		internal Object copy() {
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Clones a GameObject with its children into the scene; given a component, returns the
		/// clone's matching one.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject clone = source.clone();
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return part != null ? clone.components[source.components.IndexOf(part)] : clone;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float seconds) {
			Host.doomed.Add((obj, Time.time + seconds));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public bool active { set { gameObject.SetActive(value); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool self = true;

		/// <summary>
		/// A new object is in the current scene.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.all.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// Active when it and all its parents are.
		/// </summary>
		internal bool live { get { return self && (transform.parent == null || transform.parent.gameObject.live); } }

		/// <summary>
		/// Only sets the flag; no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			self = value;
		}

		/// <summary>
		/// Sends no Awake, unlike Unity, which calls it as a script is added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Host.objects.FirstOrDefault(g => g.name == name);
		}

		/// <summary>
		/// Copies the components' fields, not the engine's state, and the children with them.
		/// </summary>
		internal GameObject clone() {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.self = self;
			// The copies share their fields' values, so arrays and references to the original's
			// children keep pointing at the original's. Unity instead copies serialized arrays and
			// points in-hierarchy references at the clone.
			copy.components = components.Select(c => (Component)c.copy()).ToList();
			foreach (Component part in copy.components) {
				part.gameObject = copy;
				if (part is MonoBehaviour behaviour) {
					behaviour.started = false;
				}
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.up = null;
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children) {
				child.gameObject.clone().transform.parent = copy.transform;
			}
			return copy;
		}
	}

	/// <summary>
	/// Positions are world positions; a child moves with its parent.
	/// </summary>
	public class Transform : Component {
		public Quaternion rotation;
		Vector3 place;
		internal Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return place; }
			set {
				foreach (Transform child in children) {
					child.Translate(value.x - place.x, value.y - place.y, value.z - place.z);
				}
				place = value;
			}
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null) {
					up.children.Remove(this);
				}
				up = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Translate(Vector3 move) {
			Translate(move.x, move.y, move.z);
		}

		public void Translate(float x, float y, float z) {
			position = new Vector3(place.x + x, place.y + y, place.z + z);
		}

		public Transform Find(string name) {
			return children.Find(child => child.gameObject.name == name);
		}
	}
}
