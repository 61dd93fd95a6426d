// Stand-in for NGUI: its static helpers. Written from the callers in src/.
using UnityEngine;

public static class NGUITools {
	public static void PlaySound(AudioClip clip) {
		PlaySound(clip, 1f, 1f);
	}

	public static void PlaySound(AudioClip clip, float volume) {
		PlaySound(clip, volume, 1f);
	}

	// Plays the clip once through the engine's audio.
	public static void PlaySound(AudioClip clip, float volume, float pitch) {
		if (clip != null) AudioSource.PlayClipAtPoint(clip, Vector3.zero, volume);
	}

	// True activates go with everything under it; false deactivates go.
	public static void SetActive(GameObject go, bool state) {
		if (state) foreach (Transform child in go.transform) SetActive(child.gameObject, true);
		go.SetActive(state);
	}
}
