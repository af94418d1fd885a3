// Stand-in for UnityEngine.PlayerPrefs (Unity is not here): int, float and string values kept in
// playerprefs.txt under Application.persistentDataPath, written by Save (and at exit or Engine.Reset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Save(); }

		// Reloaded whenever persistentDataPath changes.
		static Dictionary<string, object> Data
		{
			get
			{
				string dir = Application.persistentDataPath;
				if (values != null && dir == loadedFrom) return values;
				values = new Dictionary<string, object>();
				loadedFrom = dir;
				string file = Path.Combine(dir, "playerprefs.txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
							: p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0f) { return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetInt(string key, int value) { Data[key] = value; }

		public static void SetFloat(string key, float value) { Data[key] = value; }

		public static void SetString(string key, string value) { Data[key] = value ?? ""; }

		public static bool HasKey(string key) { return Data.ContainsKey(key); }

		public static void DeleteAll() { Data.Clear(); }

		public static void Save()
		{
			if (values == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(loadedFrom);
			File.WriteAllText(Path.Combine(loadedFrom, "playerprefs.txt"), sb.ToString());
		}

		// As at an application's quit: what was set is written, then read again on next use.
		internal static void Forget()
		{
			Save();
			values = null;
			loadedFrom = null;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
