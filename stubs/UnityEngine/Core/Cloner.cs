// Stand-in for Unity's Instantiate copy (Unity is not here): the hierarchy and its components
// copied by reflection, references inside the copied hierarchy pointed at the copies.
// Game types: public and [SerializeField] fields of serializable types. Stand-in types: every field.
// [NonSerialized] fields and delegates are never copied (they keep the new object's own values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // IsNotSerialized: [NonSerialized] is what Unity reads too

namespace UnityEngine
{
	/// <summary>
	/// Copies a GameObject's whole hierarchy, or a lone Object, field by field through reflection.
	/// The copies are built while Engine.suspend holds back their messages and are woken
	/// afterwards, and the result is looked up in the map from the original.
	/// </summary>
	internal static class Cloner
	{
		static readonly Assembly stubs = typeof(Object).Assembly;
		static readonly object Skip = new object();
		static readonly Dictionary<Type, FieldInfo[]> fieldsOf = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Transform parent, bool hasParent, Vector3? position, Quaternion? rotation)
		{
			if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				map[original] = copy;
				CopyFields(original, copy, map);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			List<GameObject> made = new List<GameObject>();
			List<Component> pairs = new List<Component>();
			Engine.suspend++;
			GameObject root;
			try
			{
				root = CopyTree(source, null, map, made, pairs);
				for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], map);
				root.name = source.name + "(Clone)";
				Transform rt = root.transform;
				if (hasParent && !Object.Dead(parent))
				{
					rt.m_Parent = parent;
					parent.children.Add(rt);
				}
				else
				{
					rt.m_LocalPosition = source.transform.position;
					rt.m_LocalRotation = source.transform.rotation;
				}
				if (position.HasValue) rt.position = position.Value;
				if (rotation.HasValue) rt.rotation = rotation.Value;
				Engine.Relive(root);
			}
			finally { Engine.suspend--; }
			if (Engine.suspend == 0)
				foreach (GameObject go in made)
					if (go.live)
						foreach (Component c in go.components.ToArray()) Engine.Wake(c);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> made, List<Component> pairs)
		{
			GameObject go = new GameObject(src.name, src.transform.GetType(), false);
			if (!src.activeSelf) go.SetActive(false);
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			made.Add(go);
			map[src] = go;
			if (parent != null)
			{
				go.transform.m_Parent = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in src.components)
			{
				Component copy = c is Transform ? go.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				if (!(c is Transform)) go.Attach(copy);
				map[c] = copy;
				pairs.Add(c);
				pairs.Add(copy);
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map, made, pairs);
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in Fields(t))
				{
					object v = CopyValue(f.GetValue(src), map, t.Assembly == stubs);
					if (v != Skip) f.SetValue(dst, v);
				}
		}

		static FieldInfo[] Fields(Type t)
		{
			if (fieldsOf.TryGetValue(t, out FieldInfo[] fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			bool stub = t.Assembly == stubs;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
				if (stub || (!f.IsInitOnly && (f.IsPublic || HasSerializeField(f)) && Serializable(f.FieldType))) list.Add(f);
			}
			return fieldsOf[t] = list.ToArray();
		}

		static bool HasSerializeField(FieldInfo f)
		{
			foreach (object a in f.GetCustomAttributes(true))
				if (a.GetType().Name == "SerializeField") return true;
			return false;
		}

		// What Unity keeps of a script's field: plain values, Objects, arrays and lists of them, [Serializable] classes.
		static bool Serializable(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return SerializableClass(t);
		}

		static bool SerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && (typeof(Events.UnityEventBase).IsAssignableFrom(t)
				|| t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"));
		}

		static object CopyValue(object v, Dictionary<object, object> map, bool stub)
		{
			// A null field of a [Serializable] class type stays null in the copy, while Unity's
			// serializer gives such a field a new instance.
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			// Two fields that share one plain class instance, or an instance that refers back to
			// itself, keep sharing through the map here. Unity's serializer stores such classes by
			// value, so there each field gets its own copy.
			if (map.TryGetValue(v, out object done)) return done;
			if (v is Array a && a.Rank == 1)
			{
				Type et = t.GetElementType();
				if (et.IsValueType || et == typeof(string)) return a.Clone();
				Array copy = Array.CreateInstance(et, a.Length);
				map[v] = copy;
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), map, stub);
					copy.SetValue(e == Skip ? null : e, i);
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t), src = (IList)v;
				map[v] = list;
				foreach (object item in src)
				{
					object e = CopyValue(item, map, stub);
					list.Add(e == Skip ? null : e);
				}
				return list;
			}
			if (SerializableClass(t))
			{
				object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				map[v] = copy;
				CopyFields(v, copy, map);
				return copy;
			}
			return stub ? v : Skip;
		}
	}
}
