// Stand-in for NGUI: tweens the local scale. Written from the callers in src/.
using UnityEngine;

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float t) {
		transform.localScale = Vector3.Lerp(from, to, t);
	}

	// Scales go from its scale now to scale over duration seconds.
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
		TweenScale tween = BeginTween<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}
