// Stand-in for UnityEngine.Resources and TextAsset (Unity is not here): prefabs the host registered
// by path, else a file under Engine.ResourcesPath (the path plus any extension) as a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, TextAsset> texts = new Dictionary<string, TextAsset>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Engine.prefabs.TryGetValue(path, out GameObject prefab) && !Object.Dead(prefab) && systemTypeInstance.IsInstanceOfType(prefab))
				return prefab;
			return systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) ? LoadText(path) : null;
		}

		static TextAsset LoadText(string path)
		{
			if (texts.TryGetValue(path, out TextAsset cached)) return cached;
			string dir = Path.Combine(Engine.ResourcesPath, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			// A path that keeps its extension also matches here, exact file name first; Unity
			// wants the extension left out.
			string file = Directory.GetFiles(dir)
				.Where(f => !f.EndsWith(".meta") && (Path.GetFileName(f) == name || Path.GetFileNameWithoutExtension(f) == name))
				.OrderBy(f => Path.GetFileName(f) == name ? 0 : 1).ThenBy(f => f, StringComparer.Ordinal).FirstOrDefault();
			if (file == null) return null;
			TextAsset asset = new TextAsset(File.ReadAllBytes(file));
			asset.name = Path.GetFileNameWithoutExtension(file);
			return texts[path] = asset;
		}

		internal static void Clear() { texts.Clear(); }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this("") { }

		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text { get { return Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF'); } }

		public byte[] bytes { get { return m_Bytes; } }
	}
}
