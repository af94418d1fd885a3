// Stand-in for UnityEngine.Debug (Unity is not here): log lines printed to standard output with their
// kind, the last ones kept in Debug.logged for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		const int Keep = 2000;
		public static readonly List<string> logged = new List<string>();
		public static bool isDebugBuild = true;

		public static void Log(object message) { Write("[Log] ", message); }

		public static void LogWarning(object message) { Write("[Warning] ", message); }

		public static void LogError(object message) { Write("[Error] ", message); }

		static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			lock (logged)
			{
				logged.Add(line);
				if (logged.Count > Keep) logged.RemoveRange(0, logged.Count - Keep);
			}
			Console.Out.WriteLine(line);
		}
	}
}
