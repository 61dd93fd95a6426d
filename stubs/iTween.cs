// Stand-in for iTween (the tweening library two screens use): ValueTo and RotateTo on scaled game time,
// linear. Written from the callers in src/ (WaitStart, SelectPlane, GameRun), not from iTween's code.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	// What this component tweens: a value handed to onupdate, or its object's rotation.
	public bool rotate;
	public float from;
	public float to;
	public Vector3 fromAngles;
	public Vector3 toAngles;
	public float time = 1f;
	public float elapsed;
	public string onupdate;
	public GameObject onupdatetarget;
	public string oncomplete;
	public GameObject oncompletetarget;

	// Pairs of key and value into a table.
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Sends onupdate each frame with a value going from "from" to "to" over "time" seconds, then oncomplete.
	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args);
		tween.from = System.Convert.ToSingle(args["from"]);
		tween.to = System.Convert.ToSingle(args["to"]);
		tween.onupdate = (string)args["onupdate"];
		tween.onupdatetarget = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : target;
	}

	// Turns target to the angles "x", "y", "z" given (the others stay) over "time" seconds, then oncomplete.
	public static void RotateTo(GameObject target, Hashtable args) {
		iTween tween = Launch(target, args);
		tween.rotate = true;
		tween.fromAngles = target.transform.eulerAngles;
		tween.toAngles = tween.fromAngles;
		if (args.ContainsKey("x")) tween.toAngles.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.toAngles.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.toAngles.z = System.Convert.ToSingle(args["z"]);
	}

	static iTween Launch(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		if (args.ContainsKey("time")) tween.time = System.Convert.ToSingle(args["time"]);
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		return tween;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (rotate) {
			transform.eulerAngles = new Vector3(Turn(fromAngles.x, toAngles.x, t), Turn(fromAngles.y, toAngles.y, t), Turn(fromAngles.z, toAngles.z, t));
		} else if (onupdate != null) {
			onupdatetarget.SendMessage(onupdate, from + (to - from) * t, SendMessageOptions.DontRequireReceiver);
		}
		if (t >= 1f) {
			if (oncomplete != null)
				oncompletetarget.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
			Destroy(this);
		}
	}

	// The angle a fraction t of the short way from a to b, in degrees.
	static float Turn(float a, float b, float t) {
		float d = ((b - a) % 360f + 540f) % 360f - 180f;
		return a + d * t;
	}
}
