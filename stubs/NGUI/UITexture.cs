// Stand-in for NGUI: a widget that shows a whole texture. Written from the callers in src/.
using UnityEngine;

public class UITexture : UIWidget {
	public Material material;
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	// One unit per texture pixel.
	public void MakePixelPerfect() {
		transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
	}
}
