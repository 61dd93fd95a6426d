// Stand-in for NGUI: a sprite widget, with this project's ChangeSprite. Written from the callers in src/.
using UnityEngine;

public class UISprite : UIWidget {
	public string spriteName;
	public float fillAmount = 1f;

	// The project's own addition: another sprite, shown at the given size.
	public void ChangeSprite(string name, Vector3 size) {
		spriteName = name;
		transform.localScale = size;
	}
}
