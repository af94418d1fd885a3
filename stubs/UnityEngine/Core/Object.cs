// Stand-in for UnityEngine.Object (Unity is not here): names, destruction at the frame's end, a
// destroyed object equal to null, Instantiate as a deep copy, FindObjectOfType(s), DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string m_Name;

		public string name
		{
			get { return this is Component c ? c.gameObject.name : m_Name; }
			set { if (this is Component c) c.gameObject.name = value; else m_Name = value; }
		}

		internal static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool da = Dead(a), db = Dead(b);
			return da || db ? da && db : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Dead(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return (destroyed ? "null" : name) + " (" + GetType().FullName + ")"; }

		// Takes effect at the end of the current frame (or of the next one, when called between frames).
		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Engine.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, false, null, null);
		}

		// Local pose kept under the new parent.
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent, true, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, parent, true, position, rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.live)
					foreach (Component c in go.components)
						if (c is T t) return t;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (go.live)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}

		// Only a root object (or a component of one) is kept across scene loads, as in Unity.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (Dead(go)) return;
			if (!ReferenceEquals(go.transform.m_Parent, null))
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.ddol = true;
		}
	}
}
