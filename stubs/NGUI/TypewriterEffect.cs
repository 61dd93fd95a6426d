// Stand-in for NGUI: added to a label's object, types the label's text on real time, then tells the
// objects above it "writeOver" and removes itself. Written from the callers in src/ (Guide).
using UnityEngine;

public class TypewriterEffect : MonoBehaviour {
	public int charsPerSecond = 40;

	UILabel label;
	string fullText;
	float startTime;

	// The text is read on the first update, so a text set just after AddComponent is the one typed.
	void Update() {
		if (label == null) {
			label = GetComponent<UILabel>();
			fullText = label.text;
			startTime = Time.realtimeSinceStartup;
		}
		int shown = Mathf.Min(fullText.Length, (int)((Time.realtimeSinceStartup - startTime) * charsPerSecond));
		label.text = fullText.Substring(0, shown);
		if (shown == fullText.Length) {
			SendMessageUpwards("writeOver", null, SendMessageOptions.DontRequireReceiver);
			Destroy(this);
		}
	}
}
