// Stand-in for NGUI: tweens the alpha of the widget on its object. Written from the callers in src/.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float t) {
		GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, t);
	}
}
