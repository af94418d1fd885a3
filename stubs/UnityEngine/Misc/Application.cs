// Stand-in for UnityEngine's Application, Screen, SleepTimeout, SystemInfo, QualitySettings and Caching
// (Unity is not here): plain settings, the data folder, and OpenURL recorded instead of opened.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_DataPath;

		// Default: env PERSISTENT_DATA_PATH, else <temp>/flightgame-data; created when read.
		public static string persistentDataPath
		{
			get
			{
				if (string.IsNullOrEmpty(s_DataPath))
				{
					string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
					s_DataPath = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "flightgame-data") : env;
				}
				Directory.CreateDirectory(s_DataPath);
				return s_DataPath;
			}
			set { s_DataPath = value; }
		}

		// The project folder holding Resources/ (Unity's Assets folder in the editor).
		public static string dataPath
		{
			get { return Engine.ResourcesPath == null ? AppContext.BaseDirectory : Path.GetDirectoryName(Path.GetFullPath(Engine.ResourcesPath).TrimEnd('/', '\\')); }
		}

		public static string productName = "FlightGame";
		public static bool isMobilePlatform = false;
		public static int targetFrameRate = -1;

		public static readonly List<string> openedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("[OpenURL] " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static class QualitySettings
	{
		static int s_Level = 3;

		public static int GetQualityLevel() { return s_Level; }

		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { s_Level = Math.Max(0, index); }
	}

	public static class Caching
	{
		// Nothing is ever cached here (no asset bundles), so cleaning always succeeds.
		public static bool CleanCache() { return true; }
	}
}
