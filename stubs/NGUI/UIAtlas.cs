// Stand-in for NGUI: an atlas, a list of named sprites with their UV rectangles. Written from the
// callers in src/.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour {
	[System.Serializable]
	public class Sprite {
		public string name;
		public Rect inner;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	// The sprite of that name, or null.
	public Sprite GetSprite(string name) {
		foreach (Sprite sprite in spriteList)
			if (sprite.name == name) return sprite;
		return null;
	}
}
