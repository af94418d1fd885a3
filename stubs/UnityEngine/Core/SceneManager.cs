// Stand-in for UnityEngine.SceneManagement (Unity is not here): the scenes are the host's builders
// registered with Engine.RegisterScene; a load happens at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string m_Name;

		internal Scene(string name) { m_Name = name; }

		public string name { get { return m_Name; } }
	}

	public static class SceneManager
	{
		internal static Scene activeScene;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// At the frame's end: every object but DontDestroyOnLoad ones goes, the scene is built, sceneLoaded raised.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

		internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
		{
			if (sceneLoaded == null) return;
			foreach (Action<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
			{
				try { handler(scene, mode); }
				catch (Exception e) { Engine.Report(e); }
			}
		}

		internal static void Clear()
		{
			sceneLoaded = null;
			activeScene = default(Scene);
		}
	}
}
