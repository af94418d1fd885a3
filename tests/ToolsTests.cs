/*
 * Drives the TGTools prefab through the host by tapping paths in the scene tree and running time.
 * It then checks which objects are shown, the PlayerPrefs values, the logged lines, the opened
 * URLs and the native calls. Restart starts the scene again after resetting the ad and billing
 * SDKs but keeps PlayerPrefs and files, so the tests can check behaviour that depends on the
 * launch count. Two tests point HTTP_PROXY at a local HTTP server so the more-games download can
 * be checked. The game downloads on background threads, so WaitFor steps frames in real time until
 * a condition holds or ten seconds pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
using Xunit;

// The TGTools prefab and its services (ads, more games, rate app, notification), and the
// tools test scene, driven through the host.
public class ToolsTests : HostTest
{
	/// <summary>
	/// Path prefixes for the banner panel and the Android rate dialog. Tests append child names to
	/// them.
	/// </summary>
	const string Banner = "TGTools/BannerCanvas/BannerBackground/", Rate = "TGTools/RateApp/RateCanvas/Android/";
	/// <summary>
	/// The twelve images compared with the served files in the more-games canvas. Featured-LOADING
	/// is checked separately on the loading canvas.
	/// </summary>
	static readonly string[] images = { "Featured-BIG", "Featured-MEDIUM-LEFT", "Featured-MEDIUM-RIGHT", "Featured-SMALL-LEFT",
		"Featured-SMALL-CENTER", "Featured-SMALL-RIGHT", "Featured-ICON-1", "Featured-ICON-2", "Featured-ICON-3",
		"Featured-ICON-4", "Featured-ICON-5", "Featured-PELBETEC-LOGO" };
	/// <summary>
	/// The proxy setting from before the test. Dispose puts it back because two tests point
	/// HTTP_PROXY at a local server.
	/// </summary>
	readonly string proxy = Environment.GetEnvironmentVariable ("HTTP_PROXY");

	public override void Dispose ()
	{
		Environment.SetEnvironmentVariable ("HTTP_PROXY", proxy);
		base.Dispose ();
	}

	// A new launch: the SDKs' state goes with the old process, the saved data stays.
	static void Restart (string scene = "LoadingScene")
	{
		Heyzap.HeyzapAds.ResetForTest ();
		Unibiller.ResetForTest ();
		Start (scene, 0.2f);
	}

	/// <summary>
	/// GameHost.Find gives null for a missing object, so this checks presence without failing.
	/// </summary>
	static bool Shown (string path) { return GameHost.Find (path) != null; }

	/// <summary>
	/// Counts exact matches only. Tests take a count before an action and compare after it, because
	/// earlier frames may already have logged the same line.
	/// </summary>
	static int Logged (string line) { return Debug.logged.Count (l => l == line); }

	static string Text (string path) { return Find (path).GetComponent<Text> ().text; }

	// Frames with real time between them until the downloads on background threads are done.
	static void WaitFor (Func<bool> done)
	{
		// The deadline uses wall-clock time rather than frames, because the downloads run apart
		// from Engine.Step.
		DateTime end = DateTime.UtcNow.AddSeconds (10);
		while (!done () && DateTime.UtcNow < end) {
			Engine.Step ();
			// Sleeping between frames gives the background threads time. The final assert reports
			// a timeout with a clear message.
			Thread.Sleep (5);
		}
		Assert.True (done (), "downloads not done in time");
	}

	[Fact]
	public void ToolsInstanceSurvivesSceneLoadsAndLoadsThroughLoadingScene ()
	{
		// Ads only run in Google Play builds; see
		// AdsOnlyInGooglePlayBuildsAndNeverOncePremiumClubIsBought.
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		Start ("TGToolsTestScene", 0.2f);
		TGTools tools = Find ("TGTools").GetComponent<TGTools> ();
		Assert.Same (tools, TGTools.Instance);
		var loaded = new List<string> ();
		// Records each scene load from now on, in order.
		SceneManager.sceneLoaded += (s, m) => loaded.Add (s.name);
		// Takes a baseline before the reload, so the check below expects exactly one more banner.
		int banners = Logged ("[Log] [Heyzap] banner shown at top");
		Do ("tap Canvas/Buttons/TestReloadScene");
		Do ("run 0.2");
		// A reload passes through LoadingScene before it returns to the test scene.
		Assert.Equal (new[] { "LoadingScene", "TGToolsTestScene" }, loaded);
		Assert.Equal (banners + 1, Logged ("[Log] [Heyzap] banner shown at top"));
		// A copy brought by a scene gives way to the one kept.
		UnityEngine.Object.Instantiate (Resources.Load<GameObject> ("TGTools"));
		Do ("run 0.1");
		Assert.Same (tools, Assert.Single (UnityEngine.Object.FindObjectsOfType<TGTools> ()));

		Quaternion turned = Find ("Cube").transform.rotation;
		// While paused, audio stops and the scene's cube stops turning. TGTools.deltaTime still
		// reports the engine's frame time.
		TGTools.PauseGame (true);
		Do ("run 0.5");
		Assert.True (AudioListener.pause);
		Assert.Equal (turned, Find ("Cube").transform.rotation);
		Assert.Equal (Engine.frameDeltaTime, TGTools.deltaTime, 4);
		TGTools.PauseGame (false);
		Do ("run 0.2");
		Assert.False (AudioListener.pause);
		// Once unpaused, the cube turns again.
		Assert.NotEqual (turned, Find ("Cube").transform.rotation);
		NoErrors ();
	}

	[Fact]
	public void AdsShowBannerAndInterstitialsAndGiveThe30MinuteNoAdsReward ()
	{
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		// The first config line is the link that the banner backfill opens.
		PlayerPrefs.SetString ("TGMOREGAMES_CONFIG", "http://www.moregames.example/banner\nhttp://www.moregames.example/2");
		Start ("TGToolsTestScene", 0.2f);
		Do ("tap " + Banner + "BackFill/BannerImage");
		Assert.Equal ("http://www.moregames.example/banner", Application.openedURLs.Single ());
		Do ("tap Canvas/Buttons/TestShowBanner");
		Do ("run 0.5");
		// Once the network banner is up, the backfill is hidden, the close-ads button shows and
		// the panel's top offset is 50.
		Assert.False (Shown (Banner + "BackFill"));
		Assert.True (Shown (Banner + "CloseAds"));
		Assert.Equal (50f, Find (Banner).GetComponent<RectTransform> ().offsetMax.y);
		Do ("tap Canvas/Buttons/TestHideAds");
		Assert.False (Shown ("TGTools/BannerCanvas"));

		// The network interstitial, then (none fetched again yet) the local one; each ends offering the no-ads video.
		Do ("tap Canvas/Buttons/TestShowInterstitial");
		// Exactly one network interstitial has been logged.
		Assert.Equal (1, Logged ("[Log] [Heyzap] interstitial shown"));
		// Closing the no-ads offer brings the banner back.
		Do ("tap TGTools/RemoveAdsCanvas/Close");
		Assert.True (Shown ("TGTools/BannerCanvas"));
		Do ("tap Canvas/Buttons/TestShowInterstitial");
		Assert.True (Shown ("TGTools/InterstitialCanvas/Featured"));
		// The local interstitial hides the banner while it is open.
		Assert.False (Shown ("TGTools/BannerCanvas"));
		Do ("tap TGTools/InterstitialCanvas/Close");
		Assert.False (Shown ("TGTools/InterstitialCanvas"));

		// The reward stores the start of the no-ads period as file-time ticks in a string. Read
		// back here, it must lie within the last minute.
		Do ("tap TGTools/RemoveAdsCanvas/Watch30min");
		TimeSpan since = DateTime.UtcNow - DateTime.FromFileTimeUtc (long.Parse (PlayerPrefs.GetString ("REMOVE_ADS_TIMEOUT")));
		Assert.InRange (since.TotalSeconds, 0, 60);
		// This reward does not set the scene's reward label.
		Assert.Equal ("", Text ("Canvas/RewardText"));
		Do ("tap Canvas/Buttons/TestShowBanner");
		Do ("tap Canvas/Buttons/TestShowInterstitial");
		// During the no-ads period neither ad appears, and no removal offer follows.
		Assert.False (Shown ("TGTools/BannerCanvas"));
		Assert.False (Shown ("TGTools/InterstitialCanvas"));
		Assert.False (Shown ("TGTools/RemoveAdsCanvas"));
		NoErrors ();
	}

	[Fact]
	public void MoreGamesDownloadsFromTheContentServerAndShowsThemInItsCanvas ()
	{
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		// The test compares each download with the file served from this folder.
		string moregames = Path.Combine (Engine.ResourcesPath, "..", "stubs", "moregames"), served = Path.Combine (moregames, "android_googleplay");
		string[] files = Directory.GetFiles (served, "*.jpg").Select (Path.GetFileName).ToArray ();
		// The content server stand-in, on a free port, reached through the proxy setting.
		var free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		int port = ((IPEndPoint) free.LocalEndpoint).Port;
		// Opening and stopping a listener on port 0 finds a free port for the server process to
		// bind.
		free.Stop ();
		using System.Diagnostics.Process server = System.Diagnostics.Process.Start ("python3", new[] { Path.Combine (moregames, "serve.py"), port.ToString () });
		try {
			// Polls until the server accepts connections, so the game's first request cannot reach
			// it before it is up.
			WaitFor (() => {
				try {
					using var probe = new TcpClient ("127.0.0.1", port);
					return true;
				} catch (SocketException) {
					return false;
				}
			});
			// Set before Start so the downloads made at launch go through the local server.
			Environment.SetEnvironmentVariable ("HTTP_PROXY", "http://127.0.0.1:" + port);
			Start ("TGToolsTestScene", 0.2f);
			// Done once the config is stored and every served jpg is in the data folder.
			WaitFor (() => PlayerPrefs.GetString ("TGMOREGAMES_CONFIG") != "" && files.All (f => File.Exists (Path.Combine (dataPath, f))));
			MoreGamesShown (served, files);
		} finally {
			server.Kill (true);
		}
	}

	void MoreGamesShown (string served, string[] files)
	{
		// After a full download the stored version is 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("TGMOREGAMES_VERSION"));
		string[] config = PlayerPrefs.GetString ("TGMOREGAMES_CONFIG").Split ('\n');
		// The stored config holds the served config.txt lines, trimmed and joined with newlines.
		Assert.Equal (File.ReadAllText (Path.Combine (served, "config.txt")).Trim ().Split ('\n'), config);
		// Fourteen jpgs are served. Twelve are checked in the canvas and Featured-LOADING on the
		// loading screen.
		Assert.Equal (14, files.Length);
		foreach (string f in files)
			Assert.Equal (File.ReadAllBytes (Path.Combine (served, f)), File.ReadAllBytes (Path.Combine (dataPath, f)));

		Do ("tap Canvas/Buttons/TestMoreGames");
		Assert.False (Shown ("TGTools/BannerCanvas"));
		foreach (string name in images)
			Assert.Equal (File.ReadAllBytes (Path.Combine (served, name + ".jpg")),
				Find ("TGMoreGames(Clone)/" + name).GetComponent<Image> ().sprite.texture.EncodeToJPG (80));
		Do ("tap TGMoreGames(Clone)/Featured-ICON-2");
		// Featured-ICON-2 opens the eighth config line, at index 7.
		Assert.Equal (config [7], Application.openedURLs.Single ());
		Do ("tap TGMoreGames(Clone)/Close");
		Assert.False (Shown ("TGMoreGames(Clone)"));
		// Closing removes the canvas clone and brings the banner back.
		Assert.True (Shown ("TGTools/BannerCanvas"));

		// The next loads through LoadingScene show the downloaded featured game first.
		Do ("tap Canvas/Buttons/TestReloadScene");
		Do ("run 0.1");
		Assert.Equal (File.ReadAllBytes (Path.Combine (served, "Featured-LOADING.jpg")),
			Find ("LoadingCanvas/Featured").GetComponent<Image> ().sprite.texture.EncodeToJPG (80));
		// After 2.1 s more, the loading screen has given way to the test scene's buttons.
		Do ("run 2.1");
		Assert.True (Shown ("Canvas/Buttons"));
		NoErrors ();
	}

	[Fact]
	public void RateAppAsksEveryOtherStartAndSendsLowStarsToTheEmailReview ()
	{
		Start ("LoadingScene", 0.2f);
		// No prompt on the first start. The next start shows it.
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		Restart ();
		Assert.True (Shown (Rate + "NotNow"));
		Do ("tap " + Rate + "Stars/Star2");
		// Tapping the second star turns on the first two toggles and hides NotNow.
		Assert.Equal (new[] { true, true, false, false, false }, TGTools.RateApp.starButtons.Select (t => t.isOn));
		Assert.False (Shown (Rate + "NotNow"));
		Do ("tap " + Rate + "SendReview");
		// Below four stars, SendReview opens a mail link rather than the store page, then closes
		// the dialog.
		Assert.Equal ("mailto:review@studio.example?subject=%5BREVIEW%5D%20FlightGame%20-%20Android%20GooglePlay", Application.openedURLs.Single ());
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		NoErrors ();
	}

	[Fact]
	public void WeeklyNotificationIsRescheduledOnStartInItsThirdState ()
	{
		Start ("LoadingScene", 0.2f);
		// The first start makes no native calls and sets the state to 1.
		Assert.Empty (AndroidJavaClass.calls);
		Assert.Equal (1, PlayerPrefs.GetInt ("WEEKLY_NOTIFICATION"));
		// With state 3, the next launch cancels notification 4657 and then sets it again.
		PlayerPrefs.SetInt ("WEEKLY_NOTIFICATION", 3);
		Restart ();
		const string device = "net.agasper.unitynotification.UnityNotificationManager.";
		// 604800000 ms is seven days: 7 × 24 × 3600 × 1000.
		Assert.Equal (new[] { device + "CancelNotification(4657)", device + "SetNotification(4657, \"com.unity3d.player.UnityPlayerNativeActivity\", "
			+ "604800000, \"FlightGame\", \"Are you ready to FUN? Come back and play NOW!\", \"Are you ready to FUN? Come back and play NOW!\", "
			+ "1, 1, 1, \"app_icon\", \"notify_icon_small\", 16729156)" }, AndroidJavaClass.calls);
		NoErrors ();
	}

	[Fact]
	public void ToolsTestSceneButtonsReachTheirServices ()
	{
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		// A signed-in user, whose name the scene shows once 2.1 s of start have run.
		Social.testSignedInUser = new UserProfile ("Ana", null);
		// A baseline count, so the check below expects exactly one more leaderboard display.
		int boards = Social.leaderboardUIShown;
		Start ("TGToolsTestScene", 2.1f);
		Assert.Equal ("Ana", Find ("Canvas/UserName").GetComponent<UIBitmapFont> ().text);
		Transform content = Find ("Canvas/InApps/Viewport/Content").transform;
		// The scene holds one row per in-app item, named by bundle and kept in INAPPS order.
		Assert.Equal (TGInApps.INAPPS.Select (i => i.bundle), content.Cast<Transform> ().Select (t => t.name));
		string second = TGInApps.INAPPS [1].bundle;
		Do ("tap Content/" + second);
		Assert.Equal ("InApp Selected: " + second, Find ("Canvas/SelectedInApp").GetComponent<UIBitmapFont> ().text);

		Do ("tap Canvas/Buttons/TestShowRewarded");
		Assert.Equal ("Completed", Text ("Canvas/RewardText"));
		Do ("tap Canvas/Buttons/TestLocalNotification");
		// The test notification uses id 27, apart from the weekly one.
		Assert.StartsWith ("net.agasper.unitynotification.UnityNotificationManager.SetNotification(27, ", AndroidJavaClass.calls.Single ());
		Do ("tap Canvas/Buttons/TestShowDashboard");
		Assert.Equal (1, Logged ("[Log] [Heyzap] mediation test suite shown"));
		Do ("tap Canvas/Buttons/RestorePurchases");
		Assert.Equal (1, Logged ("[Log] Transactions restored."));
		Do ("tap Canvas/Buttons/ShowLeaderBoard");
		Assert.Equal (boards + 1, Social.leaderboardUIShown);
		Do ("tap Canvas/Buttons/RateApp");
		Assert.True (Shown (Rate + "Stars/Star1"));
		NoErrors ();
	}

	[Fact]
	public void AdsOnlyInGooglePlayBuildsAndNeverOncePremiumClubIsBought ()
	{
		// Before the build type is set to Google Play below, neither ad shows.
		Start ("TGToolsTestScene", 0.2f);
		Do ("tap Canvas/Buttons/TestShowBanner");
		Do ("tap Canvas/Buttons/TestShowInterstitial");
		Assert.False (Shown ("TGTools/BannerCanvas") || Shown ("TGTools/InterstitialCanvas"));

		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		Restart ("TGToolsTestScene");
		// Opening the removal offer and choosing the premium purchase leaves the banner up until
		// the purchase completes.
		Do ("tap " + Banner + "CloseAds");
		Do ("tap TGTools/RemoveAdsCanvas/BuyPremiumClub");
		Assert.True (Shown ("TGTools/BannerCanvas"));
		Unibiller.CompletePurchaseForTest (TGBuildConfig.FULL_BUNDLE_ID + ".premiumclub");
		Assert.False (Shown ("TGTools/BannerCanvas") || Shown ("TGTools/RemoveAdsCanvas"));
		// After a relaunch the purchase still blocks both ads, and no network interstitial is
		// logged.
		Restart ("TGToolsTestScene");
		Do ("tap Canvas/Buttons/TestShowBanner");
		Do ("tap Canvas/Buttons/TestShowInterstitial");
		Assert.False (Shown ("TGTools/BannerCanvas") || Shown ("TGTools/InterstitialCanvas"));
		Assert.Equal (0, Logged ("[Log] [Heyzap] interstitial shown"));
		NoErrors ();
	}

	[Fact]
	public void NoAdsPeriodLastsItsTimeoutAndEndsAtTheNextLaunch ()
	{
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		Start ("TGToolsTestScene", 0.2f);
		Do ("tap Canvas/Buttons/TestHideAds");
		// The period started 29 minutes ago, which is still inside 30 minutes, so the banner stays
		// hidden. At 31 minutes the banner shows.
		PlayerPrefs.SetString ("REMOVE_ADS_TIMEOUT", DateTime.Now.AddMinutes (-29).ToFileTimeUtc ().ToString ());
		Do ("tap Canvas/Buttons/TestShowBanner");
		Assert.False (Shown ("TGTools/BannerCanvas"));
		PlayerPrefs.SetString ("REMOVE_ADS_TIMEOUT", DateTime.Now.AddMinutes (-31).ToFileTimeUtc ().ToString ());
		Do ("tap Canvas/Buttons/TestShowBanner");
		Assert.True (Shown ("TGTools/BannerCanvas"));
		// A period that started just now still ends at the relaunch: the value is reset to "0" and
		// the banner shows.
		PlayerPrefs.SetString ("REMOVE_ADS_TIMEOUT", DateTime.Now.ToFileTimeUtc ().ToString ());
		Restart ("TGToolsTestScene");
		Assert.Equal ("0", PlayerPrefs.GetString ("REMOVE_ADS_TIMEOUT"));
		Assert.True (Shown ("TGTools/BannerCanvas"));
		NoErrors ();
	}

	[Fact]
	public void RateAppStateAcrossStarts ()
	{
		// State 1 makes the first start show the prompt.
		PlayerPrefs.SetInt ("TGRATEAPP_STATE", 1);
		Start ("TGToolsTestScene", 0.2f);
		Do ("tap " + Rate + "NotNow");
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		// After NotNow the next start skips the prompt, and the start after it shows the prompt
		// again.
		Restart ("TGToolsTestScene");
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		Restart ("TGToolsTestScene");
		// A lower choice within 1.5 s cancels the store; four stars and up open it after 1.5 s.
		Do ("tap " + Rate + "Stars/Star5");
		Do ("tap " + Rate + "Stars/Star1");
		Do ("run 2");
		Assert.Empty (Application.openedURLs);
		Do ("tap " + Rate + "Stars/Star4");
		// Four stars shows a waiting indicator during the delay.
		Assert.True (Shown (Rate + "WaitLoading"));
		Do ("run 1.4");
		Assert.Empty (Application.openedURLs);
		Do ("run 0.2");
		// The store page opens only after 1.6 s in total.
		Assert.Equal ("market://details?id=com.example.flightsim", Application.openedURLs.Single ());
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		// After rating, two more starts show no prompt.
		Restart ("TGToolsTestScene");
		Restart ("TGToolsTestScene");
		Assert.False (Shown ("TGTools/RateApp/RateCanvas"));
		NoErrors ();
	}

	[Fact]
	public void MoreGamesFailedDownloadResetsTheVersionAndKeepsTheConfig ()
	{
		// A content server that has version 2 but fails every other file.
		var listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		var asked = new ConcurrentQueue<string> ();
		// A minimal HTTP loop. It reads the request line, drains the headers up to the blank line,
		// answers with Connection: close, and then records the path.
		Task.Run (async () => {
			while (true) {
				using TcpClient c = await listener.AcceptTcpClientAsync ();
				NetworkStream s = c.GetStream ();
				var reader = new StreamReader (s);
				string request = reader.ReadLine ();
				while (!string.IsNullOrEmpty (reader.ReadLine ())) {
				}
				// Only version.txt succeeds, with the one-byte body "2". Every other path gets a
				// 500 with no body.
				bool version = request.Contains ("/version.txt");
				byte[] answer = Encoding.ASCII.GetBytes ((version ? "HTTP/1.1 200 OK" : "HTTP/1.1 500 Server Error")
					+ "\r\nContent-Length: " + (version ? 1 : 0) + "\r\nConnection: close\r\n\r\n" + (version ? "2" : ""));
				s.Write (answer);
				// A path is queued only after its reply is written, so a count of 16 means every
				// answer has been sent.
				asked.Enqueue (request.Split (' ') [1]);
			}
		});
		// The stored version 1 and the old config make the served version 2 start a download.
		PlayerPrefs.SetInt ("TGMOREGAMES_VERSION", 1);
		PlayerPrefs.SetString ("TGMOREGAMES_CONFIG", "http://www.moregames.example/old");
		Environment.SetEnvironmentVariable ("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port);
		try {
			Start ("TGToolsTestScene", 0.2f);
			// Sixteen requests in all, fourteen of them for jpgs.
			WaitFor (() => asked.Count == 16 && PlayerPrefs.GetInt ("TGMOREGAMES_VERSION") == 0);
		} finally {
			listener.Stop ();
		}
		Assert.Equal (14, asked.Count (a => a.EndsWith (".jpg")));
		// The failure resets the version to 0, keeps the old config and leaves no jpgs in the data
		// folder.
		Assert.Equal ("http://www.moregames.example/old", PlayerPrefs.GetString ("TGMOREGAMES_CONFIG"));
		Assert.Empty (Directory.GetFiles (dataPath, "*.jpg"));
		NoErrors ();
	}
}
