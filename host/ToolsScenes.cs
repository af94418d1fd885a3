// The tools prefabs (TGTools with its services and canvases, TGMoreGames), the tools test scene and
// the screenshot scene, built in code with their wiring as the scripts expect it.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class ToolsScenes
{
	static readonly string[] moreGamesImages = { "Featured-BIG", "Featured-MEDIUM-LEFT", "Featured-MEDIUM-RIGHT",
		"Featured-SMALL-LEFT", "Featured-SMALL-CENTER", "Featured-SMALL-RIGHT", "Featured-ICON-1", "Featured-ICON-2",
		"Featured-ICON-3", "Featured-ICON-4", "Featured-ICON-5", "Featured-PELBETEC-LOGO" };

	static readonly string[] tests = { "TestRecordGameplay", "TestReloadScene", "TestLocalNotification", "TestMoreGames",
		"TestHideAds", "TestShowBanner", "TestShowInterstitial", "TestShowRewarded", "TestShowDashboard",
		"RestorePurchases", "ShowLeaderBoard", "RateApp" };

	public static void Register ()
	{
		// TGTools and TGMoreGames are prefabs, while the two scenes are registered as builders run
		// each time the scene opens.
		Engine.RegisterPrefab ("TGTools", ToolsPrefab ());
		Engine.RegisterPrefab ("TGMoreGames", MoreGamesPrefab ());
		GameObject itemPrefab = MenuItemPrefab ();
		// The menu item prefab is made once here and captured by the lambda, so every load of the
		// test scene reuses the same prefab.
		Engine.RegisterScene ("TGToolsTestScene", () => TestScene (itemPrefab));
		Engine.RegisterScene ("ScreenShotScene", ScreenShotScene);
	}

	static Canvas Canvas (GameObject root, string path, bool active)
	{
		// The active flag is applied last, so a canvas can be built hidden with all its children
		// in place.
		Canvas c = Build.Add<Canvas> (root, path);
		Build.Add<CanvasScaler> (c.gameObject, null);
		Build.Rect (c.gameObject, null);
		c.gameObject.SetActive (active);
		return c;
	}

	static Button Button (GameObject root, string path, Object target, string method, object arg = null, string label = null)
	{
		Button b = Build.Button (root, path, target, method, arg);
		// The caption is a Text child named Text, showing label or, without one, the button
		// object's own name.
		Build.Text (b.gameObject, "Text", label ?? b.name);
		return b;
	}

	// A button that also hides a panel (Unity's GameObject.SetActive wired in the inspector).
	static Button Closing (GameObject root, string path, GameObject hide, Object target, string method)
	{
		// The hide listener is added first and target's method second, so the panel is already off
		// when that method runs.
		Button b = Button (root, path, hide, "SetActive", false);
		if (target != null)
			b.onClick.AddPersistentListener (target, method);
		return b;
	}

	static GameObject ToolsPrefab ()
	{
		GameObject root = Engine.NewPrefab ("TGTools");
		TGTools tools = root.AddComponent<TGTools> ();
		// TGAds starts before the store: Unibill's stand-in answers at once, Unity's store later.
		TGAds ads = tools._Ads = root.AddComponent<TGAds> ();
		TGUnibill unibill = root.AddComponent<TGUnibill> ();
		tools._Billing = root.AddComponent<TGBilling> ();
		tools._Billing.unibill = unibill;
		tools._MoreGames = Build.Add<TGMoreGames> (root, "MoreGames");
		tools._LocalNotification = Build.Add<TGLocalNotification> (root, "LocalNotification");
		tools._RecordGameplay = Build.Add<TGRecGamePlay> (root, "RecordGameplay");
		tools._LeaderBoard = Build.Add<TGLeaderboard> (root, "LeaderBoard");

		ads.removeAdsCanvas = Canvas (root, "RemoveAdsCanvas", false);
		GameObject removeAds = ads.removeAdsCanvas.gameObject;
		ads.removeAdsPriceText = Build.Text (removeAds, "Price");
		// BuyPremiumClub passes the bundle "premiumclub" to StartItemPurchase.
		Button (removeAds, "BuyPremiumClub", tools._Billing, "StartItemPurchase", "premiumclub", "No more Ads");
		Button (removeAds, "Watch30min", ads, "Start30minRewarded", null, "Watch a video: 30 min without ads");
		// Closing the remove-ads canvas hides it and then calls ShowBanner.
		Closing (removeAds, "Close", removeAds, ads, "ShowBanner");

		ads.bannerCanvas = Canvas (root, "BannerCanvas", false).gameObject;
		ads.bannerBackground = Build.Rect (ads.bannerCanvas, "BannerBackground");
		Build.Image (ads.bannerBackground.gameObject, null);
		ads.backFillPelbetec = Build.Path (ads.bannerBackground.gameObject, "BackFill");
		ads.bannerImageButton = Build.Button (ads.backFillPelbetec, "BannerImage", ads, "OpenBackFillBanner");
		// The banner's Button and Image are both given the path BannerImage under BackFill.
		ads.bannerImage = Build.Image (ads.backFillPelbetec, "BannerImage", "Featured-BANNER");
		// The X on the banner opens the remove-ads canvas built above.
		ads.closeAdsButton = Button (ads.bannerBackground.gameObject, "CloseAds", removeAds, "SetActive", true, "X").gameObject;

		ads.interstitialCanvas = Canvas (root, "InterstitialCanvas", false);
		GameObject inter = ads.interstitialCanvas.gameObject;
		Build.Button (inter, "Featured", ads, "OpenBackFillBanner");
		Build.Image (inter, "Featured", "Featured-BIG");
		Closing (inter, "Close", inter, ads, "InterstitialFinished");

		TGRateApp rate = tools._RateApp = Build.Add<TGRateApp> (root, "RateApp");
		rate.rateCanvas = Canvas (rate.gameObject, "RateCanvas", false);
		GameObject rc = rate.rateCanvas.gameObject;
		GameObject android = rate.Android_rateCanvas = Build.Path (rc, "Android");
		GameObject apple = rate.Apple_rateCanvas = Build.Path (rc, "Apple");
		android.SetActive (false);
		apple.SetActive (false);
		Build.Text (android, "Title", "Enjoying the game? Rate it!");
		rate.starButtons = new Toggle[5];
		for (int i = 0; i < 5; i++) {
			// Each star passes its index, 0 to 4, to StarClicked and also gets a Toggle on the
			// same object, stored at that index.
			Button star = Build.Button (android, "Stars/Star" + (i + 1), rate, "StarClicked", i);
			rate.starButtons [i] = star.gameObject.AddComponent<Toggle> ();
		}
		// Every not-now button hides the whole rate canvas and calls NotNowButtonClicked.
		rate.Android_notNowButton = Closing (android, "NotNow", rc, rate, "NotNowButtonClicked").gameObject;
		rate.Android_notNowReviewButton = Closing (android, "NotNowReview", rc, rate, "NotNowButtonClicked").gameObject;
		rate.Android_sendReviewButton = Button (android, "SendReview", rate, "SendEmail").gameObject;
		rate.Android_waitLoadingText = Build.Text (android, "WaitLoading", "Opening the store...").gameObject;
		Build.Text (apple, "Title", "Enjoying the game? Rate it!");
		rate.Apple_notNowButton = Closing (apple, "NotNow", rc, rate, "NotNowButtonClicked").gameObject;
		rate.Apple_sendReviewButton = Button (apple, "SendReview", rate, "StartRateApp").gameObject;
		rate.Apple_waitLoadingText = Build.Text (apple, "WaitLoading", "Opening the store...").gameObject;
		// Only Apple's loading text starts hidden; Android's is left active inside its hidden
		// panel.
		rate.Apple_waitLoadingText.SetActive (false);
		foreach (GameObject b in new[] { rate.Android_notNowButton, rate.Android_notNowReviewButton, rate.Apple_notNowButton })
			b.GetComponent<Button> ().onClick.AddPersistentListener (b.transform.parent.gameObject, "SetActive", false);
		return root;
	}

	static GameObject MoreGamesPrefab ()
	{
		GameObject root = Engine.NewPrefab ("TGMoreGames");
		// With a null path the canvas goes on the root itself, and it starts active.
		Canvas (root, null, true);
		TGMoreGames more = root.AddComponent<TGMoreGames> ();
		more.images = new Image[moreGamesImages.Length];
		for (int i = 0; i < moreGamesImages.Length; i++) {
			// Image i is both a button passing i to OpenURL and an Image with the same-named
			// sprite, so images[i] and OpenURL's index refer to the same picture.
			Build.Button (root, moreGamesImages [i], more, "OpenURL", i);
			more.images [i] = Build.Image (root, moreGamesImages [i], moreGamesImages [i]);
		}
		Button (root, "Close", more, "CloseMoreGames", null, "X");
		return root;
	}

	static GameObject MenuItemPrefab ()
	{
		GameObject root = Engine.NewPrefab ("MenuItemButton");
		Build.Rect (root, null);
		// Same parts as the menu's AircraftItem, but with Text labels and added description,
		// not-owned text and owned image.
		TGMenuItemButton item = root.AddComponent<TGMenuItemButton> ();
		Build.Button (root, null, item, "OnButtonPressed");
		item.InAppTitle = Build.Text (root, "Title").gameObject;
		item.InAppDescription = Build.Text (root, "Description").gameObject;
		item.InAppPrice = Build.Text (root, "Price").gameObject;
		item.InAppOwnedText = Build.Text (root, "Owned").gameObject;
		item.InAppNotOwnedText = Build.Text (root, "NotOwned").gameObject;
		item.InAppOwnedImage = Build.Image (root, "OwnedImage", "owned").gameObject;
		item.InAppNotOwnedImage = Build.Image (root, "NotOwnedImage", "notowned").gameObject;
		item.InAppSelectedImage = Build.Image (root, "SelectedImage", "selected").gameObject;
		return root;
	}

	static void TestScene (GameObject itemPrefab)
	{
		Build.Add<Camera> (null, "Main Camera").transform.position = new Vector3 (0, 1, -10);
		Canvas canvas = Canvas (null, "Canvas", true);
		GameObject c = canvas.gameObject;
		TGToolsTest test = Build.Add<TGToolsTest> (null, "TGToolsTest");
		test.gameCanvas = canvas;
		test.canvasMainRectTransform = Build.Rect (c, null);
		// CreatePrimitive makes the cube at the world origin, outside the canvas.
		test.cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
		test.cube.name = "Cube";
		foreach (string method in tests)
			Button (c, "Buttons/" + method, test, method);
		test.rewardText = Build.Text (c, "RewardText");
		test.InAppPurchaseScrollContent = Build.Rect (c, "InApps/Viewport/Content").gameObject;
		test.menuItemButtonPrefab = itemPrefab;
		test.selectedFont = Build.Add<UIBitmapFont> (c, "SelectedInApp");
		test.userAvatar = Build.Add<RawImage> (c, "UserAvatar");
		test.userName = Build.Add<UIBitmapFont> (c, "UserName");
		TGMenuBuyButton buy = Build.Add<TGMenuBuyButton> (c, "BuyButton");
		// The buy button's script and its Button share the BuyButton object, and its price text is
		// a child of it.
		Build.Button (c, "BuyButton", buy, "OnButtonPressed");
		buy.InAppPrice = Build.Text (c, "BuyButton/Price").gameObject;
	}

	// The A380 held still on OMDB's runway 30L with its views (the game camera at the orbit one), the HUD, the
	// airports, a frozen sky.
	static void ScreenShotScene ()
	{
		// The world is built first because the aircraft is placed at a threshold found under the
		// returned airports transform.
		Transform airports = GameScenes.BuildWorld ();
		GameObject aircraft = TGStaticsAndTools.InstantiateAtZero (Resources.Load<GameObject> ("Aircraft/a380_800"),
			airports.Find ("OMDB/Runway_OMDB_30L_Threshold"));
		aircraft.name = "a380_800";
		// Kinematic keeps the aircraft still on the runway.
		aircraft.GetComponent<Rigidbody> ().isKinematic = true;
		// The enum value is cast to int because CameraManager stores its camera as an index.
		aircraft.GetComponentInChildren<CameraManager> ().cameraIndex = (int) TGAircraftFacade.Cameras.orbit;
		// Instantiate names the copy with a (Clone) suffix, so the name is set back to HUD-PRO.
		Object.Instantiate (Resources.Load<GameObject> ("Hud/HUD-PRO")).name = "HUD-PRO";
		GameScenes.BuildSkyAndShadow ();
		// The screenshot object gets the same airports transform the aircraft was placed from.
		Build.Add<TGScreenShoot> (null, "ScreenShoot").airports = airports;
	}
}
