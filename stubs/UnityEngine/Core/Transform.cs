// Stand-in for UnityEngine.Transform and RectTransform (Unity is not here): a real TRS hierarchy,
// world and local pose, parenting that keeps the world pose, lookups by path; no UI layout.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		protected Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = Norm(value); } }

		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = Norm(ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		// The product of the local scales up the hierarchy (exact without rotated non-uniform scale).
		public Vector3 lossyScale { get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Mul(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (!ReferenceEquals(t.m_Parent, null)) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (Dead(p)) p = null;
			if (ReferenceEquals(p, m_Parent)) return;
			for (Transform t = p; !ReferenceEquals(t, null); t = t.m_Parent)
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make " + name + " a child of itself or of its own child.");
					return;
				}
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			m_Parent?.children.Remove(this);
			m_Parent = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				m_LocalScale = p == null ? ws : Div(ws, p.lossyScale);
			}
			Engine.Relive(gameObject);
		}

		public void SetAsLastSibling()
		{
			// A root object keeps its place in this stub, unlike Unity, where a root is moved to
			// the end of the scene's root objects.
			if (ReferenceEquals(m_Parent, null)) return;
			m_Parent.children.Remove(this);
			m_Parent.children.Add(this);
		}

		// Children by name, "a/b" going down a level per part; inactive children included.
		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in current.children)
					if (c.name == part) { next = c; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string n) { return Find(n); }

		/// <summary>
		/// Walks a copy of the children taken at the call, so reparenting children inside the loop
		/// still visits each of them once; Unity's enumerator reads the live children by index, so
		/// removing one there skips the next.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Mul(m_LocalScale, p);
			return ReferenceEquals(m_Parent, null) ? v : m_Parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = ReferenceEquals(m_Parent, null) ? p : m_Parent.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition), m_LocalScale);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.x * d.x + d.y * d.y + d.z * d.z < 1e-12f) return;
			rotation = Quaternion.LookRotation(d, worldUp);
		}

		// Euler angles in this object's own axes.
		public void Rotate(Vector3 eulers) { m_LocalRotation = Norm(m_LocalRotation * Quaternion.Euler(eulers)); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		// Turns position and rotation by angle degrees round a world axis through point.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		// A move in this object's own axes.
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		internal static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		// Kept unit length, as Unity does, so products of many turns do not drift.
		static Quaternion Norm(Quaternion q)
		{
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n > 0 ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : Quaternion.identity;
		}

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
	}

	// No layout: the anchored position is the local x, y (anchors and parent pivot at the centre).
	public sealed class RectTransform : Transform
	{
		internal RectTransform() { }

		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}

		// The upper-right corner relative to the upper-right anchor; setting it keeps the lower-left corner.
		public Vector2 offsetMax
		{
			get
			{
				Vector2 a = anchoredPosition;
				return new Vector2(a.x + sizeDelta.x * (1 - pivot.x), a.y + sizeDelta.y * (1 - pivot.y));
			}
			set
			{
				Vector2 now = offsetMax, a = anchoredPosition;
				Vector2 d = new Vector2(value.x - now.x, value.y - now.y);
				sizeDelta = new Vector2(sizeDelta.x + d.x, sizeDelta.y + d.y);
				anchoredPosition = new Vector2(a.x + d.x * pivot.x, a.y + d.y * pivot.y);
			}
		}
	}
}
