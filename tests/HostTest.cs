using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A test through the host: a fresh save folder and fresh stand-ins, the scenes registered, the
/// game started at LoadingScene (or another scene) as the host starts it.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected readonly string dataPath = Path.Combine (Path.GetTempPath (), "flightgame-tests-" + Guid.NewGuid ().ToString ("N"));

	protected HostTest ()
	{
		Application.persistentDataPath = dataPath;
		Unibiller.ResetForTest ();
		Heyzap.HeyzapAds.ResetForTest ();
		Social.testSignedInUser = null;
		Debug.logged.Clear ();
		Application.openedURLs.Clear ();
		AndroidJavaClass.calls.Clear ();
		TGBuildConfig.BUILD_TYPE = TGBuildType.Free;
		// The catalogue takes what the build owns once, when first read: read it in a Free build.
		Assert.NotEmpty (TGInApps.INAPPS);
		Relaunch ();
	}

	/// <summary>What a new launch of the app clears: the scene LoadingScene was sent to, a finger left on the air, the throttle.</summary>
	static void Relaunch ()
	{
		TGLoadingScene.nextSceneName = "MenuScene";
		TGLoadingScene.showFeaturedGame = false;
		MenuClickOnUI.clickOnAir = false;
		TGAircraftFacade.throttle = 0;
	}

	protected static void Start (string scene = "LoadingScene", float seconds = 2f)
	{
		GameHost.Start (scene, seconds);
	}

	/// <summary>A typed command; it must be carried out (no "not on screen" or error answer).</summary>
	public static void Do (string command)
	{
		Assert.Equal ("", GameHost.Exec (command));
	}

	protected static GameObject Find (string path)
	{
		GameObject go = GameHost.Find (path);
		Assert.True (go != null, "not on screen: " + path);
		return go;
	}

	protected static void NoErrors ()
	{
		Assert.DoesNotContain (Debug.logged, l => l.StartsWith ("[Error]"));
	}

	public virtual void Dispose ()
	{
		Engine.Reset ();
		TGBuildConfig.BUILD_TYPE = TGBuildType.Free;
		Relaunch ();
		try {
			Directory.Delete (dataPath, true);
		} catch (IOException) {
		}
	}
}
