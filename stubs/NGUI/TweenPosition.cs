// Stand-in for NGUI: tweens the local position. Written from the callers in src/.
using UnityEngine;

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) {
		transform.localPosition = Vector3.Lerp(from, to, t);
	}

	// Moves go from where it is to pos over duration seconds.
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = BeginTween<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}
