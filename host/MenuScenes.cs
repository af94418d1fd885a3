// The menu's scenes (LoadingScene, MenuScene: hangar, globe, pilot and menu canvas) and the prefabs its
// scripts take as fields (aircraft item, company tab, mission, restore purchases), built in code.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class MenuScenes
{
	// MenuScroll.ButtonType order: tab i is company i.
	static readonly string[] companies = { "cezna", "beechcraft", "learjet", "airbus", "boeing", "embraer", "fighters", "specials" };
	static readonly string[] offers = { "packall", "packlong", "packshort", "surprisebox" };
	/// <summary>
	/// The order matters: Engine-X images are assigned to the description's engine fields by index
	/// 0 to 4.
	/// </summary>
	static readonly string[] engines = { "ATR", "AIRBUS", "BOEING", "CESSNA", "HELI3" };
	// The world's airports (metres, x east, z north), on the globe at one unit a kilometre.
	static readonly string[] icaos = { "OMDB", "OMSJ", "OMRK", "OMDW", "OMAA" };
	static readonly Vector3[] airports = { new Vector3 (0, 0, 0), new Vector3 (16000, 0, 9000), new Vector3 (58000, 0, 40000),
		new Vector3 (-20000, 0, -40000), new Vector3 (-71000, 0, -91000) };
	const string friendCodes = "FLY1;JETS;WING;AERO;SKY7;PILO;TAXI;GEAR";

	/// <summary>
	/// These are filled by Register and read later when MenuScene builds, so Register must run
	/// before that scene is opened.
	/// </summary>
	static GameObject itemPrefab, tabPrefab, missionPrefab, restorePrefab;

	public static void Register ()
	{
		// Each prefab is stored in its static field in the same statement that registers it, so
		// the menu scene reuses the registered objects.
		Engine.RegisterPrefab ("Menu/AircraftItem", itemPrefab = ItemPrefab ());
		Engine.RegisterPrefab ("Menu/CompanyTab", tabPrefab = TabPrefab ());
		Engine.RegisterPrefab ("Menu/Mission", missionPrefab = MissionPrefab ());
		Engine.RegisterPrefab ("Menu/RestorePurchases", restorePrefab = RestorePrefab ());
		Engine.RegisterScene ("LoadingScene", LoadingScene);
		Engine.RegisterScene ("MenuScene", MenuScene);
	}

	/// <summary>
	/// Unlike HudPrefabs.Label, this adds the font at path first and then gives its object a
	/// RectTransform.
	/// </summary>
	static UIBitmapFont Font (GameObject root, string path, string text = "")
	{
		UIBitmapFont f = Build.Add<UIBitmapFont> (root, path);
		Build.Rect (f.gameObject, null);
		f.text = text;
		return f;
	}

	/// <summary>
	/// Hides the object and returns it, so a builder call can be wrapped and still be chained.
	/// </summary>
	static GameObject Inactive (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// Each call appends one entry for one pointer event to the EventTrigger that Build.Add gives;
	/// the Air area and the third-person joystick each call it for down and for up.
	/// </summary>
	static void Trigger (GameObject go, EventTriggerType type, Object target, string method)
	{
		EventTrigger.Entry e = new EventTrigger.Entry { eventID = type };
		e.callback.AddPersistentListener (target, method);
		Build.Add<EventTrigger> (go, null).triggers.Add (e);
	}

	static GameObject ItemPrefab ()
	{
		GameObject root = Engine.NewPrefab ("AircraftItem");
		Build.Rect (root, null);
		TGMenuItemButton item = root.AddComponent<TGMenuItemButton> ();
		// The whole item is a button that calls OnButtonPressed on its TGMenuItemButton; the
		// locked and selected images are added directly under the root.
		Build.Button (root, null, item, "OnButtonPressed");
		item.InAppTitle = Font (root, "Title").gameObject;
		item.InAppPrice = Font (root, "Price").gameObject;
		item.InAppOwnedText = Font (root, "Owned").gameObject;
		item.InAppNotOwnedImage = Build.Image (root, "Locked", "ItemLocked").gameObject;
		item.InAppSelectedImage = Build.Image (root, "Selected", "ItemSelected").gameObject;
		return root;
	}

	// Child 0 is the selection marker MenuScroll switches on for the chosen company.
	static GameObject TabPrefab ()
	{
		GameObject root = Engine.NewPrefab ("CompanyTab");
		Build.Rect (root, null);
		// The tab's Button gets no target or method here, so its click behaviour is left to
		// whatever later code wires it.
		Build.Button (root, null, null, null);
		Inactive (Build.Image (root, "Selected", "TabSelected").gameObject);
		return root;
	}

	static GameObject MissionPrefab ()
	{
		GameObject root = Engine.NewPrefab ("Mission");
		Build.Rect (root, null);
		Build.Button (root, null, null, null);
		// Each mission row gets five labels, named by the keys that the row's children are found
		// by.
		foreach (string label in new[] { "FLIGHT_NUMBER", "FLIGHT_FROM", "FLIGHT_TO", "FLIGHT_STATUS", "FLIGHT_TIME" })
			Font (root, label);
		Build.Image (root, "IMAGE-LOCKER", "MissionLocked");
		// The selection overlay starts hidden and the lock image starts shown.
		Inactive (Build.Image (root, "MISSION_PREFAB_SELECTED", "MissionSelected").gameObject);
		return root;
	}

	static GameObject RestorePrefab ()
	{
		GameObject root = Engine.NewPrefab ("RestorePurchases");
		Build.Rect (root, null);
		Build.Button (root, null, root.AddComponent<RestorePurchases> (), "OnRestorePurchasesPress");
		Font (root, "Label", "Restore Purchases");
		return root;
	}

	/// <summary>
	/// Makes a top-level object with a Canvas, a CanvasScaler and a RectTransform under the given
	/// name.
	/// </summary>
	static GameObject Canvas (string name)
	{
		GameObject c = Build.Path (null, name);
		Build.Add<Canvas> (c, null);
		Build.Add<CanvasScaler> (c, null);
		Build.Rect (c, null);
		return c;
	}

	static void LoadingScene ()
	{
		Build.Add<Camera> (null, "LoadingCamera");
		GameObject c = Canvas ("LoadingCanvas");
		Font (c, "Loading", "LOADING...");
		TGLoadingScene loading = c.AddComponent<TGLoadingScene> ();
		// The featured image starts inactive, so only the LOADING label shows at first.
		loading.featuredImage = Build.Image (c, "Featured", "Featured-LOADING");
		Inactive (loading.featuredImage.gameObject);
	}

	static void MenuScene ()
	{
		Build.Add<EventSystem> (null, "EventSystem");
		GameObject c = Canvas ("MenuCanvas");
		MenuHudManager hud = c.AddComponent<MenuHudManager> ();
		// OffersManager listens for the store's prices from its Start, so it is made before MenuMissions
		// brings up TGTools, whose store (the stand-in answers at once) starts right after it.
		Build.Add<OffersManager> (c, "OffersBanner");

		// Hangar: spawn point, lights facing the camera, glows, the A380 corner.
		GameObject hangar = hud.hangar = Build.Path (null, "Hangar");
		hangar.AddComponent<MenuConstructHangar> ();
		MenuHangar menuHangar = hangar.AddComponent<MenuHangar> ();
		hud.spawnPoint = Build.Path (hangar, "SpawnPoint").transform;
		// Four lights are placed at the corners of a 60-by-60 square, 20 high. For example, i=0
		// gives (-30, 20, -30), i=1 gives (30, 20, -30), i=2 gives (-30, 20, 30) and i=3 gives
		// (30, 20, 30).
		menuHangar.lstLuzes = new Transform[4];
		for (int i = 0; i < 4; i++) {
			Light light = Build.Add<Light> (hangar, "Lights/Light" + (i + 1));
			light.transform.localPosition = new Vector3 (i % 2 == 0 ? -30 : 30, 20, i < 2 ? -30 : 30);
			menuHangar.lstLuzes [i] = light.transform;
		}

		GameObject cam = hud.hangarCamera = Build.Path (null, "HangarCamera");
		cam.transform.position = new Vector3 (10, 3, 12);
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioListener> ();
		cam.AddComponent<MenuPinchZoom> ();
		// The orbit starts 20 units out from the camera's starting point (10, 3, 12).
		cam.AddComponent<MenuCameraOrbit> ().firstDistance = 20;
		cam.AddComponent<MenuCamera> ();
		for (int i = 0; i < 2; i++) {
			// Two glows are placed at (-20, 15, -40) and (20, 15, -40), each given the hangar
			// camera's transform to turn towards.
			MenuGlowLookAt glow = Build.Add<MenuGlowLookAt> (hangar, "Glows/Glow" + (i + 1));
			glow.transform.localPosition = new Vector3 (i == 0 ? -20 : 20, 15, -40);
			glow.cam = cam.transform;
		}

		// The pilot walks (ThirdPersonUserControl, on after a second) into the A380 corner's trigger, a few
		// seconds' walk forward-left of where he stands by a small aircraft.
		GameObject pilot = hud.pilotMale = Build.Path (null, "Pilot");
		pilot.AddComponent<TGPilot> ();
		pilot.AddComponent<ThirdPersonUserControl> ().enabled = false;
		// Kinematic means physics leaves the pilot's body in place until something switches this
		// off.
		pilot.AddComponent<Rigidbody> ().isKinematic = true;
		pilot.AddComponent<SphereCollider> ().center = new Vector3 (0, 1, 0);
		Build.Path (pilot, "Cog").transform.localPosition = new Vector3 (0, 1, 0);
		Build.Path (pilot, "TargetCamera").transform.localPosition = new Vector3 (0, 1.6f, 0);
		Build.Add<TGHidePilot> (pilot, "Model");
		Inactive (pilot);

		MenuBuyA380 a380 = Build.Add<MenuBuyA380> (hangar, "A380Corner");
		a380.transform.localPosition = new Vector3 (-10, 5, 20);
		// The corner's 10-unit cube trigger is centred at (-10, 5, 20) in the hangar.
		BoxCollider corner = a380.gameObject.AddComponent<BoxCollider> ();
		corner.size = new Vector3 (10, 10, 10);
		corner.isTrigger = true;
		// The buy button lives on the menu canvas, not in the hangar, and is handed to MenuBuyA380
		// to show or hide.
		a380.buyA380Button = Build.Button (c, "BuyA380", a380, "BuyA380").gameObject;
		Font (a380.buyA380Button, "Label", "Buy the A380 now!");

		// Globe: airports named by ICAO, the route line, clouds turning, its camera.
		GameObject earth = Build.Path (null, "EarthMenu");
		// The globe sits 100 km along z, far from the hangar at the origin, so the two views never
		// overlap.
		earth.transform.position = new Vector3 (0, 0, 100000);
		Transform[] earthAirports = new Transform[icaos.Length];
		for (int i = 0; i < icaos.Length; i++) {
			earthAirports [i] = Build.Path (earth, "Airports/" + icaos [i]).transform;
			// Dividing by 1000 turns metres into the globe's kilometre units; for example, OMSJ at
			// (16000, 0, 9000) lands at (16, 0, 9) from the globe's centre.
			earthAirports [i].localPosition = airports [i] / 1000f;
		}
		TGDrawRoute route = Build.Add<TGDrawRoute> (earth, "Route");
		route.gameObject.AddComponent<LineRenderer> ();
		Build.Add<RotateAroundCenter> (earth, "Clouds").directionAndMagnitude = new Vector3 (0, 1, 0);
		Camera earthCamera = hud.earthCamera = Build.Add<Camera> (earth, "EarthCamera");
		earthCamera.transform.localPosition = new Vector3 (-5, 150, -60);
		// The camera sits 150 above and 60 behind the centre and looks at a point 20 units short
		// of it, at (-5, 0, 99980) in world space.
		earthCamera.transform.LookAt (earth.transform.position + new Vector3 (-5, 0, -20));
		earthCamera.gameObject.AddComponent<AudioListener> ();
		// Each cubemap is a blank 16-pixel RGB24 texture without mipmaps, named for the field it
		// fills.
		hud.cubemapHangar = Cubemap ("HangarCubemap");
		hud.cubemapDay = Cubemap ("DayCubemap");
		hud.cubemapNight = Cubemap ("NightCubemap");

		// Canvas: a touch on empty air (behind the panels) turns the camera.
		MenuClickOnUI air = Build.Add<MenuClickOnUI> (c, "Air");
		Build.Rect (air.gameObject, null);
		Trigger (air.gameObject, EventTriggerType.PointerDown, air, "clicked");
		Trigger (air.gameObject, EventTriggerType.PointerUp, air, "parouClick");

		hud.hudHeaderAircrafts = Build.Rect (c, "Header");
		hud.hudHeaderAircrafts.anchoredPosition = new Vector2 (0, 300);
		MenuScroll scroll = hud.scroll = Build.Add<MenuScroll> (c, "Header/Companies");
		Build.Rect (scroll.gameObject, null);
		scroll.itemPrefab = itemPrefab;
		scroll.companyItemPrefab = tabPrefab;
		scroll.restorePurchases = restorePrefab;
		scroll.companyButtonImages = new Sprite[companies.Length];
		// Tab i gets sprite Company-companies[i], keeping the tab order set by companies.
		for (int i = 0; i < companies.Length; i++)
			scroll.companyButtonImages [i] = Build.Sprite ("Company-" + companies [i]);
		List<Sprite> images = new List<Sprite> ();
		// Only in-app purchases marked as aircraft get a button sprite, named by bundle and kept
		// in TGInApps.INAPPS order.
		foreach (TGInAppPurchase inapp in TGInApps.INAPPS)
			if (inapp.customData.isAircraft)
				images.Add (Build.Sprite (inapp.bundle));
		scroll.buttonImages = images.ToArray ();
		scroll.airplaneContent = Build.Rect (c, "Aircrafts");
		scroll.airplaneContent.anchoredPosition = new Vector2 (0, -458.3f);
		scroll.airplanesView = Build.Rect (c, "Aircrafts/View");
		scroll.airplanesView.sizeDelta = new Vector2 (1200, 716.5f);
		// The same image is shared by the scroll and the HUD manager, and starts with the
		// cezna_172 sprite.
		scroll.selectedAirplane = hud.selectedAirplane = Build.Image (c, "SelectedAirplane", "cezna_172");
		GameObject surprise = Build.Path (c, "SurpriseBox");
		Font (surprise, "Label", "You got:");
		scroll.surpriseBoxResultImage = Build.Image (surprise, "Result");
		// The surprise box result starts hidden.
		Inactive (surprise);

		hud.hudBottonAircrafts = Build.Rect (c, "Bottom");
		hud.hudBottonAircrafts.anchoredPosition = new Vector2 (0, -300);
		TGMenuBuyButton buy = Build.Add<TGMenuBuyButton> (c, "Bottom/Play");
		// The Play button starts with the BuyButton sprite, and the PlayButton sprite is handed to
		// the script in ownedBackgroundImage.
		Build.Button (buy.gameObject, null, buy, "OnButtonPressed").image.sprite = Build.Sprite ("BuyButton");
		buy.ownedBackgroundImage = Build.Sprite ("PlayButton");
		buy.InAppPrice = Font (buy.gameObject, "Price").gameObject;
		MenuButtonSwitch3Person switch3 = Build.Add<MenuButtonSwitch3Person> (c, "Bottom/ThirdPerson");
		hud.thirdPersonButton = switch3.gameObject;
		Build.Button (switch3.gameObject, null, switch3, "onClick");
		switch3.hudManager = hud;
		switch3.imgEnter = Build.Image (switch3.gameObject, "Enter", "ThirdPersonEnter");
		switch3.imgExit = Build.Image (switch3.gameObject, "Exit", "ThirdPersonExit");
		// Only the enter image shows at first.
		switch3.imgExit.enabled = false;

		// Hangar view: the aircraft's description.
		hud.hudDescriptionAircraft = Build.Rect (c, "Description");
		hud.hudDescriptionAircraft.anchoredPosition = new Vector2 (-400, 0);
		MenuDescription description = Build.Add<MenuDescription> (c, "Description/Layout");
		hud.layoutDescription = description.gameObject;
		description.aircraftName = Font (hud.layoutDescription, "AircraftName");
		description.weightEmpty = Font (hud.layoutDescription, "WeightEmpty");
		description.weightMaximum = Font (hud.layoutDescription, "WeightMaximum");
		description.speedCrusing = Font (hud.layoutDescription, "SpeedCruising");
		description.speedMaximum = Font (hud.layoutDescription, "SpeedMaximum");
		description.engineInfo = Font (hud.layoutDescription, "EngineInfo");
		Image[] engineImages = new Image[engines.Length];
		for (int i = 0; i < engines.Length; i++)
			engineImages [i] = Build.Image (hud.layoutDescription, "Engines/" + engines [i], "Engine-" + engines [i]);
		description.engineATR = engineImages [0];
		description.engineAIRBUS = engineImages [1];
		description.engineBOEING = engineImages [2];
		description.engineCESSNA = engineImages [3];
		description.engineHELI3 = engineImages [4];

		// Globe view: the chosen aircraft's departures and Fly.
		hud.hudMissions = Build.Rect (c, "Missions");
		hud.hudMissions.anchoredPosition = new Vector2 (-400, 0);
		MenuMissions missions = hud.menuMissions = hud.hudMissions.gameObject.AddComponent<MenuMissions> ();
		// Both tables are read from Resources text assets named missions and airports.
		missions.missions = Resources.Load<TextAsset> ("missions");
		missions.airports = Resources.Load<TextAsset> ("airports");
		missions.missionPrefab = missionPrefab;
		missions.drawRoute = route;
		// The globe markers built above are given to MenuMissions in icaos order.
		missions.earthAirports = earthAirports;
		hud.layoutMission = Build.Path (hud.hudMissions.gameObject, "Layout");
		Font (hud.layoutMission, "Title", "DEPARTURES");
		missions.scrollContent = Build.Rect (hud.layoutMission, "Scroll/Content");
		// In the globe view the buy button is the one that flies: a locked flight hides it.
		missions.flyButton = buy.gameObject;

		hud.hudOptions = Build.Rect (c, "Options");
		hud.hudOptions.anchoredPosition = new Vector2 (400, 0);
		// The Back button under Options calls HangarPressed on the HUD manager and is labelled
		// HANGAR.
		hud.hangarBackButton = Build.Button (hud.hudOptions.gameObject, "Back", hud, "HangarPressed").gameObject;
		Font (hud.hangarBackButton, "Label", "HANGAR");

		// Third person: the joystick (touch devices only) keeps the camera behind the pilot while held.
		hud.hud3Person = Build.Path (c, "ThirdPersonHud");
		MenuJoystickClick joystick = Build.Add<MenuJoystickClick> (hud.hud3Person, "Joystick");
		Build.Image (joystick.gameObject, null, "Joystick");
		// Hide3PersonControllerOnDesktop sits on the joystick object itself.
		joystick.gameObject.AddComponent<Hide3PersonControllerOnDesktop> ();
		Trigger (joystick.gameObject, EventTriggerType.PointerDown, joystick, "clicked");
		Trigger (joystick.gameObject, EventTriggerType.PointerUp, joystick, "parouClick");

		Offers (c);
		FriendCode (c);

		hud.backgroundFade = Build.Image (c, "Fade", "Black");
		// The fade image starts fully transparent black; it is added after the other canvas
		// children.
		hud.backgroundFade.color = new Color (0, 0, 0, 0);
	}

	static Cubemap Cubemap (string name)
	{
		Cubemap cube = new Cubemap (16, TextureFormat.RGB24, false);
		cube.name = name;
		return cube;
	}

	// The offers button opens the window of packs and the surprise box; OffersManager's discount labels
	// sit under each pack (label's grandparent named as the bundle).
	static void Offers (GameObject c)
	{
		// The banner object is shared with the one added near the top of MenuScene through the
		// same path, and the offers window hangs from it.
		OffersManager manager = Build.Add<OffersManager> (c, "OffersBanner");
		GameObject window = manager.windowOffers = Build.Path (c, "OffersWindow");
		MenuOffers menuOffers = Build.Add<MenuOffers> (window, "Offers");
		List<UIBitmapFont> labels = new List<UIBitmapFont> ();
		TGMenuItemButton surpriseBox = null;
		for (int i = 0; i < offers.Length; i++) {
			GameObject offer = Build.Path (menuOffers.gameObject, offers [i]);
			// Packs are stacked 120 apart from y=200: 200, 80, -40 and -160 for the four offers.
			Build.Rect (offer, null).anchoredPosition = new Vector2 (-100, 200 - 120 * i);
			// Each offer's button passes its own GameObject to MenuOffers.ButtonClick, so one
			// method serves all of them.
			Build.Button (offer, null, menuOffers, "ButtonClick", offer).image.sprite = Build.Sprite ("Offer-" + offers [i]);
			if (offers [i] == "surprisebox") {
				// The surprise box gets a TGMenuItemButton and an all-owned image instead of a
				// title and a discount label.
				surpriseBox = offer.AddComponent<TGMenuItemButton> ();
				surpriseBox.InAppTitle = Font (offer, "Title").gameObject;
				surpriseBox.InAppPrice = Font (offer, "Price").gameObject;
				surpriseBox.InAppOwnedImage = Build.Image (offer, "AllOwned", "SurpriseAllOwned").gameObject;
			} else {
				// A pack's title comes from the in-app record with the same bundle name, and its
				// discount label goes in offersText in offers order, skipping the surprise box.
				Font (offer, "Title", TGInApps.getTGInAppPurchase (offers [i]).title);
				labels.Add (Font (offer, "Discount/Label"));
			}
		}
		manager.offersText = labels.ToArray ();
		// Close hides the window first, then tells the manager.
		Button close = Build.Button (window, "Close", window, "SetActive", false);
		close.onClick.AddPersistentListener (manager, "OnCloseOffers");

		MenuOffersButton offersButton = Build.Add<MenuOffersButton> (c, "Header/OffersButton");
		offersButton.surpriseBoxButton = surpriseBox;
		// Opening runs three listeners in the order added: show the window, OnOpenOffers, then
		// CheckSurpriseStatus. The surprise box reference stays null if offers has no
		// "surprisebox".
		Button open = Build.Button (offersButton.gameObject, null, window, "SetActive", true);
		open.onClick.AddPersistentListener (manager, "OnOpenOffers");
		open.onClick.AddPersistentListener (offersButton, "CheckSurpriseStatus");
		Font (offersButton.gameObject, "Label", "OFFERS");
	}

	// The friend-code button shows for the 757-300 and the E170 (MenuFriendCode renames it to the bundle)
	// and opens the panel where a friend's code is typed.
	static void FriendCode (GameObject c)
	{
		MenuFriendCode friend = Build.Add<MenuFriendCode> (c, "FriendCode");
		// The whole semicolon-separated string is handed to MenuFriendCode unchanged.
		friend.codes = friendCodes;
		GameObject panel = friend.PanelFriendCode = Build.Path (friend.gameObject, "Panel");
		friend.button = Build.Button (friend.gameObject, "Button", panel, "SetActive", true).gameObject;
		Font (friend.button, "Label", "FRIEND CODE");
		// Both the button and the panel start hidden; the button only opens the panel.
		Inactive (friend.button);
		friend.yourCode = Build.Text (panel, "YourCode");
		friend.input = Build.Add<InputField> (panel, "Input");
		// Input is limited to 4 characters, and every change calls TextEntered.
		friend.input.characterLimit = 4;
		friend.input.onValueChanged.AddPersistentListener (friend, "TextEntered");
		friend.imageOk = Build.Image (panel, "Ok", "CodeOk").gameObject;
		friend.imageError = Build.Image (panel, "Error", "CodeError").gameObject;
		friend.imageLoading = Build.Image (panel, "Loading", "CodeLoading").gameObject;
		// Closing empties the field for the next try (Unity wires property setters as set_text).
		Build.Button (panel, "Close", panel, "SetActive", false).onClick.AddPersistentListener (friend.input, "set_text", "");
		Inactive (panel);
	}
}
