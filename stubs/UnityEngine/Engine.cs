// Stand-in for the Unity engine (UnityEngine): the player loop behind Host — life cycle, messages,
// coroutines, invokes, destroys and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;        // resumes no earlier than this frame
		internal float until;      // WaitForSeconds: game time
		internal object waitFor;   // Coroutine / AsyncOperation / WWW
	}
	public class AsyncOperation : YieldInstruction {
		internal bool done;
		internal int frame;   // the frame it was asked for; the level loads at the end of a later frame
		public bool isDone { get { return done; } }
	}

	internal static class Engine {
		internal class Call { public MonoBehaviour owner; public string name; public float due, repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static bool holding;   // a scene builder runs: no Awake/OnEnable yet
		internal static int frameCount;
		const float Eps = 1e-4f;   // summed frame times land on the due time despite float rounding

		internal static void Register(Component c) {
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			else if (c is Collider) colliders.Add((Collider)c);
			else if (c is Rigidbody) bodies.Add((Rigidbody)c);
			else if (c is Camera) cameras.Add((Camera)c);
		}

		// --- life cycle ----------------------------------------------------------------------------------
		internal static void Sync(GameObject go) {
			if (holding || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Sync((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray()) Sync(t.gameObject);
		}
		internal static void Sync(MonoBehaviour b) {
			if (holding || b.destroyed) return;
			GameObject go = b.gameObject;
			bool act = go.activeInHierarchy && go.inScene;
			if (act && !b.awoken) { b.awoken = true; Message(b, "Awake"); }
			bool now = act && b.enabled && !b.destroyed;
			if (now == b.live) return;
			b.live = now;
			if (!now && !go.activeInHierarchy) coroutines.ForEach(c => { if (c.owner == (object)b) c.done = true; });
			Message(b, now ? "OnEnable" : "OnDisable");
		}

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		// the methods of that name, most derived first (private ones of base classes too)
		static MethodInfo[] Methods(Type type, string name) {
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] ms;
			if (byName.TryGetValue(name, out ms)) return ms;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			return byName[name] = list.ToArray();
		}
		internal static MethodInfo FindMethod(Type type, string name, object value) {
			foreach (MethodInfo m in Methods(type, name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) return m;
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
			}
			return null;
		}
		internal static object Invoke(MonoBehaviour b, MethodInfo m, object value) {
			try {
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
				return null;
			}
		}
		internal static void LogException(Exception e) {
			string where = e.TargetSite != null ? " (at " + e.TargetSite.DeclaringType + "." + e.TargetSite.Name + ")" : "";
			string text = e.GetType().Name + ": " + e.Message + where;
			Host.Logs.Add(text);
			Host.Errors.Add(text);
		}
		// a life-cycle or message call without argument; an IEnumerator result runs as a coroutine
		internal static void Message(MonoBehaviour b, string name) {
			MethodInfo m = FindMethod(b.GetType(), name, null);
			if (m == null || m.GetParameters().Length != 0) return;
			IEnumerator e = Invoke(b, m, null) as IEnumerator;
			if (e != null) StartCoroutine(b, e);
		}
		internal static bool Deliver(GameObject go, string name, object value) {
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name, value);
				if (m == null) continue;
				got = true;
				IEnumerator e = Invoke(b, m, value) as IEnumerator;
				if (e != null) StartCoroutine(b, e);
			}
			return got;
		}

		// --- coroutines ----------------------------------------------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine) {
			if (routine == null) return null;
			if (!b.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c) {
			bool more = false;
			try { more = c.routine.MoveNext(); } catch (Exception e) { LogException(e); }
			if (!more) {
				c.done = true;   // whoever waits on it goes on in the same frame
				foreach (Coroutine w in coroutines.ToArray()) if (w.waitFor == c && !w.done && frameCount >= w.frame) Step(w);
				return;
			}
			object y = c.routine.Current;
			c.frame = frameCount + 1;
			c.waitFor = y is Coroutine || y is AsyncOperation || y is WWW ? y : null;
			c.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
		}
		static bool Ready(Coroutine c) {
			if (frameCount < c.frame || Time.time + Eps < c.until) return false;
			if (c.waitFor is Coroutine) return ((Coroutine)c.waitFor).done;
			if (c.waitFor is AsyncOperation) return ((AsyncOperation)c.waitFor).isDone;
			// A yielded WWW ends up here, so the coroutine goes on in the next frame without
			// waiting for the download. Unity waits until the download is done.
			return true;
		}

		// --- the frame -----------------------------------------------------------------------------------
		internal static void Frame(float dt) {
			frameCount++;
			Input.BeginFrame();
			// Real time here is the sum of the frame lengths passed in, not the wall clock that
			// Unity's realtimeSinceStartup follows.
			Time.realtime += dt;
			Time.delta = dt * Time.timeScale;
			Time.gameTime += Time.delta;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && !b.started && !b.destroyed) { b.started = true; Message(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Message(b, "Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Call call in invokes.ToArray()) {
				if (call.owner.destroyed) { invokes.Remove(call); continue; }
				if (Time.time + Eps < call.due) continue;
				if (call.repeat > 0) call.due += call.repeat; else invokes.Remove(call);
				MethodInfo m = FindMethod(call.owner.GetType(), call.name, null);
				if (m != null) Invoke(call.owner, m, null);
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.live && b.started && !b.destroyed) Message(b, "LateUpdate");
			// Physics steps once per frame here, after LateUpdate. Unity runs its fixed-step
			// physics before Update, zero or more times in a frame.
			Physics.Step();
			var due = destroyQueue.FindAll(d => Time.time + Eps >= d.Value);
			destroyQueue.RemoveAll(d => Time.time + Eps >= d.Value);
			foreach (var d in due) DestroyNow(d.Key);
			foreach (var l in loads.ToArray())
				if (frameCount > l.Value.frame) { loads.Remove(l); LoadScene(l.Key); l.Value.done = true; }
		}

		internal static void DestroyNow(Object o) {
			if (o == null) return;
			GameObject go = o as GameObject;
			if (go != null) {
				Transform p = go.transform.parentT;
				if (p != null) p.children.Remove(go.transform);
				go.transform.parentT = null;
				Kill(go);
				return;
			}
			Component c = o as Component;
			if (c == null) { o.destroyed = true; return; }
			if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
			c.gameObject.components.Remove(c);
			KillComponent(c);
		}
		static void Kill(GameObject go) {
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in go.components.ToArray()) KillComponent(c);
			go.destroyed = true;
			objects.Remove(go);
		}
		static void KillComponent(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				if (b.live) { b.live = false; Message(b, "OnDisable"); }
				if (b.awoken) Message(b, "OnDestroy");
				behaviours.Remove(b);
				coroutines.ForEach(r => { if (r.owner == (object)b) r.done = true; });
				invokes.RemoveAll(r => r.owner == (object)b);
			}
			colliders.Remove(c as Collider);
			bodies.Remove(c as Rigidbody);
			cameras.Remove(c as Camera);
			c.destroyed = true;
		}

		internal static void LoadScene(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentT == null && !go.asset && !go.keep) DestroyNow(go);
			holding = true;
			try { build(); } catch (Exception e) { LogException(e); } finally { holding = false; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentT == null && !go.asset) Sync(go);
		}

		internal static void Reset() {
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear(); cameras.Clear();
			coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); scenes.Clear(); loads.Clear();
			Physics.touching.Clear();
			holding = false;
			frameCount = 0;
			Time.realtime = Time.gameTime = Time.delta = 0f;
			Time.timeScale = 1f;
			Input.Clear();
		}
	}
}
