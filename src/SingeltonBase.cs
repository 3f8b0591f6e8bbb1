using UnityEngine;

/// <summary>
/// Instance is the scene's T, or a new object holding one when the scene has none.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour, new() {

	static T instance;

	public static T Instance {
		get {
			if (!instance)
				instance = FindObjectOfType<T>();
			if (!instance)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
