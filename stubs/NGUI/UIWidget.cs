// Stand-in for NGUI (the UI library the game's menus use): the widget base, its colour and alpha.
// Written from the callers in src/, not from NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}
}
