// Stand-in for Unity's components (cameras, lights, renderers, sound, animation, physics) and UI,
// written from what the game's scripts call. Nothing is drawn and physics is not simulated: bodies
// and wheels hold their values, the host reports collisions, and sounds played are printed.
namespace UnityEngine {
	public class Camera : Behaviour {
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");
		public static Camera[] allCameras => Engine.objects.SelectMany(o => o.GetComponents<Camera>()).Where(c => c.isActiveAndEnabled).ToArray();
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object {
		public int width, height;
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playing;
		public AudioRolloffMode rolloffMode;

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound " + clip?.name); }

		public void PlayDelayed(float delay) {
			playing = true;
			Console.WriteLine(FormattableString.Invariant($"Sound {clip?.name} from {delay} s{(loop ? ", looping" : "")}"));
		}

		public void Stop() { playing = false; }
	}

	public class AnimationState {
		public int layer;
		public float length = 1;
	}

	/// <summary>Clips by name, each with its length; a played clip plays for that long in scaled time.</summary>
	public class Animation : Behaviour {
		public string clip;
		public readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		float until;

		public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState state) ? state : clips[name] = new AnimationState();
		public bool isPlaying => Engine.time < until;

		public void Play() { Play(clip); }

		public void Play(string animation) {
			clip = animation;
			until = Engine.time + this[animation].length;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength) { Play(animation); }
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 centerOfMass, velocity;
	}

	/// <summary>For Physics.Raycast a collider is a sphere of radius about its object's position.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class WheelCollider : Collider {
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	/// <summary>Moves its object over flat ground at height 0, which it does not go below.</summary>
	public class CharacterController : Collider {
		public void Move(Vector3 motion) {
			if (!enabled) return;
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
		}

		/// <summary>A speed in units per second, along the ground.</summary>
		public void SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); }
	}

	public class ContactPoint {
		public Collider thisCollider, otherCollider;
		public Vector3 point, normal;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>The nearest enabled collider on an active object whose sphere the ray enters
		/// within maxDistance; one whose sphere holds the ray's origin is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			Vector3 direction = ray.direction * (1 / ray.direction.magnitude);
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in o.GetComponents<Collider>().Where(c => c.enabled)) {
					Vector3 to = c.transform.position - ray.origin;
					float along = Vector3.Dot(to, direction), square = c.radius * c.radius, aside = Vector3.Dot(to, to) - along * along;
					float entry = along - MathF.Sqrt(Math.Max(square - aside, 0));
					if (Vector3.Dot(to, to) > square && along > 0 && entry < nearest && entry <= maxDistance && aside <= square) {
						nearest = entry;
						hitInfo.collider = c;
					}
				}
			return hitInfo.collider != null;
		}
	}

	public class AndroidJavaObject { }
	public class AndroidJavaClass : AndroidJavaObject { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }

	public interface IPointerClickHandler {
		void OnPointerClick(PointerEventData eventData);
	}
}
