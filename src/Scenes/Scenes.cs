// The scene and prefab data that Unity keeps as assets, written as code: the scene registry and the builders' helpers.
using UnityEngine;

/// <summary>
/// The game's scenes and prefabs: just the objects, components, field links, names, tags and layers
/// the scripts look up or bind, with blank art.
/// </summary>
public static partial class Scenes {

	/// <summary>
	/// The first scene, the nine levels and the empty scene the screens load on the way out of a level.
	/// Loading asks for "GameScene010" past the ninth level; it is empty like "Null".
	/// </summary>
	public static void Register () {
		Host.RegisterScene("Start", FirstScene);
		for(int i = 1; i <= 9; i++)
			Host.RegisterScene("GameScene0" + i, Level);
		Host.RegisterScene("GameScene010", Empty);
		Host.RegisterScene("Null", Empty);
	}

	/// <summary>
	/// A fresh engine with the saved data kept in prefsFile (null: the default setting), on the
	/// title screen after the first frame.
	/// </summary>
	public static void Start (string prefsFile) {
		Host.Reset(prefsFile);
		Register();
		Host.LoadScene("Start");
	}

	static void Empty () {
	}

	static GameObject Child (Transform parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T> (Transform parent, string name) where T : Component {
		return Child(parent, name).AddComponent<T>();
	}

	static GameObject Inactive (Transform parent, string name) {
		GameObject go = Child(parent, name);
		go.SetActive(false);
		return go;
	}

	static UILabel Label (Transform parent, string name, string text = "") {
		UILabel label = Add<UILabel>(parent, name);
		label.text = text;
		return label;
	}

	static UISprite[] Sprites (Transform parent, string name, int count) {
		UISprite[] sprites = new UISprite[count];
		for(int i = 0; i < count; i++)
			sprites[i] = Add<UISprite>(parent, name + i);
		return sprites;
	}

	/// <summary>
	/// A button that sends its own name to the screen's function when tapped.
	/// </summary>
	static GameObject Button (Transform parent, string name, Component target, string function = "ButtonMessage") {
		GameObject go = Child(parent, name);
		MyUIButton button = go.AddComponent<MyUIButton>();
		button.sendTarget = target.transform;
		button.functionName = function;
		return go;
	}

	static void Buttons (Transform parent, Component target, params string[] names) {
		foreach(string name in names)
			Button(parent, name, target);
	}

	/// <summary>
	/// A button whose collider the screen switches on and off.
	/// </summary>
	static BoxCollider Boxed (GameObject go, bool on) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.enabled = on;
		return box;
	}

	/// <summary>
	/// A tween that waits for its screen to play it; when it ends it calls back, if call is given.
	/// </summary>
	static T Tween<T> (GameObject go, Component receiver, string call) where T : UITweener {
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		tween.duration = 0.3f;
		if(call != null){
			tween.eventReceiver = receiver.gameObject;
			tween.callWhenFinished = call;
		}
		return tween;
	}

	/// <summary>
	/// The usual intro and outro of a screen: one panel scaling in, calling AnimaFinish when it ends.
	/// </summary>
	static UITweener[] Panel (Component screen) {
		return new UITweener[] { Tween<TweenScale>(Child(screen.transform, "panel"), screen, "AnimaFinish") };
	}

	static AudioClip Clip (string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// A prefab with nothing but its name: no line of the game needs more of it.
	/// </summary>
	static GameObject Blank (string name) {
		return Host.Prefab(name);
	}
}
