// Stand-in for the iTween tweening plug-in, written from the game's calls: ScaleTo and RotateBy
// as a component on the object that runs the tween in scaled time, once, looped or ping-pong.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	Vector3 from, to;
	float time, passed;
	bool isScale;
	LoopType loopType;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>To "scale" (local) over "time"; "looptype" loops when "isloop" is set.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, true, target.transform.localScale);
		tween.to = (Vector3)args["scale"];
		if (args.ContainsKey("isloop") && (bool)args["isloop"] && args.ContainsKey("looptype"))
			tween.loopType = (LoopType)args["looptype"];
	}

	/// <summary>Turns by "x", "y" and "z" whole turns over "time".</summary>
	public static void RotateBy(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, false, target.transform.localEulerAngles);
		tween.to = tween.from + new Vector3(Turns(args, "x"), Turns(args, "y"), Turns(args, "z")) * 360f;
	}

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static float Turns(Hashtable args, string axis) { return args.ContainsKey(axis) ? System.Convert.ToSingle(args[axis]) : 0f; }

	static iTween Launch(GameObject target, Hashtable args, bool isScale, Vector3 from) {
		iTween tween = target.AddComponent<iTween>();
		tween.isScale = isScale;
		tween.from = from;
		tween.time = System.Convert.ToSingle(args["time"]);
		return tween;
	}

	void Update() {
		passed += Time.deltaTime;
		Vector3 value = Vector3.Lerp(from, to, passed / time);
		if (isScale)
			transform.localScale = value;
		else
			transform.localEulerAngles = value;
		if (passed < time)
			return;
		passed = 0f;
		if (loopType == LoopType.pingPong) {
			Vector3 start = from;
			from = to;
			to = start;
		} else if (loopType == LoopType.none) {
			Stop(gameObject);
		}
	}
}
