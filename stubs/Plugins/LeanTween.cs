// Stand-in for the LeanTween tweening plug-in, written from the game's calls: tweens that move,
// turn and scale objects over frames, linearly, with ping-pong, loop counts, completion callbacks
// and unscaled time. A hidden object's Update drives them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal Action<Transform, Vector3> set;
	internal Vector3 from, to;
	internal float time, passed;
	internal bool pingPong, useEstimatedTime;
	/// <summary>Legs still to run; -1 runs for ever.</summary>
	internal int loopsLeft;
	public Action onComplete;

	public LTDescr setLoopPingPong() { pingPong = true; loopsLeft = -1; return this; }
	/// <summary>With ping-pong each way there or back counts as one loop.</summary>
	public LTDescr setLoopCount(int loops) { loopsLeft = loops; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	/// <summary>True runs on real time, so the tween goes on while the game is paused.</summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }

	/// <summary>Moves one frame on; false once it has ended.</summary>
	internal bool Update() {
		if (!target)
			return false;
		passed += useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		set(target.transform, Vector3.Lerp(from, to, time > 0f ? passed / time : 1f));
		if (passed < time)
			return true;
		if (loopsLeft == -1 || --loopsLeft > 0) {
			passed = 0f;
			if (pingPong) {
				Vector3 start = from;
				from = to;
				to = start;
			}
			return true;
		}
		if (onComplete != null)
			onComplete();
		return false;
	}
}

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject runner;

	void Update() {
		foreach (LTDescr tween in tweens.ToList())
			if (!tween.Update())
				tweens.Remove(tween);
	}

	static LTDescr Add(GameObject target, float time, Func<Transform, Vector3> get, Action<Transform, Vector3> set, Func<Vector3, Vector3> end) {
		if (!runner) {
			tweens.Clear();
			runner = new GameObject("~LeanTween");
			runner.AddComponent<LeanTween>();
		}
		Vector3 start = get(target.transform);
		LTDescr tween = new LTDescr { target = target, set = set, from = start, to = end(start), time = time, loopsLeft = 1 };
		tweens.Add(tween);
		return tween;
	}

	static Vector3 LocalPosition(Transform t) { return t.localPosition; }
	static void SetLocalPosition(Transform t, Vector3 v) { t.localPosition = v; }
	static Vector3 LocalEuler(Transform t) { return t.localEulerAngles; }
	static void SetLocalEuler(Transform t, Vector3 v) { t.localEulerAngles = v; }

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
		return Add(gameObject, time, LocalPosition, SetLocalPosition, v => new Vector3(to, v.y, v.z));
	}
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) {
		return Add(gameObject, time, LocalPosition, SetLocalPosition, v => new Vector3(v.x, to, v.z));
	}
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, time, LocalPosition, SetLocalPosition, v => to);
	}
	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, time, t => t.position, (t, v) => t.position = v, v => to);
	}
	public static LTDescr rotateX(GameObject gameObject, float to, float time) {
		return Add(gameObject, time, LocalEuler, SetLocalEuler, v => new Vector3(to, v.y, v.z));
	}
	public static LTDescr rotateY(GameObject gameObject, float to, float time) {
		return Add(gameObject, time, LocalEuler, SetLocalEuler, v => new Vector3(v.x, to, v.z));
	}
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, time, t => t.localScale, (t, v) => t.localScale = v, v => to);
	}

	public static bool isTweening(GameObject gameObject) { return tweens.Any(tween => tween.target == gameObject); }
}
