// Stand-in for the game engine (UnityEngine), not the engine itself: objects, components and the
// script base classes, with just the members the game's scripts call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's objects, components and script base classes over Engine's scene list.
	/// Instantiate casts its argument to GameObject, so passing a component throws here, unlike
	/// Unity, which clones that component's object and returns the copied component.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object reads as false and compares equal to null, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static Object Instantiate(Object original) { return Engine.Instantiate((GameObject)original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Instantiate((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static T FindObjectOfType<T>() where T : Component {
			foreach (GameObject go in Engine.Live()) {
				T found = go.GetComponent<T>();
				if (found)
					return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeValue = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
				Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeValue; } }
		public bool activeInHierarchy { get { return activeValue && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(c => !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			if (activeInHierarchy)
				Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found) where T : Component {
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf)
					child.gameObject.Collect(found);
		}
		public T GetComponentInParent<T>() where T : Component {
			for (Transform t = transform; t; t = t.parent) {
				T found = t.GetComponent<T>();
				if (found)
					return found;
			}
			return null;
		}

		public bool CompareTag(string value) { return tag == value; }
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

		/// <summary>Switching an object on or off calls OnEnable or OnDisable on its scripts and its
		/// children's; switching it off stops their coroutines.</summary>
		public void SetActive(bool value) {
			if (activeValue == value)
				return;
			bool was = activeInHierarchy;
			activeValue = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged(this, value);
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here, unlike Unity, which throws for a tag
		/// not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(go => go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() where T : Component { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string value) { return gameObject.CompareTag(value); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		internal virtual void EngineUpdate() { }
		internal virtual Component CloneTo(GameObject go) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = go;
			copy.awoken = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value)
					return;
				enabledValue = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal bool started;

		/// <summary>Runs the routine to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			return Engine.StartCoroutine(this, Engine.Call(this, methodName, value) as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine routine in coroutines)
				if (routine.methodName == methodName)
					routine.done = true;
		}
		public void StopAllCoroutines() {
			foreach (Coroutine routine in coroutines)
				routine.done = true;
		}
		/// <summary>Calls the method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(invocation => invocation.target == this); }

		internal override void EngineUpdate() { Engine.Call(this, "Update", null); }
		internal override Component CloneTo(GameObject go) {
			MonoBehaviour copy = (MonoBehaviour)base.CloneTo(go);
			copy.coroutines = new List<Coroutine>();
			copy.started = false;
			return copy;
		}
	}

	public class YieldInstruction { }
	/// <summary>Waits in scaled time: at timeScale 0 it waits until time runs again.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	/// <summary>
	/// Engine resumes a routine that yields this on the next frame, unlike Unity, which resumes it
	/// at the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	/// <summary>
	/// A routine that yields one of these waits only one frame here, unlike Unity, which holds it
	/// until this coroutine has ended.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int steppedFrame;
		internal bool done;
	}
}
