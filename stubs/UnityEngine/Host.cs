// Stand-in for the Unity engine (UnityEngine): the host API through which the console host and the tests
// drive the engine (scenes, prefabs, frames, input, and what was logged and played).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Host {
		public static List<string> Logs = new List<string>();
		public static List<string> Errors = new List<string>();
		public static List<string> Sounds = new List<string>();
		// set by Application.Quit: the host stops the player after the command that asked it
		public static bool QuitAsked;
		public static string StreamingAssetsPath = FindStreamingAssets();

		static string FindStreamingAssets() {
			for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent) {
				string p = Path.Combine(d.FullName, "StreamingAssets");
				if (Directory.Exists(p)) return p;
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
		}

		public static void Reset(string prefsFile) {
			Engine.Reset();
			Logs.Clear();
			Errors.Clear();
			Sounds.Clear();
			QuitAsked = false;
			PlayerPrefs.Load(prefsFile);
		}

		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void LoadScene(string name) { Engine.LoadScene(name); }

		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static void Frame(float dt) { Engine.Frame(dt); }
		public static void Run(float seconds, float dt = 0.05f) {
			float end = Time.realtime + seconds - dt * 0.001f;
			while (Time.realtime < end) Engine.Frame(dt);
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
		public static void Touch(Vector2 screenPos) { Input.fingerDown = true; Input.touchedSinceFrame = true; Input.fingerPos = screenPos; }
		public static void Release() { Input.fingerDown = false; }
		public static void Tap(GameObject go) {
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
