// Stand-in for the Unity engine (UnityEngine): Object (null semantics of destroyed objects, Instantiate with
// serialized-field copying and reference remapping, Destroy at the end of the frame), and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string m_Name = "";
		internal bool destroyed;

		public string name {
			get { Component c = this as Component; return c != null ? c.gameObject.name : m_Name; }
			set { Component c = this as Component; if (c != null) c.gameObject.name = value; else m_Name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, true, position, rotation);
		}
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (obj != null) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		// the first one found on an active object in the scene
		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy && go.inScene)
					foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		// --- cloning: the hierarchy, its components and their serialized fields -----------------------------
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).gameObject;
			// A plain member-wise copy here, so reference fields such as a Material's float table
			// stay shared with the original; Unity's Instantiate gives an independent copy.
			if (src == null) { Object o = (Object)original.MemberwiseClone(); o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map) {
				Component a = pair.Key as Component;
				if (a == null) continue;
				CopyFields(a, pair.Value, a.GetType(), map);
				((Component)pair.Value).CopyState(a);
			}
			root.transform.localPosition = place ? position : src.transform.position;
			root.transform.localRotation = place ? rotation : src.transform.rotation;
			Engine.Sync(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfField = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.AddQuiet(c.GetType());
			foreach (Transform child in src.transform.children) {
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.parentT = go.transform;
				go.transform.children.Add(cc.transform);
			}
			return go;
		}

		static readonly object NoCopy = new object();

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
					object v = CopyValue(f.GetValue(from), map);
					if (v != NoCopy) f.SetValue(to, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map) {
			if (v == null) return null;
			Object uo = v as Object;
			if ((object)uo != null) { Object m; return map.TryGetValue(uo, out m) ? m : uo; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t.IsValueType || v is string) return v;
			if (t.IsArray && t.GetArrayRank() == 1) {
				Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map); if (e != NoCopy) n.SetValue(e, i); }
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { object c = CopyValue(e, map); l.Add(c == NoCopy ? null : c); }
				return l;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) {
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, t, map);
				return n;
			}
			return NoCopy;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
