using System;
using UnityEngine;

/// <summary>
/// Slides a panel between the local positions of its array, such as 0 shown and 1 hidden.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] positions;
	public float time = 0.5f;

	/// <summary>
	/// Slides on real time, so a panel still moves while the game is paused.
	/// </summary>
	public void MoveToPostion(int index) {
		MoveToPostion(index, true, time, null);
	}

	public void MoveToPostion(int index, bool useEstimatedTime, float slideTime, Action onComplete) {
		LeanTween.moveLocal(gameObject, positions[index], slideTime).setUseEstimatedTime(useEstimatedTime).setOnComplete(onComplete);
	}
}
