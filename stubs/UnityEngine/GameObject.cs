// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and MonoBehaviour
// (components, activation, tags and layers, Find, messages, Invoke and coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's GameObject, Component, Behaviour and MonoBehaviour on top of a shared
	/// Engine. Each new GameObject gets a Transform as its first component and is added to
	/// Engine.objects. Activation changes, added components and MonoBehaviour enabled changes call
	/// Engine.Sync, while messages, invokes and coroutines are handed to Engine.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool asset;   // root made by Host.Prefab: outside the scene
		internal bool keep;    // DontDestroyOnLoad
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			AddQuiet(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		internal bool inScene { get { return !transform.root.gameObject.asset; } }

		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy {
			get { for (Transform t = transform; t != null; t = t.parentT) if (!t.gameObject.activeSelfField) return false; return true; }
		}
		[Obsolete("use SetActive, activeSelf or activeInHierarchy")] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) { activeSelfField = value; Engine.Sync(this); }
		[Obsolete("use SetActive, which now acts on the children")] public void SetActiveRecursively(bool state) { SetAll(transform, state); Engine.Sync(this); }
		static void SetAll(Transform t, bool state) { t.gameObject.activeSelfField = state; foreach (Transform c in t.children) SetAll(c, state); }

		internal Component AddQuiet(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.Register(c);
			return c;
		}
		public Component AddComponent(Type type) { Component c = AddQuiet(type); Engine.Sync(this); return c; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		/// <summary>
		/// Only each object's own active flag is checked here, so an object under an inactive
		/// parent still yields its components, unlike Unity, which skips objects that are not
		/// active in the hierarchy.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			var list = new List<T>();
			Collect(transform, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list, bool inactive) where T : Component {
			if (!inactive && !t.gameObject.activeSelfField) return;
			foreach (Component c in t.gameObject.components) if (c is T) list.Add((T)c);
			foreach (Transform ch in t.children) Collect(ch, list, inactive);
		}

		// Unity 4's shortcuts
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool got = false;
			for (Transform t = transform; t != null; t = t.parentT) got |= Engine.Deliver(t.gameObject, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Find by name, or by path "a/b/c" ("/a/..." starts at a root); only active objects in the scene
		public static GameObject Find(string name) {
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.objects) {
				if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy || !go.inScene) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) { t = t.parentT; if (t == null || t.name != parts[i]) break; }
				if (i < 0 && (!name.StartsWith("/") || t.parentT == null)) return go;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy && go.inScene) return go;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards(methodName, value, options); }

		// copy hook for Instantiate: state the serialized fields do not hold
		internal virtual void CopyState(Component original) { }
	}

	public class Behaviour : Component {
		[SerializeField] bool m_Enabled = true;
		public bool enabled {
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; MonoBehaviour b = this as MonoBehaviour; if (b != null) Engine.Sync(b); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call { owner = this, name = methodName, due = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Call { owner = this, name = methodName, due = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(c => c.owner == (object)this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(c => c.owner == (object)this && c.name == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(c => c.owner == (object)this && c.name == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}
}
