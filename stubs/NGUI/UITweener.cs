// Stand-in for NGUI: the tween base. Tweens run on real time (Time.realtimeSinceStartup), so they also
// finish while Time.timeScale is 0. Written from the callers in src/, not from NGUI's code.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	// 0 at `from`, 1 at `to`; forward plays towards 1.
	[SerializeField] float factor;
	[SerializeField] bool forward = true;
	float lastTime;

	protected void OnEnable() {
		lastTime = Time.realtimeSinceStartup;
	}

	protected void Update() {
		float now = Time.realtimeSinceStartup;
		float delta = now - lastTime;
		lastTime = now;
		float step = duration > 0f ? delta / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(Curve(factor));
		if (factor == (forward ? 1f : 0f)) {
			enabled = false;
			// The receiver hears the tween object's name (MainMenu's AnimaFinish tells its tweens apart by it).
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, name, SendMessageOptions.DontRequireReceiver);
		}
	}

	float Curve(float f) {
		switch (method) {
		case Method.EaseIn: return f * f;
		case Method.EaseOut: return 1f - (1f - f) * (1f - f);
		case Method.EaseInOut: return f * f * (3f - 2f * f);
		}
		return f;
	}

	// Puts the tweened value at the point t (0 = from, 1 = to).
	protected abstract void Sample(float t);

	// Plays towards `to` (true) or back towards `from` (false), from where it stands.
	public void Play(bool forward) {
		this.forward = forward;
		enabled = true;
	}

	// Plays the other way: back from the end, forward from the start, else against its direction.
	public void Toggle() {
		if (factor >= 1f) Play(false);
		else if (factor <= 0f) Play(true);
		else Play(!forward);
	}

	// Back to the start of the current direction.
	public void Reset() {
		factor = forward ? 0f : 1f;
		Sample(Curve(factor));
	}

	protected static T BeginTween<T>(GameObject go, float duration) where T : UITweener {
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		tween.forward = true;
		tween.enabled = true;
		return tween;
	}
}
