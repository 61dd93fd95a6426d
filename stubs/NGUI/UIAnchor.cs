// Stand-in for NGUI: the screen side a widget is anchored to, kept as state. Written from the callers
// in src/.
using UnityEngine;

public class UIAnchor : MonoBehaviour {
	public enum Side { Center, Left, Bottom }

	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;
}
