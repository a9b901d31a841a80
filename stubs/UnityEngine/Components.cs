// Stand-in for the Unity engine: the assets and components that src/ uses. Nothing is drawn, heard
// or simulated; what is played is kept for the host to show.
namespace UnityEngine {
	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class AudioClip : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material shown;
		bool own;

		public Material sharedMaterial {
			get { return shown; }
			set { shown = value; own = false; }
		}

		/// <summary>
		/// This renderer's own material, made from the shared one on first use.
		/// </summary>
		public Material material {
			get {
				if (!own) {
					shown = shown == null ? new Material() : (Material)shown.copy();
					own = true;
				}
				return shown;
			}
		}
	}

	public class Collider2D : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;

		/// <summary>
		/// One physics step of 0.02 s on a mass of 1; the body is not moved.
		/// </summary>
		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	/// <summary>
	/// The other object of a contact and its collider.
	/// </summary>
	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
	}

	public class AudioSource : Component {
		bool playing;

		public void PlayOneShot(AudioClip clip) {
			Host.played.Add(gameObject.name + ": " + clip.name);
			playing = true;
		}

		/// <summary>
		/// Stopping again, with nothing played since, has no effect.
		/// </summary>
		public void Stop() {
			if (playing) {
				Host.played.Add(gameObject.name + ": stop");
			}
			playing = false;
		}
	}

	public class ParticleSystem : Component {
		public void Play() {
			Host.played.Add(gameObject.name + ": particles");
		}
	}

	public class GUIText : Component {
		public string text;
	}
}
