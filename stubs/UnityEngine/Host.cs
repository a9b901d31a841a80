// Stand-in for the Unity engine: the host's side, which example/Play and the tests drive. It keeps the
// scenes and Resources that it is given, runs frames, and hands on keys, clicks and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		/// <summary>
		/// Where print and Debug.Log lines go.
		/// </summary>
		public static Action<string> log = Console.WriteLine;
		public static string scene;
		public static bool quit;
		public static List<string> labels = new List<string>();
		public static List<string> played = new List<string>();

		internal static List<GameObject> all = new List<GameObject>();
		internal static Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();
		internal static List<(Object obj, float when)> doomed = new List<(Object, float)>();
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();
		internal static Vector2? point;
		internal static int frames;
		internal static string next;
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<(GameObject a, GameObject b, string message)> contacts = new List<(GameObject, GameObject, string)>();

		/// <summary>
		/// The scene's active objects.
		/// </summary>
		public static IEnumerable<GameObject> objects { get { return all.Where(g => g.live); } }

		public static void register(string name, Action build) {
			builders[name] = build;
		}

		public static void resource(string path, params Object[] found) {
			assets[path] = found;
		}

		/// <summary>
		/// Keeps the object and its children out of the scene.
		/// </summary>
		public static GameObject prefab(GameObject g) {
			all.Remove(g);
			foreach (Transform child in g.transform.children) {
				prefab(child.gameObject);
			}
			return g;
		}

		/// <summary>
		/// Every scene object goes; statics stay.
		/// </summary>
		public static void load(string name) {
			all.Clear();
			doomed.Clear();
			contacts.Clear();
			next = null;
			scene = name;
			log("scene " + name);
			builders[name]();
		}

		public static void press(string key) {
			held.Add(key);
			down.Add(key);
		}

		public static void release(string key) {
			held.Remove(key);
		}

		public static void click(float x, float y) {
			point = new Vector2(x, y);
		}

		/// <summary>
		/// The contact starts at the next frame's physics step, and lasts until a step after leave.
		/// </summary>
		public static void touch(GameObject a, GameObject b) {
			contacts.Add((a, b, "OnCollisionEnter2D"));
		}

		public static void leave(GameObject a, GameObject b) {
			int i = contacts.FindIndex(c => c.a == a && c.b == b);
			if (i >= 0) {
				contacts[i] = (a, b, "OnCollisionExit2D");
			}
		}

		/// <summary>
		/// Calls a public method of the object's scripts, as a UI event does.
		/// </summary>
		public static void call(GameObject g, string method) {
			foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList()) {
				behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes)?.Invoke(behaviour, null);
			}
		}

		/// <summary>
		/// Start, contacts, Update and OnGUI, then what was deferred to the frame's end.
		/// </summary>
		public static void frame() {
			frames++;
			foreach (MonoBehaviour behaviour in behaviours().Where(b => !b.started)) {
				if (behaviour.gameObject.live) {
					behaviour.started = true;
					send(behaviour, "Start");
				}
			}
			contacts.RemoveAll(c => !all.Contains(c.a) || !all.Contains(c.b));
			foreach (var c in contacts.ToList()) {
				contacts.Remove(c);
				if (c.message != "OnCollisionExit2D") {
					contacts.Add((c.a, c.b, "OnCollisionStay2D"));
				}
				contact(c.a, c.b, c.message);
			}
			foreach (MonoBehaviour behaviour in behaviours()) {
				send(behaviour, "Update");
			}
			labels.Clear();
			foreach (MonoBehaviour behaviour in behaviours()) {
				send(behaviour, "OnGUI");
			}
			point = null;
			down.Clear();
			foreach (var d in doomed.Where(d => d.when <= Time.time).ToList()) {
				doomed.Remove(d);
				if (d.obj is Component part) {
					part.gameObject.components.Remove(part);
				} else {
					((GameObject)d.obj).transform.parent = null;
					prefab((GameObject)d.obj);
				}
			}
			if (next != null) {
				if (builders.ContainsKey(next)) {
					load(next);
				} else {
					log("error: no scene " + next);
					next = null;
				}
			}
		}

		static List<MonoBehaviour> behaviours() {
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// A message by name, private ones too, to a behaviour that has started and is active.
		/// </summary>
		static void send(MonoBehaviour behaviour, string message, params object[] args) {
			if (!behaviour.started || !behaviour.gameObject.live) {
				return;
			}
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		/// <summary>
		/// Both sides hear of it; a trigger on either side makes it OnTriggerEnter2D, and a missing or
		/// disabled collider stops it.
		/// </summary>
		static void contact(GameObject a, GameObject b, string message) {
			Collider2D ca = a.collider2D, cb = b.collider2D;
			if (ca == null || cb == null || !ca.enabled || !cb.enabled) {
				return;
			}
			bool trigger = ca.isTrigger || cb.isTrigger;
			if (trigger && message != "OnCollisionEnter2D") {
				return;
			}
			foreach (var (self, other, collider) in new[] { (a, b, cb), (b, a, ca) }) {
				foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>().ToList()) {
					if (trigger) {
						send(behaviour, "OnTriggerEnter2D", collider);
					} else {
						send(behaviour, message, new Collision2D { gameObject = other, collider = collider });
					}
				}
			}
		}
	}
}
