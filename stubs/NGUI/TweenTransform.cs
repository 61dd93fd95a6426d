// Stand-in for NGUI: moves, turns and scales its object from one transform to another. Written from
// the callers in src/.
using UnityEngine;

public class TweenTransform : UITweener {
	public Transform from;
	public Transform to;

	protected override void Sample(float t) {
		transform.position = Vector3.Lerp(from.position, to.position, t);
		transform.rotation = Quaternion.Lerp(from.rotation, to.rotation, t);
		transform.localScale = Vector3.Lerp(from.localScale, to.localScale, t);
	}
}
