// Stand-in for NGUI: base of scripts that count real time while the game's time is scaled or stopped.
// Written from the callers in src/ (GameWin, GameFail).
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour {
	float lastTime;
	bool counting;

	// Real seconds since the last call (0 on the first call).
	protected float UpdateRealTimeDelta() {
		float now = Time.realtimeSinceStartup;
		float delta = counting ? now - lastTime : 0f;
		lastTime = now;
		counting = true;
		return delta;
	}
}
