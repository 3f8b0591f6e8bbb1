// Stand-in for the game engine's built-in components, not the engine itself: colliders and bodies
// without a physics simulation (the host says what touches), an Animator that keeps its
// parameters, sound sources that only keep their state, text, renderers, cameras, a navigation
// agent that walks straight to its destination, and textures.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider
	{
		public float height = 2f;
	}
	public class CharacterController : Collider { }
	public class HingeJoint : Component { }

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest enabled collider whose box around its object (its position and
		/// scale) the ray enters within maxDistance; a box the ray starts inside is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = default(RaycastHit);
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (GameObject go in Engine.Live()) {
				Collider collider = Engine.Touchable(go);
				if (!collider)
					continue;
				Vector3 center = go.transform.position, scale = go.transform.lossyScale;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				Slab(origin.x, d.x, center.x, Mathf.Abs(scale.x) / 2f, ref enter, ref exit);
				Slab(origin.y, d.y, center.y, Mathf.Abs(scale.y) / 2f, ref enter, ref exit);
				Slab(origin.z, d.z, center.z, Mathf.Abs(scale.z) / 2f, ref enter, ref exit);
				if (enter <= exit && enter >= 0f && enter < nearest) {
					nearest = enter;
					hit = new RaycastHit { collider = collider, point = origin + d * enter };
				}
			}
			return hit.collider != null;
		}

		static void Slab(float origin, float direction, float center, float half, ref float enter, ref float exit) {
			if (Mathf.Abs(direction) < 1e-6f) {
				if (origin < center - half || origin > center + half)
					enter = float.PositiveInfinity;
				return;
			}
			float t1 = (center - half - origin) / direction, t2 = (center + half - origin) / direction;
			enter = System.Math.Max(enter, System.Math.Min(t1, t2));
			exit = System.Math.Min(exit, System.Math.Max(t1, t2));
		}
	}

	/// <summary>Keeps its parameters (triggers read as bools until reset); it plays nothing.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object value; return parameters.TryGetValue(name, out value) && (bool)value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object value; return parameters.TryGetValue(name, out value) ? (float)value : 0f; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object value; return parameters.TryGetValue(name, out value) ? (int)value : 0; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }

		internal override Component CloneTo(GameObject go) {
			Animator copy = (Animator)base.CloneTo(go);
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	public class AudioClip : Object { }

	/// <summary>Plays no sound: it keeps whether it is playing, until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float fieldOfView = 60f;
		/// <summary>The camera of the active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	/// <summary>While enabled it walks its object straight to the destination at speed, facing the
	/// way it walks; there is no navigation mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasPath;
		public float speed = 3.5f;

		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

		internal override void EngineUpdate() {
			if (!hasPath)
				return;
			Vector3 from = transform.position;
			transform.position = Vector3.MoveTowards(from, target, speed * Time.deltaTime);
			Vector3 heading = transform.position - from;
			heading.y = 0f;
			if (heading != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(heading);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>Takes a PNG's size from its header; false when the bytes are not a PNG.</summary>
		public bool LoadImage(byte[] data) {
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}
}
