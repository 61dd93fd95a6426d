// Stand-in for the Unity engine (UnityEngine): cameras and their projections, box colliders, raycasts with
// layer masks, trigger messages and rigidbody velocity.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Camera : Behaviour {
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);   // normalized viewport

		public static Camera main {
			get {
				foreach (Camera c in Engine.cameras)
					if (c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy && c.gameObject.inScene) return c;
				return null;
			}
		}
		[System.Obsolete("use Camera.main")] public static Camera mainCamera { get { return main; } }

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float aspect { get { Rect r = pixelRect; return r.width / r.height; } }
		// half the view's height at distance z from the camera
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeight(p.z);
			Rect r = pixelRect;
			return new Vector3(r.x + (p.x / (hh * aspect) + 1f) * 0.5f * r.width, r.y + (p.y / hh + 1f) * 0.5f * r.height, p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Rect r = pixelRect;
			float hh = HalfHeight(position.z);
			Vector3 p = new Vector3(((position.x - r.x) / r.width * 2f - 1f) * hh * aspect, ((position.y - r.y) / r.height * 2f - 1f) * hh, position.z);
			return transform.position + transform.rotation * p;
		}
	}

	public struct LayerMask {
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int m) { return new LayerMask { mask = m }; }
		/// <summary>
		/// Only the layer names in this table are known here, so any other name gives -1, whereas
		/// Unity reads the names from the project's layer settings.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Enemy" };
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public struct RaycastHit {
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && gameObject.inScene; } }
	}

	public sealed class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;

		// the box's world centre, unit axes and half extents (scaled by the transform)
		internal void Box(out Vector3 c, out Vector3[] axes, out Vector3 half) {
			Transform t = transform;
			Quaternion r = t.rotation;
			Vector3 s = t.lossyScale;
			c = t.TransformPoint(center);
			axes = new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
			half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
		}

		// slab test in the box's frame; the distance along the (unit) ray, or -1 (as in Unity, a ray that
		// starts inside the box does not hit it)
		internal float Intersect(Vector3 origin, Vector3 dir) {
			Vector3 c; Vector3[] axes; Vector3 half;
			Box(out c, out axes, out half);
			float tmin = float.MinValue, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float o = Vector3.Dot(origin - c, axes[i]), d = Vector3.Dot(dir, axes[i]), h = half[i];
				if (Mathf.Abs(d) < 1e-8f) { if (o < -h || o > h) return -1f; continue; }
				float t1 = (-h - o) / d, t2 = (h - o) / d;
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Mathf.Max(tmin, t1);
				tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return -1f;
			}
			return tmin >= 0f ? tmin : -1f;
		}

		// separating-axis test of two oriented boxes
		internal bool Overlaps(BoxCollider other) {
			Vector3 ca, ha, cb, hb; Vector3[] a, b;
			Box(out ca, out a, out ha);
			other.Box(out cb, out b, out hb);
			var tests = new List<Vector3>(a);
			tests.AddRange(b);
			foreach (Vector3 x in a) foreach (Vector3 y in b) tests.Add(Vector3.Cross(x, y));
			Vector3 d = cb - ca;
			if (d.magnitude > ha.magnitude + hb.magnitude) return false;
			foreach (Vector3 axis in tests) {
				if (axis.sqrMagnitude < 1e-8f) continue;
				float ra = 0, rb = 0;
				for (int i = 0; i < 3; i++) { ra += ha[i] * Mathf.Abs(Vector3.Dot(a[i], axis)); rb += hb[i] * Mathf.Abs(Vector3.Dot(b[i], axis)); }
				if (Mathf.Abs(Vector3.Dot(d, axis)) > ra + rb) return false;
			}
			return true;
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity;
	}

	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool got = false;
			foreach (Collider c in Engine.colliders) {
				// Only box colliders can be hit in this stub, while Unity's raycast tests every
				// collider shape.
				BoxCollider box = c as BoxCollider;
				if (box == null || !c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = box.Intersect(origin, dir);
				if (t < 0 || t > distance || (got && t >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { distance = t, collider = c };
				got = true;
			}
			return got;
		}

		// after the updates: bodies move by their velocity; new overlaps involving a trigger send OnTriggerEnter
		internal static void Step() {
			// Bodies move only by their velocity here, with no gravity, mass or collision
			// response, unlike Unity's rigidbodies, which fall under gravity by default.
			foreach (Rigidbody b in Engine.bodies.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.inScene)
					b.transform.position += b.velocity * Time.deltaTime;
			var live = Engine.colliders.FindAll(c => c.Live && c is BoxCollider);
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					// Any two boxes where one is a trigger count here, even without a rigidbody,
					// whereas Unity sends trigger messages only when at least one of the pair has
					// one.
					if (!(a.isTrigger || b.isTrigger) || !((BoxCollider)a).Overlaps((BoxCollider)b)) continue;
					var pair = (a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching.Clear();
			touching.UnionWith(now);
			// Only OnTriggerEnter is sent in this stub, and Unity's OnTriggerStay and
			// OnTriggerExit never arrive.
			foreach (var p in entered) {
				if (p.Item1.Live && p.Item2.Live) p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2, SendMessageOptions.DontRequireReceiver);
				if (p.Item1.Live && p.Item2.Live) p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
