// Stand-in for Unity's camera, renderers and physics: an orthographic view, box colliders, triggers, collisions and gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 2.4f;
		public float nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		static readonly HashSet<GameObject> visible = new HashSet<GameObject>();

		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.Live())
					if (c is Camera && ((Camera)c).enabled && c.gameObject.tag == "MainCamera") return (Camera)c;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// Assumes an orthographic camera without rotation, unlike Unity's, which handles any
			// projection and orientation.
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		// OnBecameVisible and OnBecameInvisible for each object with a Renderer, from the main camera's view.
		internal static void Visibility()
		{
			// Tests the collider bounds, or just the position when there is no collider, against
			// the main camera's orthographic rectangle, whereas Unity uses renderer bounds and
			// counts every camera.
			Camera cam = main;
			if (cam == null) return;
			Vector3 c = cam.transform.position;
			float w = cam.orthographicSize * cam.aspect, h = cam.orthographicSize;
			foreach (Renderer r in Engine.Live().OfType<Renderer>().ToArray())
			{
				GameObject go = r.gameObject;
				if (go.destroyed) continue;
				Collider col = go.collider;
				Vector3 min, max;
				if (col != null) col.Bounds(out min, out max); else min = max = go.transform.position;
				bool now = r.enabled && max.x >= c.x - w && min.x <= c.x + w && max.y >= c.y - h && min.y <= c.y + h;
				if (now == visible.Contains(go)) continue;
				if (now) visible.Add(go); else visible.Remove(go);
				Engine.Deliver(go, now ? "OnBecameVisible" : "OnBecameInvisible", null, false);
			}
			visible.RemoveWhere(go => go.destroyed);
		}
	}

	public class Material
	{
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetTextureOffset(string name, Vector2 offset) { values[name] = offset; }
		public void SetColor(string name, Color color) { values[name] = color; }
		public void SetFloat(string name, float value) { values[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale) / 2;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = c - s;
			max = c + s;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		/// <summary>
		/// Returns the linear velocity for every point, while Unity's also adds the part due to
		/// angular velocity.
		/// </summary>
		public Vector3 GetPointVelocity(Vector3 point) { return velocity; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.Live().OfType<Rigidbody>().ToArray())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
				rb.transform.position += rb.velocity * dt;
			}
			Collider[] all = Engine.Live().OfType<Collider>().Where(c => c.enabled).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.destroyed || b.destroyed || a.gameObject == b.gameObject) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Rigidbody ra = Body(a), rb = Body(b);
					if (ra != null && ra == rb) continue;
					if (!trigger && Moving(ra) == null && Moving(rb) == null) continue;
					Vector3 amin, amax, bmin, bmax;
					a.Bounds(out amin, out amax);
					b.Bounds(out bmin, out bmax);
					// Overlap is tested on x and y only, and depth is ignored.
					float ox = Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x), oy = Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y);
					if (ox < (trigger ? 0 : -0.001f) || oy < (trigger ? 0 : -0.001f)) continue;
					var key = (a, b);
					now.Add(key);
					bool first = !touching.Contains(key);
					if (trigger)
					{
						// Trigger messages are sent even when neither collider has a Rigidbody,
						// which Unity requires. OnTriggerExit, OnCollisionStay and OnCollisionExit
						// are never sent.
						if (first) Both(a, b, "OnTriggerEnter", b, a);
						Both(a, b, "OnTriggerStay", b, a);
						continue;
					}
					Rigidbody mover = Moving(ra) ?? Moving(rb);
					bool aMoves = mover == ra;
					if (ox > 0 && oy > 0)
					{
						float ca = (amin.x + amax.x) / 2 - (bmin.x + bmax.x) / 2, cy = (amin.y + amax.y) / 2 - (bmin.y + bmax.y) / 2;
						if (!aMoves) { ca = -ca; cy = -cy; }
						Vector3 push = ox < oy ? new Vector3(ca >= 0 ? ox : -ox, 0, 0) : new Vector3(0, cy >= 0 ? oy : -oy, 0);
						mover.transform.position += push;
						if (push.x * mover.velocity.x < 0) mover.velocity.x = 0;
						if (push.y * mover.velocity.y < 0) mover.velocity.y = 0;
					}
					if (first) Both(a, b, "OnCollisionEnter", new Collision { collider = b }, new Collision { collider = a });
				}
			touching = now;
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.rigidbody; if (r != null) return r; }
			return null;
		}

		static Rigidbody Moving(Rigidbody r) { return r != null && !r.isKinematic ? r : null; }

		static void Both(Collider a, Collider b, string method, object toA, object toB)
		{
			if (a.gameObject.activeInHierarchy) Engine.Deliver(a.gameObject, method, new[] { toA }, false);
			if (b.gameObject.activeInHierarchy) Engine.Deliver(b.gameObject, method, new[] { toB }, false);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Pause, since no clip ever finishes here.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}
}
