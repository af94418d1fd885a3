// Stand-in for UnityEngine.GameObject (Unity is not here): components, activation, Find by path,
// the cube primitive.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Of Unity's primitive shapes only the cube is defined here, and CreatePrimitive throws
	/// NotSupportedException for any other value. GameObject keeps its components in a list with
	/// its Transform first and registers itself with Engine when made. Awake, OnEnable and
	/// OnDisable are left to Engine.Relive and Engine.Wake as its active flag or its components
	/// change.
	/// </summary>
	public enum PrimitiveType { Cube = 3 }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal bool live, dying, isAsset, ddol;
		[NonSerialized] bool m_Active = true;
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, typeof(Transform), false) { }

		internal GameObject(string name, Type transformType, bool asset)
		{
			this.name = name;
			isAsset = asset;
			m_Transform = (Transform)Activator.CreateInstance(transformType, true);
			m_Transform.m_GameObject = this;
			components.Add(m_Transform);
			Engine.objects.Add(this);
			Engine.Relive(this);
		}

		public Transform transform { get { return m_Transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy { get { return live; } }

		public void SetActive(bool value)
		{
			if (value == m_Active || destroyed) return;
			m_Active = value;
			Engine.Relive(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_Transform;
			if (componentType == typeof(RectTransform)) return m_Transform as RectTransform ?? ToRectTransform();
			Component c = (Component)Activator.CreateInstance(componentType, true);
			if (componentType.Assembly != typeof(GameObject).Assembly) EmptySerialized(c);
			Attach(c);
			if (live) Engine.Wake(c);
			return c;
		}

		// As Unity's serializer leaves a new script: its serialized strings, arrays and lists empty, not null.
		static void EmptySerialized(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					// Fields of [Serializable] class types stay null here, while Unity's
					// serializer gives a new component a fresh instance of each.
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
		}

		// Unity swaps the Transform for a RectTransform in place: same pose, parent and children.
		RectTransform ToRectTransform()
		{
			Transform old = m_Transform;
			RectTransform rt = new RectTransform();
			rt.m_GameObject = this;
			rt.m_LocalPosition = old.m_LocalPosition;
			rt.m_LocalRotation = old.m_LocalRotation;
			rt.m_LocalScale = old.m_LocalScale;
			rt.m_Parent = old.m_Parent;
			if (!ReferenceEquals(rt.m_Parent, null)) rt.m_Parent.children[rt.m_Parent.children.IndexOf(old)] = rt;
			rt.children.AddRange(old.children);
			foreach (Transform child in rt.children) child.m_Parent = rt;
			components[components.IndexOf(old)] = rt;
			m_Transform = rt;
			old.destroyed = true;
			return rt;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive, true);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive, false);
			return found.ToArray();
		}

		// Self first, then the children depth first; inactive objects are skipped unless asked for.
		void Collect<T>(List<T> found, bool includeInactive, bool firstOnly)
		{
			if (!includeInactive)
				for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
					if (!t.gameObject.m_Active) return;
			CollectFrom(this, found, includeInactive, firstOnly);
		}

		static bool CollectFrom<T>(GameObject go, List<T> found, bool includeInactive, bool firstOnly)
		{
			foreach (Component c in go.components)
				if (c is T t)
				{
					found.Add(t);
					if (firstOnly) return true;
				}
			foreach (Transform child in go.m_Transform.children)
				if ((includeInactive || child.gameObject.m_Active) && CollectFrom(child.gameObject, found, includeInactive, firstOnly))
					return true;
			return false;
		}

		// An active object by name, or by a path "a/b/c" matching the end of its hierarchy ("/a/b": from a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool fromRoot = parts[0].Length == 0;
			int first = fromRoot ? 1 : 0;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.live || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform;
				int i = parts.Length - 2;
				for (; i >= first; i--)
				{
					t = t.m_Parent;
					if (ReferenceEquals(t, null) || t.name != parts[i]) break;
				}
				if (i < first && (!fromRoot || ReferenceEquals(t.m_Parent, null))) return go;
			}
			return null;
		}

		// Unity's cube: the 24-vertex unit mesh, a renderer and a unit box collider.
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			if (type != PrimitiveType.Cube) throw new NotSupportedException(type.ToString());
			GameObject go = new GameObject("Cube");
			go.AddComponent<MeshFilter>().sharedMesh = Mesh.Cube();
			go.AddComponent<MeshRenderer>();
			go.AddComponent<BoxCollider>();
			return go;
		}
	}
}
