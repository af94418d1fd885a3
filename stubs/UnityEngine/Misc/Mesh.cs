// Stand-in for UnityEngine.Mesh and MeshFilter (Unity is not here): mesh data with bounds and normals
// worked out from it, Unity's 24-vertex cube, and MeshFilter's per-object copy on first `mesh` read.
using System;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
		Vector2[] m_Uv = new Vector2[0];
		int[] m_Triangles = new int[0];
		public Bounds bounds;

		// The getters hand out copies, as Unity's do.
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = Copy(value); } }
		public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = Copy(value); } }
		public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = Copy(value); } }
		public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = Copy(value); } }
		public int vertexCount { get { return m_Vertices.Length; } }

		static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			m_Normals = new Vector3[0];
			m_Uv = new Vector2[0];
			m_Triangles = new int[0];
			bounds = new Bounds();
		}

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 min = m_Vertices[0], max = m_Vertices[0];
			foreach (Vector3 v in m_Vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		// Each vertex gets the sum of its triangles' (area-weighted) face normals, normalised.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[m_Vertices.Length];
			for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
			{
				int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
				Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
				n[a] += face;
				n[b] += face;
				n[c] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			m_Normals = n;
		}

		internal Mesh Duplicate()
		{
			Mesh m = new Mesh { m_Vertices = m_Vertices, m_Normals = m_Normals, m_Uv = m_Uv, m_Triangles = m_Triangles, bounds = bounds };
			m.name = name + " Instance";
			return m;
		}

		// Unity's built-in cube: unit size, centred, four vertices a face (+z, +y, -z, -y, -x, +x), 12 triangles.
		internal static Mesh Cube()
		{
			const float h = 0.5f;
			Mesh m = new Mesh { name = "Cube" };
			m.m_Vertices = new Vector3[]
			{
				new Vector3(h, -h, h), new Vector3(-h, -h, h), new Vector3(h, h, h), new Vector3(-h, h, h),
				new Vector3(h, h, -h), new Vector3(-h, h, -h), new Vector3(h, -h, -h), new Vector3(-h, -h, -h),
				new Vector3(h, h, h), new Vector3(-h, h, h), new Vector3(h, h, -h), new Vector3(-h, h, -h),
				new Vector3(h, -h, -h), new Vector3(h, -h, h), new Vector3(-h, -h, h), new Vector3(-h, -h, -h),
				new Vector3(-h, -h, h), new Vector3(-h, h, h), new Vector3(-h, h, -h), new Vector3(-h, -h, -h),
				new Vector3(h, -h, -h), new Vector3(h, h, -h), new Vector3(h, h, h), new Vector3(h, -h, h)
			};
			m.m_Uv = new Vector2[]
			{
				new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1),
				new Vector2(0, 1), new Vector2(1, 1), new Vector2(0, 1), new Vector2(1, 1),
				new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 0), new Vector2(1, 0),
				new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0),
				new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0),
				new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0)
			};
			m.m_Triangles = new int[]
			{
				0, 2, 3, 0, 3, 1, 8, 4, 5, 8, 5, 9, 10, 6, 7, 10, 7, 11,
				12, 13, 14, 12, 14, 15, 16, 17, 18, 16, 18, 19, 20, 21, 22, 20, 22, 23
			};
			m.RecalculateNormals();
			m.RecalculateBounds();
			return m;
		}
	}

	public class MeshFilter : Component
	{
		Mesh m_Mesh;
		[NonSerialized] Mesh m_Own;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }

		// The first read makes this object's own copy of the shared mesh (an empty mesh when none).
		public Mesh mesh
		{
			get
			{
				if (ReferenceEquals(m_Own, null) || !ReferenceEquals(m_Own, m_Mesh))
					m_Own = m_Mesh = m_Mesh == null ? new Mesh() : m_Mesh.Duplicate();
				return m_Mesh;
			}
			set { m_Own = m_Mesh = value; }
		}
	}
}
