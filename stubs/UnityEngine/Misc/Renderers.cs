// Stand-in for UnityEngine's Renderer kinds, Material and Shader (Unity is not here): no drawing; the
// material slots (with Unity's per-renderer material instances), named shader properties, line points.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] m_Materials = new Material[0];
		[NonSerialized] HashSet<Material> m_Own;

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { Slot(0, value); }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		// Reading gives this renderer's own copy of the slot's material (made once), as in Unity.
		public Material material
		{
			get { return Instance(0); }
			set { Slot(0, value); }
		}

		public Material[] materials
		{
			get
			{
				Instance(0);
				for (int i = 1; i < m_Materials.Length; i++) Instance(i);
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}

		void Slot(int i, Material m)
		{
			if (m_Materials.Length <= i) Array.Resize(ref m_Materials, i + 1);
			m_Materials[i] = m;
		}

		Material Instance(int i)
		{
			if (m_Own == null) m_Own = new HashSet<Material>(ReferenceEqualityComparer.Instance);
			Material m = i < m_Materials.Length ? m_Materials[i] : null;
			if (!ReferenceEquals(m, null) && m_Own.Contains(m)) return m;
			Material copy = m == null ? new Material((Shader)null) : new Material(m);
			copy.name = (m == null ? "Default-Material" : m.name) + " (Instance)";
			Slot(i, copy);
			m_Own.Add(copy);
			return copy;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float startWidth = 1f;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];

		public int positionCount
		{
			get { return m_Positions.Length; }
			set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_Positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
			else m_Positions[index] = position;
		}

		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}

	/// <summary>
	/// Shader.Find never returns null here, unlike Unity, where a name that matches no shader gives
	/// null.
	/// </summary>
	public class Shader : Object
	{
		Shader() { }

		// No shader files here: any name is a shader of that name.
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		List<string> m_Names = new List<string>();
		List<object> m_Values = new List<object>();

		Material() { }

		public Material(Shader shader) { this.shader = shader; name = ""; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Names.AddRange(source.m_Names);
			m_Values.AddRange(source.m_Values);
		}

		public Color color
		{
			get { return Get("_Color") is Color c ? c : Color.white; }
			set { Set("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string name, Texture value) { Set(name, value); }
		public Texture GetTexture(string name) { return Get(name) as Texture; }
		public void SetFloat(string name, float value) { Set(name, value); }
		public float GetFloat(string name) { return Get(name) is float f ? f : 0f; }

		void Set(string key, object value)
		{
			int i = m_Names.IndexOf(key);
			if (i < 0) { m_Names.Add(key); m_Values.Add(value); }
			else m_Values[i] = value;
		}

		object Get(string key)
		{
			int i = m_Names.IndexOf(key);
			return i < 0 ? null : m_Values[i];
		}
	}
}
