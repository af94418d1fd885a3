/*
 * Checks the Uniject services that run on the engine host: prefixed logging, prefs storage, text
 * resources, and the level-load listener across two scene loads. Each test points the persistent
 * data path at its own temp folder and resets the engine and the captured log before running.
 * Dispose resets the engine again and deletes the folder.
 */
using System;
using System.IO;
using Uniject.Impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ServicesTests : IDisposable
{
	/// <summary>
	/// A new folder for each test instance, so files saved by one test are not seen by another.
	/// </summary>
	readonly string dataPath = Path.Combine (Path.GetTempPath (), "flightgame-tests-" + Guid.NewGuid ().ToString ("N"));

	public ServicesTests ()
	{
		Application.persistentDataPath = dataPath;
		Engine.Reset ();
		Debug.logged.Clear ();
	}

	public void Dispose ()
	{
		Engine.Reset ();
		// DirectoryNotFoundException derives from IOException, so a folder that was never created
		// does not fail the cleanup either.
		try { Directory.Delete (dataPath, true); } catch (IOException) { }
	}

	[Fact]
	public void UnijectServicesLogStoreLoadResourcesAndHearEachSceneLoad ()
	{
		var logger = new UnityLogger { prefix = "Unibill" };
		logger.Log ("ready {0}", new object[] { 3 });
		logger.LogError ("no {0}", "item");
		logger.LogWarning ("low {0}", 2);
		// Only the warning line has no prefix.
		Assert.Equal (new[] { "[Log] Unibill: ready 3", "[Error] Unibill: no item", "[Warning] low 2" }, Debug.logged);

		var storage = new UnityPlayerPrefsStorage ();
		storage.SetInt ("coins", 7);
		storage.SetString ("pilot", "Ana");
		Assert.Equal (7, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("Ana", storage.GetString ("pilot", ""));

		string missions = new UnityResourceLoader ().openTextFile ("missions").ReadToEnd ();
		Assert.Equal (File.ReadAllText (Path.Combine (Engine.ResourcesPath, "missions.txt")), missions);

		int first = 0, second = 0;
		var levels = new GameObject ("Levels").AddComponent<UnityLevelLoadListener> ();
		levels.registerListener (() => first++);
		Engine.RegisterScene ("Next", () => new GameObject ("Ground"));
		Engine.Step ();
		SceneManager.LoadScene ("Next");
		Engine.Step ();
		levels.registerListener (() => second++);
		SceneManager.LoadScene ("Next");
		Engine.Step ();
		// Two loads give exactly one count to each listener, and the second listener is registered
		// between them.
		Assert.Equal (new[] { 1, 1 }, new[] { first, second });
		// The listener's object outlives both scene loads.
		Assert.NotNull (GameObject.Find ("Levels"));
	}
}
