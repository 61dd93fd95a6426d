// Stand-in for NGUI: its math helpers. Written from the callers in src/.
using UnityEngine;

public static class NGUIMath {
	// A UV rectangle (0..1, from the bottom) in pixels of a width x height texture, counted from the top.
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round) {
		Rect pixels = new Rect(rect.x * width, (1f - rect.y - rect.height) * height, rect.width * width, rect.height * height);
		if (round) pixels = new Rect(Mathf.Round(pixels.x), Mathf.Round(pixels.y), Mathf.Round(pixels.width), Mathf.Round(pixels.height));
		return pixels;
	}
}
