// The console host: the engine's part only. It loads the first scene, runs frames and passes the
// commands typed on stdin, one a line, to the game as a player's input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	static GameObject held;

	static void Main () {
		Scenes.Start(null);
		Host.Run(0.6f);
		Report();
		string line;
		while((line = Console.ReadLine()) != null){
			string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(a.Length == 0)
				continue;
			if(a[0] == "quit")
				break;
			Console.WriteLine("> " + line.Trim());
			try {
				Do(a);
			} catch(Exception e) {
				Console.WriteLine("? " + e.Message);
			}
			Report();
			if(Host.QuitAsked)
				break;
		}
	}

	public static void Do (string[] a) {
		switch(a[0]){
		case "press":
			GameObject go = Find(string.Join(" ", a, 1, a.Length - 1));
			Host.Tap(go);
			Host.Run(0.1f);
			break;
		case "hold":
			GameObject target = Find(string.Join(" ", a, 1, a.Length - 3));
			Host.Touch(new Vector2(Number(a[a.Length - 2]), Number(a[a.Length - 1])));
			if(target != held){
				Lift();
				held = target;
				held.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			}
			Host.Run(0.1f);
			break;
		case "release":
			Host.Release();
			Lift();
			Host.Run(0.1f);
			break;
		case "key":
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
			Host.Frame(0.05f);
			break;
		case "wait":
			Host.Run(Number(a[1]));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("? press NAME | hold NAME X Y | release | key NAME | wait SECONDS | show | quit");
			break;
		}
	}

	static float Number (string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Lift () {
		if(held)
			held.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		held = null;
	}

	/// <summary>
	/// The active button NAME on the screen whose collider, if it has one, is on; the last opened
	/// screen first.
	/// </summary>
	static GameObject Find (string name) {
		Transform screens = UIManager.UIManagerScript.uiParent;
		for(int i = screens.childCount - 1; i >= 0; i--){
			GameObject go = Find(screens.GetChild(i), name);
			if(go)
				return go;
		}
		throw new Exception("no button " + name + " to tap");
	}

	static GameObject Find (Transform t, string name) {
		if(!t.gameObject.activeSelf)
			return null;
		Collider box = t.GetComponent<Collider>();
		if(t.name == name && (t.GetComponent<MyUIButton>() || t.GetComponent<MyUIButton1>()) && (!box || box.enabled) && OnScreen(t))
			return t.gameObject;
		foreach(Transform child in t){
			GameObject go = Find(child, name);
			if(go)
				return go;
		}
		return null;
	}

	/// <summary>
	/// Within Screen.width by Screen.height around the UI's centre.
	/// </summary>
	static bool OnScreen (Transform t) {
		Vector3 p = UIManager.UIManagerScript.uiParent.InverseTransformPoint(t.position);
		return Mathf.Abs(p.x) <= Screen.width / 2f && Mathf.Abs(p.y) <= Screen.height / 2f;
	}

	/// <summary>
	/// The open screens and the text of their visible labels.
	/// </summary>
	static void Show () {
		foreach(Transform screen in UIManager.UIManagerScript.uiParent){
			if(!screen.gameObject.activeSelf)
				continue;
			Console.WriteLine(screen.name);
			foreach(UILabel label in screen.GetComponentsInChildren<UILabel>())
				if(label.enabled && label.alpha > 0f && label.text != "")
					Console.WriteLine("  " + label.transform.parent.name + "/" + label.name + ": " + label.text.Replace("\n", " "));
		}
	}

	/// <summary>
	/// What was logged as an error and what sounded since the last command; a run of the same sound
	/// is counted.
	/// </summary>
	static void Report () {
		foreach(string e in Host.Errors)
			Console.WriteLine("error: " + e);
		for(int i = 0, n; i < Host.Sounds.Count; i += n){
			for(n = 1; i + n < Host.Sounds.Count && Host.Sounds[i + n] == Host.Sounds[i]; n++);
			Console.WriteLine("sound: " + Host.Sounds[i] + (n > 1 ? " x" + n : ""));
		}
		Host.Errors.Clear();
		Host.Sounds.Clear();
	}
}
