/*
 * Drives the menu through the host: most facts start at LoadingScene, which Relaunch sends on to
 * MenuScene, then tap and drag by path and check the hangar, catalogue, missions and shop. Without
 * Pay, a buy tap logs START PURCHASE followed by a declined failure. Pay completes the purchase
 * under the full bundle id and makes the item owned. A second Start in the same fact relaunches
 * over the same save folder, which is how ownership and the chosen aircraft are shown to last. The
 * final facts build TGBilling directly and seed the missions save through PlayerPrefs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu as the host builds it, played through typed commands; then the rules
// they rest on (TGBilling ownership and currency, MenuMissions' landed status).
public class MenuTests : HostTest
{
	/// <summary>
	/// Path prefixes for the aircraft list, the offers, the mission list and the friend-code panel.
	/// </summary>
	const string View = "MenuCanvas/Aircrafts/View/", Offers = "MenuCanvas/OffersWindow/Offers/";
	const string Flights = "MenuCanvas/Missions/Layout/Scroll/Content/", Panel = "MenuCanvas/FriendCode/Panel/";

	static string Text (string path) { return Find (path).GetComponent<UIBitmapFont> ().text; }
	static bool Shown (string path) { return GameHost.Find (path) != null; }
	static bool Owned (string bundle) { return TGTools.Billing.IsPurchased (bundle); }
	/// <summary>
	/// The store product id is FULL_BUNDLE_ID followed by a dot and the catalogue bundle.
	/// </summary>
	static void Pay (string bundle) { Unibiller.CompletePurchaseForTest (TGBuildConfig.FULL_BUNDLE_ID + "." + bundle); }
	/// <summary>
	/// Catalogue bundles flagged as aircraft, in catalogue order.
	/// </summary>
	static string[] Aircraft () { return TGInApps.INAPPS.Where (i => i.customData.isAircraft).Select (i => i.bundle).ToArray (); }
	/// <summary>
	/// The latest log line containing part, or null when there is none.
	/// </summary>
	static string Logged (string part) { return Debug.logged.LastOrDefault (l => l.Contains (part)); }

	static void Near (Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True (Vector3.Distance (expected, actual) < tolerance, expected + " != " + actual);
	}

	/// <summary>
	/// Degrees about y measured from the z axis: (1, 0, 0) gives 90 and (0, 0, -1) gives 180.
	/// </summary>
	static float Yaw (Vector3 v) { return Mathf.Atan2 (v.x, v.z) * Mathf.Rad2Deg; }

	static void AssertPurchaseFailed (string bundle)
	{
		Assert.NotNull (Logged ("START PURCHASE -> com.example.flightsim." + bundle));
		// With no Pay, the purchase ends declined and nothing becomes owned.
		Assert.Contains ("PAYMENT_DECLINED", Logged ("Purchase failed"));
		Assert.False (Owned (bundle));
	}

	[Fact]
	public void CatalogueHasATabPerCompanyAndShowsOnlyThatCompany ()
	{
		Start ();
		Transform companies = Find ("MenuCanvas/Header/Companies").transform, view = Find ("MenuCanvas/Aircrafts/View").transform;
		// Eight company tabs; as a set, the view's children (named by bundle) equal the aircraft
		// bundles.
		Assert.Equal (8, companies.Cast<Transform> ().Count (t => t.name == "CompanyTab(Clone)"));
		Assert.Equal (Aircraft ().OrderBy (b => b), view.Cast<Transform> ().Select (t => t.name).OrderBy (b => b));

		// Each tab's sprite name carries an 8-character prefix before the company name, so
		// Substring(8) leaves just the company.
		Assert.Equal (new[] { "cezna", "beechcraft", "learjet", "airbus", "boeing", "embraer", "fighters", "specials" },
			companies.Cast<Transform> ().Take (8).Select (t => t.GetComponent<Image> ().sprite.name.Substring (8)));

		// #4 picks the fifth tab clone, counting from 0, the one whose aircraft have packboeing at
		// includeOn[1].
		Do ("tap MenuCanvas/Header/Companies/CompanyTab(Clone)#4");
		string[] boeing = TGInApps.INAPPS.Where (i => i.customData.isAircraft && i.includeOn [1] == "packboeing").Select (i => i.bundle).ToArray ();
		Assert.Equal (boeing.OrderBy (b => b), view.Cast<Transform> ().Where (t => t.gameObject.activeSelf).Select (t => t.name).OrderBy (b => b));
		// Only tab 4's first child is active, which marks the chosen tab.
		Assert.Equal (new[] { 4 }, Enumerable.Range (0, 8).Where (i => companies.GetChild (i).GetChild (0).gameObject.activeSelf));
		Assert.True (Shown ("MenuCanvas/Header/Companies/RestorePurchases(Clone)/Label"));
		Assert.Equal (850f, ((RectTransform) view).sizeDelta.y);
		Do ("run 3.1");
		Assert.Equal (458.3f, Find ("MenuCanvas/Aircrafts").GetComponent<RectTransform> ().anchoredPosition.y, 2);
		NoErrors ();
	}

	[Fact]
	public void SelectingAnAircraftSpawnsItDescribesItAndIsRemembered ()
	{
		Start ();
		Assert.Equal ("Play", Text ("MenuCanvas/Bottom/Play/Price"));
		Do ("tap " + View + "boing_757_300");
		Do ("run 0.3");
		// Only the chosen aircraft stays in the hangar; boing_757_300 there has a mirrored model
		// and no WHEELS child.
		Assert.False (Shown ("Hangar/cezna_172") || Shown ("Hangar/boing_757_300/WHEELS"));
		Find ("Hangar/boing_757_300/Model(mirror)");
		Assert.True (Find (View + "boing_757_300/Selected").activeSelf);
		Assert.False (Shown (View + "cezna_172/Selected"));
		Assert.Equal ("Boeing 757-300", Text ("MenuCanvas/Description/Layout/AircraftName"));
		Assert.True (Find ("MenuCanvas/Description/Layout/Engines/BOEING").GetComponent<Image> ().enabled);
		Assert.False (Find ("MenuCanvas/Description/Layout/Engines/CESSNA").GetComponent<Image> ().enabled);
		// An unowned aircraft turns Play into a buy button showing its price.
		Assert.Equal ("Buy $6.99 now!", Text ("MenuCanvas/Bottom/Play/Price"));

		// After a relaunch the choice comes back from PlayerPrefs LAST_IMAGE.
		Start ();
		Find ("Hangar/boing_757_300/Model(mirror)");
		Assert.True (Find (View + "boing_757_300/Selected").activeSelf);
		Assert.Equal ("Buy $6.99 now!", Text ("MenuCanvas/Bottom/Play/Price"));
		Assert.Equal ("boing_757_300", PlayerPrefs.GetString ("LAST_IMAGE"));
		NoErrors ();
	}

	[Fact]
	public void HangarCameraOrbitsWithinLimitsAndStopsForAPinch ()
	{
		Start ();
		Transform cam = Find ("HangarCamera").transform, target = Find ("Hangar/cezna_172/CenterOfMass").transform;
		Vector3 before = cam.position - target.position;
		// The orbit keeps its distance and yaws 15 to 40 degrees for a 150 px drag, while the 3000
		// px upward drag only reaches an elevation between 25 and 30 degrees.
		Do ("drag MenuCanvas/Air 0 0");
		Do ("drag HangarCamera 150 3000");
		Vector3 after = cam.position - target.position;
		Assert.Equal (before.magnitude, after.magnitude, 2);
		Assert.InRange (Mathf.Abs ((Yaw (after) - Yaw (before) + 540) % 360 - 180), 15f, 40f);
		Assert.InRange (Mathf.Asin (after.y / after.magnitude) * Mathf.Rad2Deg, 25f, 30.01f);
		// The hangar light and the glow turn to face the camera after it moves.
		foreach (string facing in new[] { "Hangar/Lights/Light1", "Hangar/Glows/Glow1" }) {
			Transform t = Find (facing).transform;
			Near ((cam.position - t.position).normalized, t.forward);
		}

		Vector3 held = cam.position;
		// Two touches moving apart (deltas of -40 and +40) make a pinch: the orbit drag is
		// ignored, the position holds and the zoom goes to minDistance.
		Input.SetTouches (new Touch { position = new Vector2 (300, 300), deltaPosition = new Vector2 (-40, 0), phase = TouchPhase.Moved },
			new Touch { position = new Vector2 (700, 300), deltaPosition = new Vector2 (40, 0), phase = TouchPhase.Moved });
		Do ("drag HangarCamera -150 0");
		MenuPinchZoom pinch = cam.GetComponent<MenuPinchZoom> ();
		Assert.True (pinch.changed);
		Assert.Equal (pinch.minDistance, pinch.scale);
		Near (held, cam.position);
		Input.SetTouches ();
		NoErrors ();
	}

	[Fact]
	public void ThirdPersonPlacesThePilotByTheWingspanAndPlayClosesIt ()
	{
		Start ();
		Do ("tap MenuCanvas/Bottom/ThirdPerson");
		Do ("run 1.1");
		Transform pilot = Find ("Pilot").transform, aircraft = Find ("Hangar/cezna_172").transform;
		float span = aircraft.GetComponent<TGAircraftInfo> ().aircraftSizeWings;
		// The pilot stands a quarter of the wingspan to the right and three quarters ahead, facing
		// the aircraft: a span of 11 gives (2.75, 0, 8.25).
		Near (aircraft.position + new Vector3 (span / 4, 0, span * 0.75f), pilot.position);
		Near ((aircraft.position - pilot.position).normalized, pilot.forward);
		Transform cam = Find ("HangarCamera").transform;
		// The camera is reparented under the pilot's Cog.
		Assert.Equal ("Pilot/Cog/HangarCamera", GameHost.PathOf (cam));
		Assert.True (pilot.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl> ().enabled);
		Image enter = Find ("MenuCanvas/Bottom/ThirdPerson/Enter").GetComponent<Image> ();
		Assert.False (enter.enabled);

		// Play leaves third person: the pilot is hidden, the camera goes back under CenterOfMass
		// and the globe camera is enabled.
		Do ("tap MenuCanvas/Bottom/Play");
		Assert.False (pilot.gameObject.activeSelf);
		Assert.True (enter.enabled);
		Assert.Equal ("Hangar/cezna_172/CenterOfMass/HangarCamera", GameHost.PathOf (cam));
		Assert.True (Find ("EarthMenu/EarthCamera").GetComponent<Camera> ().enabled);
		NoErrors ();
	}

	[Fact]
	public void MissionsListTheAircraftsFlightsAndALockedOneAsksToBuy ()
	{
		Start ();
		Do ("tap MenuCanvas/Bottom/Play");
		// Flights are named number_FROM_TO; the first is selected and on time, and its destination
		// is stored as a threshold name.
		Assert.Equal (new[] { "1_OMDB_OMDW", "2_OMDW_OMAA", "3_OMAA_OMDB" }, Find (Flights).transform.Cast<Transform> ().Select (t => t.name));
		Assert.Equal ("ON-TIME", Text (Flights + "1_OMDB_OMDW/FLIGHT_STATUS"));
		Assert.True (Find (Flights + "1_OMDB_OMDW/MISSION_PREFAB_SELECTED").activeSelf);
		Assert.Equal ("Runway_OMDW_30_Threshold", PlayerPrefs.GetString ("MENU_MISSION_SELECTED_TO"));
		// The route line runs from the departure airport to the destination airport on the globe.
		LineRenderer route = Find ("EarthMenu/Route").GetComponent<LineRenderer> ();
		Near (Find ("EarthMenu/Airports/OMDB").transform.position, route.GetPosition (0));
		Near (Find ("EarthMenu/Airports/OMDW").transform.position, route.GetPosition (route.positionCount - 1));
		Assert.True (Find (Flights + "2_OMDW_OMAA/IMAGE-LOCKER").activeSelf);
		Assert.False (Shown (Flights + "2_OMDW_OMAA/FLIGHT_STATUS"));

		// Tapping a locked flight hides Play, moves the route's end and starts the
		// unlockdepartures purchase, which is declined.
		Do ("tap " + Flights + "2_OMDW_OMAA");
		Assert.False (Shown ("MenuCanvas/Bottom/Play"));
		Near (Find ("EarthMenu/Airports/OMAA").transform.position, route.GetPosition (route.positionCount - 1));
		AssertPurchaseFailed ("unlockdepartures");

		// Once paid, flights 2 and 3 unlock, and choosing flight 2 shows Play and stores the
		// number 2.
		Pay ("unlockdepartures");
		Do ("run 0.1");
		Assert.Equal ("ON-TIME", Text (Flights + "3_OMAA_OMDB/FLIGHT_STATUS"));
		Assert.False (Shown (Flights + "2_OMDW_OMAA/IMAGE-LOCKER"));
		Do ("tap " + Flights + "2_OMDW_OMAA");
		Find ("MenuCanvas/Bottom/Play");
		Assert.Equal (2, PlayerPrefs.GetInt ("MENU_MISSION_SELECTED_NUMBER"));
		NoErrors ();
	}

	[Fact]
	public void PlayShowsTheGlobeThenLoadsTheGameThroughLoading ()
	{
		Start ();
		// The first Play swaps the hangar camera for the globe; the second goes through
		// LoadingCanvas with nextSceneName set to GameScene.
		Do ("tap MenuCanvas/Bottom/Play");
		Assert.True (Find ("EarthMenu/EarthCamera").GetComponent<Camera> ().enabled);
		Assert.False (Shown ("HangarCamera"));
		Find ("MenuCanvas/Options/Back");
		Do ("tap MenuCanvas/Bottom/Play");
		Find ("LoadingCanvas");
		Assert.Equal ("GameScene", TGLoadingScene.nextSceneName);
		// 0.5 s later the menu is gone and the game scene holds the default aircraft's clone.
		Do ("run 0.5");
		Assert.False (Shown ("MenuCanvas"));
		Find ("GameManager");
		Assert.Equal ("cezna_172", PlayerPrefs.GetString ("MENU_MISSION_SELECTED_AIRPLANE"));
		Find ("cezna_172(Clone)");
		NoErrors ();
	}

	[Fact]
	public void BuyingIsDeclinedUnpaidAndACompletedPurchaseOwnsKeepsAndUpdates ()
	{
		Start ();
		Do ("tap " + View + "a380_700");
		Do ("tap MenuCanvas/Bottom/Play");
		AssertPurchaseFailed ("a380_700");
		Assert.Equal ("Buy $6.99 now!", Text ("MenuCanvas/Bottom/Play/Price"));

		Pay ("a380_700");
		Assert.True (Owned ("a380_700"));
		Assert.Equal ("Play", Text ("MenuCanvas/Bottom/Play/Price"));
		Assert.Equal ("Owned", Text (View + "a380_700/Owned"));
		Assert.False (Shown (View + "a380_700/Locked"));
		Do ("tap MenuCanvas/Header/OffersButton");
		// packlong owns only what it includes: boing_747_8i and embrar_190, but not learjet_60 or
		// unlockdepartures. Its offer is removed while packshort stays.
		Pay ("packlong");
		Assert.True (Owned ("boing_747_8i") && Owned ("embrar_190"));
		Assert.False (Owned ("learjet_60") || Owned ("unlockdepartures"));
		Assert.Equal ("Owned", Text (View + "boing_747_8i/Owned"));
		Assert.False (Shown (Offers + "packlong"));
		Find (Offers + "packshort");

		// A relaunch over the same save keeps both the single purchase and the pack's purchase.
		Start ();
		Assert.True (Owned ("a380_700") && Owned ("boing_747_8i"));
		Assert.Equal ("Owned", Text (View + "boing_747_8i/Owned"));
		NoErrors ();
	}

	[Fact]
	public void SurpriseBoxSpendsOneBoxForARandomUnownedAircraft ()
	{
		Start ();
		Do ("tap MenuCanvas/Header/OffersButton");
		// The first tap only expands the offer and the second starts the purchase, as the offers
		// fact shows.
		Do ("tap " + Offers + "surprisebox");
		Do ("tap " + Offers + "surprisebox");
		AssertPurchaseFailed ("surprisebox");
		string[] owned = Aircraft ().Where (Owned).ToArray ();

		Pay ("surprisebox");
		// Exactly one aircraft is newly owned; Single fails on none or on more than one.
		string won = Aircraft ().Where (Owned).Except (owned).Single ();
		Assert.Equal (won, Find ("MenuCanvas/SurpriseBox/Result").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Owned", Text (View + won + "/Owned"));
		// The box that was bought has been spent, so none is left to expend.
		Assert.False (TGTools.Billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 1));
		Do ("run 2.1");
		Assert.False (Shown ("MenuCanvas/SurpriseBox"));

		Do ("tap MenuCanvas/OffersWindow/Close");
		// Once all four packs are paid, every aircraft is owned; AllOwned on the surprise box only
		// shows 0.3 s after the offers open.
		foreach (string pack in new[] { "packlong", "packshort", "packfighters", "packspecials" })
			Pay (pack);
		Assert.All (Aircraft (), b => Assert.True (Owned (b), b));
		Do ("tap MenuCanvas/Header/OffersButton");
		Assert.False (Shown (Offers + "surprisebox/AllOwned"));
		Do ("run 0.3");
		Find (Offers + "surprisebox/AllOwned");
		NoErrors ();
	}

	[Fact]
	public void RestorePurchasesBringsBackWhatWasPaidOnANewDevice ()
	{
		Start ();
		Pay ("a380_700");
		// A new data folder gives an empty save, so nothing is owned until Restore Purchases
		// brings back what was paid.
		Application.persistentDataPath = Path.Combine (dataPath, "new-device");
		Start ();
		Assert.False (Owned ("a380_700"));
		Do ("tap MenuCanvas/Header/Companies/RestorePurchases(Clone)");
		Assert.True (Owned ("a380_700"));
		Assert.Equal ("Owned", Text (View + "a380_700/Owned"));
		Assert.NotNull (Logged ("Transactions restored."));
		NoErrors ();
	}

	[Fact]
	public void StorePricesReachTheRemoveAdsPriceButtonsAndPackDiscounts ()
	{
		// The build type is set before Start because it selects the store whose prices the menu
		// shows.
		TGBuildConfig.BUILD_TYPE = TGBuildType.GOOGLE_PLAY;
		Start ();
		Do ("tap TGTools/BannerCanvas/BannerBackground/CloseAds");
		Assert.Equal ("$1.99", Find ("TGTools/RemoveAdsCanvas/Price").GetComponent<Text> ().text);

		TGBuildConfig.BUILD_TYPE = TGBuildType.AMAZON;
		Start ();
		Assert.Equal ("$9.99", Text (View + "boing_747_8i/Price"));
		Do ("tap MenuCanvas/Header/OffersButton");
		Assert.Equal ("SAVE 85% (USD 337.38)", Text (Offers + "packall/Discount/Label"));
		Assert.Equal ("SAVE 90% (USD 229.67)", Text (Offers + "packlong/Discount/Label"));
		Assert.Equal ("SAVE 52% (USD 15.93)", Text (Offers + "packshort/Discount/Label"));
		NoErrors ();
	}

	[Fact]
	public void OffersExpandOnTheFirstTapBuyOnTheSecondAndCollapse ()
	{
		Start ();
		Do ("tap MenuCanvas/Header/OffersButton");
		RectTransform[] offers = Find ("MenuCanvas/OffersWindow/Offers").transform.Cast<Transform> ().Select (t => (RectTransform) t).ToArray ();
		// The first tap only expands: no purchase starts, and after 1.1 s every offer has slid to
		// x -320.
		Do ("tap " + Offers + "packlong");
		Assert.Null (Logged ("START PURCHASE"));
		Do ("run 1.1");
		Assert.All (offers, o => Assert.Equal (-320f, o.anchoredPosition.x));
		Do ("tap " + Offers + "packlong");
		AssertPurchaseFailed ("packlong");
		// 5.3 s after the second tap the offers have collapsed back to x -100.
		Do ("run 5.3");
		Assert.All (offers, o => Assert.Equal (-100f, o.anchoredPosition.x));
		Do ("tap MenuCanvas/OffersWindow/Close");
		Assert.False (Shown ("MenuCanvas/OffersWindow"));
		NoErrors ();
	}

	[Fact]
	public void AFriendCodeUnlocksItsAircraftOnceAndAUsedOneShowsTheError ()
	{
		Start ();
		Do ("tap " + View + "boing_757_300");
		Do ("tap MenuCanvas/FriendCode/boing_757_300");
		string mine = Find (Panel + "YourCode").GetComponent<Text> ().text;
		// The friend code is the first of the four that is not the player's own, and it is entered
		// in lower case.
		string friend = "FLY1;JETS;WING;AERO".Split (';').First (c => c != mine);
		Do ("set " + Panel + "Input " + friend.ToLower ());
		Find (Panel + "Loading");
		// Loading shows while the code is checked; Ok appears after 2.1 s, and the panel closes 1
		// s later.
		Do ("run 2.1");
		Find (Panel + "Ok");
		Assert.True (Owned ("boing_757_300"));
		Assert.Equal ("Play", Text ("MenuCanvas/Bottom/Play/Price"));
		Assert.False (Shown ("MenuCanvas/FriendCode/boing_757_300"));
		Do ("run 1");
		Assert.False (Shown ("MenuCanvas/FriendCode/Panel"));

		// After a relaunch the same code, entered on another aircraft, shows Error and unlocks
		// nothing.
		Start ();
		Do ("tap " + View + "embrar_170");
		Do ("tap MenuCanvas/FriendCode/embrar_170");
		Do ("set " + Panel + "Input " + friend);
		Do ("run 2.1");
		Find (Panel + "Error");
		Assert.False (Owned ("embrar_170"));
		NoErrors ();
	}

	[Fact]
	public void TheA380CornerOffersTheA380WhileItIsUnowned ()
	{
		Start ();
		Do ("tap MenuCanvas/Bottom/ThirdPerson");
		Assert.False (Shown ("MenuCanvas/BuyA380"));
		// Walking for 5 s with these axes brings the pilot to the corner, where the buy button
		// appears.
		Do ("axis Horizontal -1");
		Do ("axis Vertical 1");
		Do ("run 5");
		Do ("axis Horizontal 0");
		Do ("axis Vertical 0");
		Do ("tap MenuCanvas/BuyA380");
		AssertPurchaseFailed ("a380_700");
		// Walking away hides the button and walking back shows it again; once the aircraft is paid
		// for it stays hidden.
		Do ("axis Vertical -1");
		Do ("run 5");
		Assert.False (Shown ("MenuCanvas/BuyA380"));
		Do ("axis Vertical 1");
		Do ("run 5");
		Find ("MenuCanvas/BuyA380");
		Pay ("a380_700");
		Assert.False (Shown ("MenuCanvas/BuyA380"));
		NoErrors ();
	}

	// ---- the rules: TGBilling ownership and currency, MenuMissions' landed status ----

	[Fact]
	public void Billing_APackOwnsWhatItIncludesReportsEachNewOneOnceAndIsRestoredFromItsSave ()
	{
		// A bare TGBilling, outside any scene.
		TGBilling billing = new GameObject ("Billing").AddComponent<TGBilling> ();
		var reported = new System.Collections.Generic.List<string> ();
		billing.onPurchasedInApp += reported.Add;
		// includeOn can be null, for items that belong to no pack.
		string[] shortRange = TGInApps.INAPPS.Where (i => i.includeOn != null && i.includeOn.Contains ("packshort")).Select (i => i.bundle).ToArray ();
		string[] before = shortRange.Where (billing.IsPurchased).ToArray ();
		// Two of packshort's aircraft are owned from the start.
		Assert.Equal (new[] { "baron_g58", "cezna_172" }, before.OrderBy (b => b));

		// Buying the pack owns all its items; onPurchasedInApp reports the pack and each newly
		// owned item once, but not the ones already owned.
		billing.SetPurchasedInApp (TGInApps.getTGInAppPurchase ("packshort"));
		Assert.All (shortRange, b => Assert.True (billing.IsPurchased (b), b));
		Assert.False (billing.IsPurchased ("a380_800") || billing.IsPurchased ("unlockdepartures"));
		Assert.Equal (shortRange.Except (before).Prepend ("packshort").OrderBy (b => b), reported.OrderBy (b => b));
		// PURCHASED_REMOVE_ADS stays 0 after packshort and becomes 1 after packall.
		Assert.Equal (0, PlayerPrefs.GetInt ("PURCHASED_REMOVE_ADS"));
		// Starting a purchase of an already owned item logs no START PURCHASE.
		billing.StartItemPurchase ("learjet_60");
		Assert.Null (Logged ("START PURCHASE"));

		// A second TGBilling reads the saved ownership back.
		TGBilling restarted = new GameObject ("Billing").AddComponent<TGBilling> ();
		Assert.True (restarted.IsPurchased ("learjet_60") && restarted.IsPurchased ("packshort"));
		Assert.False (restarted.IsPurchased ("a380_800"));
		restarted.SetPurchasedInApp (TGInApps.getTGInAppPurchase ("packall"));
		Assert.True (restarted.IsPurchased ("unlockdepartures") && restarted.IsPurchased ("a380_800"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PURCHASED_REMOVE_ADS"));
		NoErrors ();
	}

	[Fact]
	public void Billing_EachConsumableAddsCurrencyThatIsSpentOnlyWhenEnough ()
	{
		TGBilling billing = new GameObject ("Billing").AddComponent<TGBilling> ();
		var reported = new System.Collections.Generic.List<string> ();
		billing.onPurchasedInApp += reported.Add;
		// With no boxes, spending one is refused.
		Assert.False (billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 1));
		billing.SetPurchasedInApp (TGInApps.getTGInAppPurchase ("surprisebox"));
		billing.SetPurchasedInApp (TGInApps.getTGInAppPurchase ("surprisebox"));
		Assert.Equal (new[] { "surprisebox", "surprisebox" }, reported);
		Assert.False (billing.IsPurchased ("surprisebox"));
		// Spending 3 of 2 is refused and takes nothing, so two single spends succeed and a third
		// is refused.
		Assert.False (billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 3));
		Assert.True (billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 1));
		Assert.True (billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 1));
		Assert.False (billing.ExpendCurrencyAmount (TGInAppsCurrencyName.SURPRISEBOX, 1));
		NoErrors ();
	}

	[Fact]
	public void Missions_ALandedFlightReadsLanded ()
	{
		// A save flag plus status 2 for cezna_172's flight 1 makes that flight read LANDED.
		PlayerPrefs.SetInt ("MISSIONS_SAVE_GAME", 1);
		PlayerPrefs.SetInt ("MISSION_STATUS_cezna_172_1", 2);
		Start ();
		Do ("tap MenuCanvas/Bottom/Play");
		Assert.Equal ("LANDED", Text (Flights + "1_OMDB_OMDW/FLIGHT_STATUS"));
		NoErrors ();
	}
}
