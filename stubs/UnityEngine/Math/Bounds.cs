// Stand-in for UnityEngine.Bounds (Unity is not here): an axis-aligned box by centre and size.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Bounds
	{
		public Vector3 center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; m_Extents = size * 0.5f; }

		public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
		public Vector3 extents { get => m_Extents; set => m_Extents = value; }
		public Vector3 min => center - m_Extents;
		public Vector3 max => center + m_Extents;

		public override string ToString() => $"Center: {center}, Extents: {m_Extents}";
	}
}
