// Stand-in for what the game engine itself does, not the engine: the host (the start or a test)
// registers how each scene is built, then drives frames and time and says which objects touch.
// A frame calls, in order: Start on scripts that have not started, Update (and the navigation
// agents), coroutines, due Invokes, LateUpdate, then pending destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string pendingScene;
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> building;
		static int frame;

		public static string sceneName { get; private set; }
		/// <summary>The scene's objects, in the order they were made.</summary>
		public static List<GameObject> Objects { get { return objects.Where(go => !go.destroyed).ToList(); } }
		internal static IEnumerable<GameObject> Live() { return objects.Where(go => !go.destroyed && go.activeInHierarchy).ToList(); }

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		/// <summary>Clears the scene and builds the named one: Awake and OnEnable of the components
		/// the builder adds come once it has wired them all.</summary>
		public static void LoadScene(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			Clear();
			sceneName = name;
			building = new List<Component>();
			try {
				build();
			} finally {
				List<Component> added = building;
				building = null;
				foreach (Component component in added)
					Added(component);
			}
		}

		static void Clear() {
			foreach (GameObject go in objects)
				MarkDestroyed(go);
			objects.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
		}

		/// <summary>Starts afresh for a test: no scene, no registered scenes, time at 0 and saved
		/// preferences in dataPath.</summary>
		public static void Reset(string dataPath) {
			scenes.Clear();
			Clear();
			sceneName = null;
			pendingScene = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.persistentDataPath = dataPath;
		}

		/// <summary>One frame of dt seconds of real time.</summary>
		public static void Frame(float dt = 0.02f) {
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts(true))
				if (!script.started) {
					script.started = true;
					IEnumerator routine = Call(script, "Start", null) as IEnumerator;
					if (routine != null)
						StartCoroutine(script, routine, "Start");
				}
			foreach (Behaviour behaviour in Live().SelectMany(go => go.GetComponents<Behaviour>()).ToList())
				if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
					behaviour.EngineUpdate();
			foreach (MonoBehaviour script in Scripts(false)) {
				foreach (Coroutine routine in script.coroutines.ToList())
					if (!routine.done && routine.steppedFrame < frame && Time.time >= routine.resumeAt && script.gameObject.activeInHierarchy)
						Step(routine);
				script.coroutines.RemoveAll(routine => routine.done);
			}
			foreach (Invocation invocation in invokes.Where(i => i.due <= Time.time).ToList()) {
				invokes.Remove(invocation);
				if (invocation.target)
					Call(invocation.target, invocation.method, null);
			}
			foreach (MonoBehaviour script in Scripts(true))
				Call(script, "LateUpdate", null);
			foreach (Object obj in pendingDestroy.ToList()) {
				GameObject go = obj as GameObject;
				if (go) {
					if (go.transform.parent)
						go.transform.parent.children.Remove(go.transform);
					MarkDestroyed(go);
				} else if (obj) {
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
			pendingDestroy.Clear();
			objects.RemoveAll(go => go.destroyed);
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>Frames of dt until seconds of real time have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f) {
			for (int i = (int)Math.Round(seconds / dt); i > 0; i--)
				Frame(dt);
		}

		/// <summary>The host says two objects touch: each one's scripts get the message
		/// (OnTriggerEnter, OnTriggerStay or OnTriggerExit) with the other's collider. Nothing happens
		/// unless both are active with an enabled collider.</summary>
		public static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter") {
			Collider ca = Touchable(a), cb = Touchable(b);
			if (!ca || !cb)
				return;
			Send(a, message, cb, false);
			Send(b, message, ca, false);
		}

		/// <summary>The host says two objects collide at point: OnCollisionEnter on both.</summary>
		public static void Collide(GameObject a, GameObject b, Vector3 point) {
			Collider ca = Touchable(a), cb = Touchable(b);
			if (!ca || !cb)
				return;
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			Send(a, "OnCollisionEnter", new Collision { collider = cb, gameObject = b, contacts = contacts }, false);
			Send(b, "OnCollisionEnter", new Collision { collider = ca, gameObject = a, contacts = contacts }, false);
		}

		/// <summary>The first enabled collider of an active object, else null.</summary>
		internal static Collider Touchable(GameObject go) {
			return go.activeInHierarchy ? go.GetComponents<Collider>().FirstOrDefault(c => c.enabled) : null;
		}

		/// <summary>Calls the method of that name, public or not, on every script of the object; one
		/// that returns an IEnumerator runs as a coroutine. An inactive object gets no message.</summary>
		internal static void Send(GameObject go, string method, object value, bool requireReceiver) {
			if (!go.activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				if (Method(script.GetType(), method) == null)
					continue;
				received = true;
				IEnumerator routine = Call(script, method, value) as IEnumerator;
				if (routine != null)
					StartCoroutine(script, routine, method);
			}
			if (!received && requireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		static MethodInfo Method(Type type, string name) {
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a script's method by name with an optional argument, converted to the
		/// parameter's type. An exception is logged and the game goes on, as in the engine.</summary>
		internal static object Call(Component target, string name, object value) {
			MethodInfo method = Method(target.GetType(), name);
			if (method == null)
				return null;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = null;
			if (parameters.Length == 1) {
				Type type = parameters[0].ParameterType;
				if (value is IConvertible && !type.IsInstanceOfType(value))
					value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
				args = new[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
			}
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static List<MonoBehaviour> Scripts(bool enabledOnly) {
			return Live().SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(s => !enabledOnly || s.enabled).ToList();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName) {
			Coroutine coroutine = new Coroutine { routine = routine, methodName = methodName };
			owner.coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine) {
			coroutine.steppedFrame = frame;
			bool more;
			try {
				more = coroutine.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (!more) {
				coroutine.done = true;
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait != null ? Time.time + wait.seconds : float.NegativeInfinity;
		}

		/// <summary>Awake when a component is added (once a scene being built is wired), then
		/// OnEnable if it is switched on.</summary>
		internal static void Added(Component component) {
			if (building != null) {
				building.Add(component);
				return;
			}
			if (component.destroyed || component.awoken)
				return;
			component.awoken = true;
			Call(component, "Awake", null);
			Behaviour behaviour = component as Behaviour;
			if (behaviour && behaviour.enabled && component.gameObject.activeInHierarchy)
				Call(component, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go, bool active) {
			foreach (Behaviour behaviour in go.GetComponents<Behaviour>()) {
				if (!active && behaviour is MonoBehaviour)
					((MonoBehaviour)behaviour).StopAllCoroutines();
				if (behaviour.awoken && behaviour.enabled)
					Call(behaviour, active ? "OnEnable" : "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, active);
		}

		internal static void Destroy(Object obj) { pendingDestroy.Add(obj); }

		static void MarkDestroyed(GameObject go) {
			go.destroyed = true;
			foreach (Component component in go.components)
				component.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}

		/// <summary>Copies the object, its children and its components' field values.</summary>
		internal static GameObject Instantiate(GameObject original) {
			List<Component> added = new List<Component>();
			GameObject copy = Copy(original, null, added);
			copy.name = original.name + "(Clone)";
			foreach (Component component in added)
				Added(component);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, List<Component> added) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeValue = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform)) {
					Component clone = component.CloneTo(copy);
					copy.components.Add(clone);
					added.Add(clone);
				}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, added);
			return copy;
		}
	}
}
