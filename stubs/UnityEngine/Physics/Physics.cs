// Stand-in for UnityEngine.Physics (Unity is not here): gravity, raycasts against box and sphere
// colliders, and the fixed step: bodies integrated, rested on static colliders, trigger enter/exit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly Vector3 defaultGravity = new Vector3(0f, -9.81f, 0f);
		const int DefaultRaycastLayers = ~(1 << 2);
		const float ContactOffset = 0.01f;

		public static Vector3 gravity = defaultGravity;

		// Trigger pairs overlapping after the last step, by the pair's collider ids.
		static Dictionary<long, (Collider a, Collider b)> overlaps = new Dictionary<long, (Collider, Collider)>();
		internal static int lastColliderId;

		// The project's layer collision matrix (Unity's physics settings), set by the host.
		static readonly bool[,] ignored = new bool[32, 32];

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		static bool Ignored(Shape a, Shape b) => ignored[a.collider.gameObject.layer, b.collider.gameObject.layer];

		internal static void Reset()
		{
			Array.Clear(ignored);
			overlaps.Clear();
			gravity = defaultGravity;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
			int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0f) return false;
			bool found = false;
			float best = maxDistance;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (Object.Dead(c) || !c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
				Shape s = c.Shape();
				if (s != null && s.Ray(origin, d, out float t, out Vector3 n) && t <= best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { m_Point = origin + d * t, m_Normal = n, m_Distance = t, m_Collider = c };
				}
			}
			return found;
		}

		// One fixed step (called by the frame loop after FixedUpdate).
		internal static void Simulate(float dt)
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (Rigidbody rb in Engine.Live<Rigidbody>())
				if (!Object.Dead(rb)) bodies.Add(rb);
			foreach (Rigidbody rb in bodies)
			{
				if (rb.isKinematic) rb.ClearForces();
				else rb.Integrate(dt);
			}

			List<Shape> shapes = new List<Shape>(), statics = new List<Shape>();
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (Object.Dead(c) || !c.enabled) continue;
				Shape s = c.Shape();
				if (s == null) continue;
				s.rb = c.attachedRigidbody;
				shapes.Add(s);
				if (s.rb == null && !c.isTrigger) statics.Add(s);
			}

			// A moving body's solid colliders are pushed out of static solid ones along the shallowest
			// axis of the static shape, and the body's velocity into that face is removed.
			for (int i = 0; i < shapes.Count; i++)
			{
				Rigidbody rb = shapes[i].rb;
				if (rb == null || rb.isKinematic) continue;
				if (!shapes[i].collider.isTrigger)
				{
					Shape cur = shapes[i];
					foreach (Shape st in statics)
						if (!Ignored(cur, st) && Rest(rb, cur, st)) cur = cur.collider.Shape();
				}
			}
			for (int i = 0; i < shapes.Count; i++)
				if (shapes[i].rb != null && !shapes[i].rb.isKinematic)
				{
					Rigidbody rb = shapes[i].rb;
					shapes[i] = shapes[i].collider.Shape();
					shapes[i].rb = rb;
				}

			// Triggers: a trigger and another collider, at least one of them on a body, not the same body.
			Dictionary<long, (Collider a, Collider b)> now = new Dictionary<long, (Collider, Collider)>();
			for (int i = 0; i < shapes.Count; i++)
			{
				Shape a = shapes[i];
				if (a.rb == null) continue;
				for (int j = 0; j < shapes.Count; j++)
				{
					Shape b = shapes[j];
					if (i == j || b.rb == a.rb || (b.rb != null && j < i)) continue;
					if (!a.collider.isTrigger && !b.collider.isTrigger || Ignored(a, b)) continue;
					if (!Overlap(a, b, ContactOffset)) continue;
					int ia = a.collider.Id, ib = b.collider.Id;
					long key = ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia;
					now[key] = (a.collider, b.collider);
				}
			}
			List<(Collider, Collider)> exits = new List<(Collider, Collider)>(), enters = new List<(Collider, Collider)>();
			foreach (KeyValuePair<long, (Collider a, Collider b)> p in overlaps)
				if (!now.ContainsKey(p.Key) && Usable(p.Value.a) && Usable(p.Value.b)) exits.Add(p.Value);
			foreach (KeyValuePair<long, (Collider a, Collider b)> p in now)
				if (!overlaps.ContainsKey(p.Key)) enters.Add(p.Value);
			overlaps = now;
			foreach ((Collider a, Collider b) in exits) Send(a, b, "OnTriggerExit");
			foreach ((Collider a, Collider b) in enters) Send(a, b, "OnTriggerEnter");
		}

		// A collider that is gone, off or inactive leaves its pairs without an exit message.
		static bool Usable(Collider c) => !Object.Dead(c) && c.enabled && c.gameObject.activeInHierarchy;

		// To both colliders' objects and to their bodies' objects when those differ.
		static void Send(Collider a, Collider b, string message)
		{
			for (int k = 0; k < 2; k++)
			{
				Collider self = k == 0 ? a : b, other = k == 0 ? b : a;
				if (!Usable(self)) continue;
				GameObject go = self.gameObject;
				Rigidbody rb = self.attachedRigidbody;
				Engine.SendMessageTo(go, message, other);
				if (rb != null && rb.gameObject != go) Engine.SendMessageTo(rb.gameObject, message, other);
			}
		}

		static bool Rest(Rigidbody rb, Shape body, Shape st)
		{
			for (int k = 0; k < 3; k++)
				if (Math.Abs(body.c[k] - st.c[k]) >= body.Extent(k) + st.Extent(k)) return false;
			float depth = float.MaxValue;
			Vector3 dir = Vector3.zero;
			for (int k = 0; k < 3; k++)
			{
				Vector3 n = st.u[k];
				float p = Vector3.Dot(body.c - st.c, n), e = body.Radius(n), h = st.h[k];
				float up = h - (p - e), down = p + e + h;
				if (up <= 0f || down <= 0f) return false;
				if (up < depth) { depth = up; dir = n; }
				if (down < depth) { depth = down; dir = -n; }
			}
			rb.transform.position += dir * depth;
			float vn = Vector3.Dot(rb.velocity, dir);
			if (vn < 0f) rb.velocity -= dir * vn;
			return true;
		}

		static bool Overlap(Shape a, Shape b, float slack)
		{
			if (a.sphere && b.sphere) return (a.c - b.c).magnitude < a.radius + b.radius + slack;
			if (a.sphere || b.sphere)
			{
				Shape s = a.sphere ? a : b, box = a.sphere ? b : a;
				Vector3 d = s.c - box.c, q = box.c;
				for (int i = 0; i < 3; i++) q += box.u[i] * Mathf.Clamp(Vector3.Dot(d, box.u[i]), -box.h[i], box.h[i]);
				return (s.c - q).magnitude < s.radius + slack;
			}
			// Separating axes: the face normals of both boxes.
			for (int k = 0; k < 6; k++)
			{
				Vector3 n = k < 3 ? a.u[k] : b.u[k - 3];
				if (Math.Abs(Vector3.Dot(b.c - a.c, n)) >= a.Radius(n) + b.Radius(n) + slack) return false;
			}
			return true;
		}

		// A collider's world pose: centre c, unit axes u, half lengths h (radius for a sphere).
		internal sealed class Shape
		{
			internal Collider collider;
			internal Rigidbody rb;
			internal Vector3 c;
			internal readonly Vector3[] u = new Vector3[3];
			internal readonly float[] h = new float[3];
			internal float radius;
			internal bool sphere;

			// Half width along a world direction n (unit).
			internal float Radius(Vector3 n) => sphere ? radius :
				Math.Abs(Vector3.Dot(n, u[0])) * h[0] + Math.Abs(Vector3.Dot(n, u[1])) * h[1] + Math.Abs(Vector3.Dot(n, u[2])) * h[2];

			// Half width along world axis k.
			internal float Extent(int k) => sphere ? radius : Math.Abs(u[0][k]) * h[0] + Math.Abs(u[1][k]) * h[1] + Math.Abs(u[2][k]) * h[2];

			// Entry distance along a unit ray; a ray starting inside hits nothing.
			internal bool Ray(Vector3 o, Vector3 d, out float t, out Vector3 normal)
			{
				t = 0f;
				normal = Vector3.zero;
				if (sphere)
				{
					Vector3 oc = o - c;
					float b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - radius * radius;
					if (cc <= 0f) return false;
					float disc = b * b - cc;
					if (disc < 0f) return false;
					t = -b - (float)Math.Sqrt(disc);
					if (t < 0f) return false;
					normal = (o + d * t - c).normalized;
					return true;
				}
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float p = Vector3.Dot(o - c, u[i]), v = Vector3.Dot(d, u[i]);
					if (Math.Abs(v) < 1e-9f)
					{
						if (Math.Abs(p) > h[i]) return false;
						continue;
					}
					float t1 = (-h[i] - p) / v, t2 = (h[i] - p) / v;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > tmin) { tmin = t1; normal = v > 0f ? -u[i] : u[i]; }
					if (t2 < tmax) tmax = t2;
					if (tmin > tmax) return false;
				}
				if (tmin < 0f) return false;
				t = tmin;
				return true;
			}
		}
	}
}
