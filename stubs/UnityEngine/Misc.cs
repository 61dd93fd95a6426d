// Stand-in for the Unity engine (UnityEngine): Time, Input, Screen, Application, Debug, PlayerPrefs, and the
// plain state-keeping stand-ins (audio, particles, animation, materials, meshes, renderers, textures, WWW).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		internal static float gameTime, delta, realtime;
		public static float timeScale = 1f;
		public static float time { get { return gameTime; } }
		public static float deltaTime { get { return delta; } }
		public static float realtimeSinceStartup { get { return realtime; } }
	}

	public enum KeyCode { None, Space, Escape, Alpha1, Alpha2, Alpha3, A, B, C, X, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		internal static bool fingerDown, touchedSinceFrame, wasDown, touching;
		internal static Vector2 fingerPos, lastPos;
		static Touch touch;

		internal static void Clear() {
			pressed.Clear(); keys.Clear();
			fingerDown = touchedSinceFrame = wasDown = touching = false;
			fingerPos = lastPos = Vector2.zero;
		}
		internal static void BeginFrame() {
			keys.Clear(); keys.UnionWith(pressed); pressed.Clear();
			bool down = fingerDown || (touchedSinceFrame && !wasDown);
			touching = down || wasDown;
			TouchPhase phase = !down ? TouchPhase.Ended : !wasDown ? TouchPhase.Began
				: fingerPos != lastPos ? TouchPhase.Moved : TouchPhase.Stationary;
			touch = new Touch { position = fingerPos, phase = phase };
			wasDown = down;
			lastPos = fingerPos;
			touchedSinceFrame = false;
		}

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index) {
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			return touch;
		}
		public static Touch[] touches { get { return touching ? new[] { touch } : new Touch[0]; } }
		public static Vector3 mousePosition { get { return fingerPos; } }
		public static bool GetMouseButton(int button) { return button == 0 && touching && touch.phase != TouchPhase.Ended; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touching && touch.phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touching && touch.phase == TouchPhase.Ended; }
	}

	public static class Screen {
		/// <summary>
		/// The screen is always 480 by 800 pixels in this stub, whereas Unity reports the real size
		/// of the display or window.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		/// <summary>
		/// The platform is always Android here, whichever machine runs the code, unlike Unity,
		/// which reports the platform it is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// This is always true here; in Unity it is false in edit mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static string streamingAssetsPath { get { return Host.StreamingAssetsPath; } }
		// as in Unity, the level is loaded at the end of the frame
		public static void LoadLevel(string name) { Engine.loads.Add(new KeyValuePair<string, AsyncOperation>(name, new AsyncOperation { frame = Engine.frameCount - 1 })); }
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { frame = Engine.frameCount };
			Engine.loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}
		public static void Quit() { Host.QuitAsked = true; }
	}

	public static class Debug {
		public static void Log(object message) { Host.Logs.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings go into the same log list as plain messages in this stub, whereas Unity logs
		/// them with the warning type.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); Host.Errors.Add(message == null ? "Null" : message.ToString()); }
	}

	// kept in a text file, one "type<TAB>key<TAB>value" a line, written on every change
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path) {
			file = path;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] p = line.Split(new[] { '\t' }, 3);
				if (p.Length < 3) continue;
				string v = p[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
				values[p[1]] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
					: p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
			}
		}
		static void Write() {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			var lines = new List<string>();
			foreach (var kv in values) {
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = Convert.ToString(kv.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
				lines.Add(t + "\t" + kv.Key + "\t" + v);
			}
			File.WriteAllLines(file, lines);
		}
		// without Host.Reset: the file PLAYERPREFS_FILE names, else one in the user's application data
		static void EnsureLoaded() {
			if (file != null) return;
			string f = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			Load(string.IsNullOrEmpty(f) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VerticalShooter", "PlayerPrefs.txt") : f);
		}
		static T Get<T>(string key, T def) { EnsureLoaded(); object v; return values.TryGetValue(key, out v) && v is T ? (T)v : def; }
		static void Set(string key, object v) { EnsureLoaded(); values[key] = v; Write(); }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { EnsureLoaded(); return values.ContainsKey(key); }
		public static void DeleteAll() { EnsureLoaded(); values.Clear(); Write(); }
		public static void Save() { EnsureLoaded(); Write(); }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		bool playing;
		/// <summary>
		/// This stays true until Stop is called in this stub, unlike Unity, where a clip that is
		/// not looping stops counting as playing once it ends.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; if (clip != null) Host.Sounds.Add(clip.name); }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { if (clip != null) Host.Sounds.Add(clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { if (clip != null) Host.Sounds.Add(clip.name); }
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public float maxEnergy = 1f;
	}

	public sealed class Animation : Behaviour {
		public string clip = "";
		string playing;
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		/// <summary>
		/// Both overloads always return true here and accept any name, whereas Unity returns false
		/// when the animation cannot be played.
		/// </summary>
		public bool Play() { playing = clip; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	public class Texture : Object {
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
	}
	public sealed class Texture2D : Texture {
		public Texture2D(int width, int height) { w = width; h = height; }
	}

	public class Material : Object {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) {
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
		}
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; floats.TryGetValue(propertyName, out v); return v; }
		/// <summary>
		/// Only the main texture keeps an offset or scale in this stub, and other property names
		/// are ignored, unlike Unity, which stores these per texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	public sealed class Mesh : Object {
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
	}
	public sealed class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		bool instanced;
		// as in Unity, the first use of .material gives this renderer a copy of its own
		public Material material {
			get {
				if (!instanced && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}
	}
	public sealed class MeshRenderer : Renderer { }

	public static class RenderSettings {
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	// reads local files ("file://" URLs or plain paths) at once; a texture's size comes from the PNG header
	public sealed class WWW {
		byte[] data;
		public WWW(string url) {
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { data = File.ReadAllBytes(path); } catch (Exception) { error = "Couldn't open file " + path; }
		}
		public string error { get; private set; }
		public Texture2D texture {
			get {
				if (data == null || data.Length < 24) return new Texture2D(8, 8);
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}
		public void Dispose() { data = null; }
		int BigEndian(int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}
}
