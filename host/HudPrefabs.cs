// The flight HUD prefabs (Hud/HUD-PRO, Hud/AiportMarker, Hud/AirplaneBot), built in code: every HUD
// script with the fields it reads and its buttons, sliders and pointer events wired by name.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the flight HUD's three prefabs and the helpers they share. Hud, AirportMarker and
/// AirplaneBot each start from Engine.NewPrefab and return the root with every script field filled
/// and every event wired by method name.
/// </summary>
public static class HudPrefabs
{
	/// <summary>
	/// Returns the GameObject of the RectTransform that Build.Rect gives for path under root, so
	/// callers can hang further children on it directly.
	/// </summary>
	public static GameObject Rect (GameObject root, string path)
	{
		return Build.Rect (root, path).gameObject;
	}

	/// <summary>
	/// Puts a UIBitmapFont on a rect at path and sets its starting text. The empty default is what
	/// the Infos, tip and mission labels start with until their scripts write them.
	/// </summary>
	public static UIBitmapFont Label (GameObject root, string path, string text = "")
	{
		UIBitmapFont f = Build.Add<UIBitmapFont> (Rect (root, path), null);
		f.text = text;
		return f;
	}

	/// <summary>
	/// Builds a slider with the given range, an Image on the same object, and a persistent
	/// onValueChanged listener that calls method on target by name. The throttle uses 0 to 1, while
	/// the rudder and trim use -1 to 1 so that their centre is zero.
	/// </summary>
	public static Slider Slider (GameObject root, string path, Object target, string method, float min, float max)
	{
		Slider s = Build.Add<Slider> (Rect (root, path), null);
		s.minValue = min;
		s.maxValue = max;
		Build.Image (s.gameObject, null);
		s.onValueChanged.AddPersistentListener (target, method);
		return s;
	}

	// A field of a HUD script set by its name (the HUD scripts name their parts by pattern).
	public static void Set (object o, string field, object value)
	{
		// GetField finds only public instance fields. A name with no such field makes GetField
		// return null and SetValue throw, so the patterns built in WeatherPanel and the Infos loop
		// must match the scripts' field names exactly.
		o.GetType ().GetField (field).SetValue (o, value);
	}

	/// <summary>
	/// Gets the EventTrigger through Build.Add and appends one entry for the given event type. The
	/// joystick and the rudder call it twice, once for PointerDown and once for PointerUp.
	/// </summary>
	static void Pointer (GameObject go, EventTriggerType type, Object target, string method)
	{
		EventTrigger.Entry e = new EventTrigger.Entry ();
		e.eventID = type;
		e.callback.AddPersistentListener (target, method);
		Build.Add<EventTrigger> (go, null).triggers.Add (e);
	}

	// An on/off HUD button: the script's onClick on its Button, its two images and its label.
	static T Toggle<T> (GameObject root, string path, string text, bool startEnable = false) where T : HUDButtonToggle
	{
		GameObject go = Rect (root, path);
		T t = go.AddComponent<T> ();
		// The Button on the toggle's own object calls the script's onClick; the two state images
		// and the label are children named Clicked, Normal and Value.
		Build.Button (go, null, t, "onClick");
		t.clicked = Build.Image (Rect (go, "Clicked"), null);
		t.normal = Build.Image (Rect (go, "Normal"), null);
		t.valueText = Label (go, "Value", text);
		// Only the light switches built below pass true here; every other toggle in this file
		// starts with startEnable false.
		t.startEnable = startEnable;
		return t;
	}

	public static GameObject Hud ()
	{
		// Calling Rect with a null path gives the prefab root its RectTransform before the Canvas
		// goes on it.
		GameObject root = Engine.NewPrefab ("HUD-PRO");
		Rect (root, null);
		root.AddComponent<Canvas> ();
		root.AddComponent<CanvasScaler> ().referenceResolution = new Vector2 (1920, 1080);
		HUDControls controls = root.AddComponent<HUDControls> ();
		TGAircraftFacade facade = root.AddComponent<TGAircraftFacade> ();
		// The facade is set not to simulate the aircraft and is pointed at the HUDControls on the
		// same root.
		facade.simulateAircraft = false;
		facade.myHudControl = controls;
		HUDWeatherChange weatherChange = root.AddComponent<HUDWeatherChange> ();

		// Everything lives under "Layout", the one child HUDGPS leaves on screen with the map.
		GameObject layout = Rect (root, "Layout");

		HUDInfos infos = Build.Add<HUDInfos> (Rect (layout, "Infos"), null);
		// Each name is both the child's path and the HUDInfos field it fills. For example,
		// "airspeed" makes a child named airspeed whose label is stored in infos.airspeed.
		foreach (string f in new[] { "airspeed", "altitudeAGL", "heading", "eteToDest", "distToDest", "bearingToNe", "simulationRateInfo" })
			Set (infos, f, Label (infos.gameObject, f));
		infos.yoke = Build.Rect (infos.gameObject, "Yoke");
		Build.Image (infos.yoke.gameObject, null, "yoke");

		GameObject panel = Rect (layout, "Controls");
		HUDThrottle throttle = Build.Add<HUDThrottle> (Rect (panel, "Throttle"), null);
		throttle.slider = Slider (throttle.gameObject, "Slider", throttle, "onValueChange", 0, 1);
		throttle.sliderBackground = Build.Image (Rect (throttle.gameObject, "Background"), null);
		// The fill starts empty, in step with the slider's minimum of 0 and the "0 %" text.
		throttle.sliderBackground.fillAmount = 0;
		throttle.valueText = Label (throttle.gameObject, "Value", "0 %");

		GameObject stick = Rect (panel, "Joystick");
		stick.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (700, -300);
		HUDJoystick joystick = stick.AddComponent<HUDJoystick> ();
		Build.Image (stick, null, "joystick");
		joystick.joy = Build.Rect (stick, "Knob");
		Build.Image (joystick.joy.gameObject, null, "joystick-knob");
		// Pressing and releasing anywhere on the joystick's base object calls onPointerDown and
		// onPointerUp on HUDJoystick.
		Pointer (stick, EventTriggerType.PointerDown, joystick, "onPointerDown");
		Pointer (stick, EventTriggerType.PointerUp, joystick, "onPointerUp");

		HUDRudder rudder = Build.Add<HUDRudder> (Rect (panel, "Rudder"), null);
		rudder.sliderRudder = Slider (rudder.gameObject, "Slider", rudder, "changeValue", -1, 1);
		// While the rudder slider is held, doNotStabilizeRudder has been called; releasing it
		// calls stabilizeRudder.
		Pointer (rudder.sliderRudder.gameObject, EventTriggerType.PointerDown, rudder, "doNotStabilizeRudder");
		Pointer (rudder.sliderRudder.gameObject, EventTriggerType.PointerUp, rudder, "stabilizeRudder");

		// Trim is an on/off toggle with a slider added under it, and imageOrange is a child of
		// that slider rather than of the toggle.
		HUDTrim trim = Toggle<HUDTrim> (panel, "Trim", "0 %");
		trim.sliderTrim = Slider (trim.gameObject, "Slider", trim, "onSlideChange", -1, 1);
		trim.imageOrange = Build.Rect (trim.sliderTrim.gameObject, "Orange");
		Build.Image (trim.imageOrange.gameObject, null);

		// Gear gets the same Button, Clicked, Normal and Value parts that Toggle builds, wired by
		// hand, with a two-line starting label.
		HUDGear gear = Build.Add<HUDGear> (Rect (panel, "Gear"), null);
		Build.Button (gear.gameObject, null, gear, "onClick");
		gear.clicked = Build.Image (Rect (gear.gameObject, "Clicked"), null);
		gear.normal = Build.Image (Rect (gear.gameObject, "Normal"), null);
		gear.valueText = Label (gear.gameObject, "Value", "GEAR\nDOWN");

		// The spoiler toggle needs no further fields, so its result is not kept.
		Toggle<HUDSpoiler> (panel, "Spoiler", "SPOILER\nOFF");

		// The light switches wake only when their panel opens, once the aircraft is there.
		GameObject lightsPanel = Rect (layout, "LightsPanel");
		lightsPanel.SetActive (false);
		// The LIGHTS toggle sits in the Controls panel, not in LightsPanel, and is handed the
		// panel in its lights field.
		Toggle<HUDLights> (panel, "Lights", "LIGHTS").lights = lightsPanel;
		// Makes one switch per value of TGAircraftFacade.Lights, named by the value and labelled
		// in upper case. Each starts enabled and keeps in luz the light it drives.
		foreach (TGAircraftFacade.Lights l in System.Enum.GetValues (typeof(TGAircraftFacade.Lights)))
			Toggle<HUDLightsSet> (lightsPanel, l.ToString (), l.ToString ().ToUpper (), true).luz = l;

		HUDPause pause = Build.Add<HUDPause> (Rect (layout, "PauseMenu"), null);
		HUDMenu menu = Toggle<HUDMenu> (layout, "Menu", "MENU");
		// The menu and the pause screen each hold a reference to the other.
		menu.pauseMenu = pause;
		pause.hudMenu = menu;

		HUDGPS gps = Toggle<HUDGPS> (layout, "GPS", "GPS");
		gps.infos = infos.gameObject;
		// These three objects are the ones HUDGPS is given as hudItems; infos is passed
		// separately.
		gps.hudItems = new[] { panel, menu.gameObject, lightsPanel };

		HUDTip tip = Build.Add<HUDTip> (Rect (layout, "Tip"), null);
		tip.label = Label (tip.gameObject, "Label");

		GameObject p = pause.gameObject;
		pause.sliderSimulationRate = Slider (p, "SimulationRate", pause, "changeValueSimulationRate", 0, 1);
		pause.barHorizontal = Build.Image (Rect (p, "SimulationRate/Bar"), null);
		pause.barHorizontal.fillAmount = 0;
		pause.lblSimulationRate = Label (p, "SimulationRate/Label", "1x");
		// Substring(2) drops the two-letter prefix, so "onResume" builds a child named Resume and
		// "OnControls" builds Controls. The method name is kept exactly as written, case included.
		foreach (string m in new[] { "onResume", "onCalibrate", "OnControls", "onWeatherTime", "onQuit" })
			Build.Button (Rect (p, m.Substring (2)), null, pause, m);

		GameObject help = pause.hudControl = Rect (layout, "ControlsHelp");
		Build.Image (help, null, "controls-help");
		// Back hides the help screen and, through the second listener, shows the pause menu again;
		// the help screen itself starts hidden.
		Button back = Build.Button (Rect (help, "Back"), null, help, "SetActive", false);
		back.onClick.AddPersistentListener (p, "SetActive", true);
		help.SetActive (false);

		HUDWeaterTime weather = Build.Add<HUDWeaterTime> (Rect (layout, "WeatherTime"), null);
		WeatherPanel (weather, pause, weatherChange);
		pause.hudWeather = weather.gameObject;
		// The weather panel starts hidden and is reached through pause.hudWeather.
		weather.gameObject.SetActive (false);

		// The mission status is stored both in the HUDControls and in a local, so its three labels
		// can be attached.
		HUDMissionStatus status = controls.missionStatus = Build.Add<HUDMissionStatus> (Rect (layout, "MissionStatus"), null);
		status.title = Label (status.gameObject, "Title");
		status.subtitle = Label (status.gameObject, "Subtitle");
		status.contador = Label (status.gameObject, "Countdown");
		return root;
	}

	static void WeatherPanel (HUDWeaterTime w, HUDPause pause, HUDWeatherChange change)
	{
		GameObject p = w.gameObject;
		w.hudPause = pause;
		w.weatherChange = change;
		foreach (string n in new[] { "Visibility", "WindSpeed", "WindDirection", "Turbulence", "Temperature" }) {
			// For "WindSpeed" this fills sliderWindSpeed, barWindSpeed and textValueWindSpeed,
			// wires onChangeWindSpeed, and builds the children WindSpeed, WindSpeed/Bar and
			// WindSpeed/Value.
			Set (w, "slider" + n, Slider (p, n, w, "onChange" + n, 0, 1));
			Set (w, "bar" + n, Build.Image (Rect (p, n + "/Bar"), null));
			Set (w, "textValue" + n, Label (p, n + "/Value"));
		}
		foreach (string n in new[] { "Clear", "Few", "Scattered", "Storm" }) {
			Build.Button (Rect (p, n), null, w, "changeWeaterTo" + n);
			// For "Scattered" the button calls changeWeaterToScattered and fills scatteredNormal
			// and scatteredSelected from the Normal and Selected children.
			Set (w, n.ToLower () + "Normal", Build.Image (Rect (p, n + "/Normal"), null));
			Set (w, n.ToLower () + "Selected", Build.Image (Rect (p, n + "/Selected"), null));
		}
		foreach (string n in new[] { "Hour", "Minute", "Month", "Day", "Year", "AmPm" }) {
			// AmPm is the one name whose method does not follow the change-plus-name pattern.
			string method = n == "AmPm" ? "changeAMPM" : "change" + n;
			Set (w, "text" + n, Label (p, n + "/Value"));
			// Up and Down call the same method, passing 1 and -1 respectively.
			Build.Button (Rect (p, n + "/Up"), null, w, method, 1);
			Build.Button (Rect (p, n + "/Down"), null, w, method, -1);
		}
		Build.Button (Rect (p, "Back"), null, w, "onBack");
		Build.Button (Rect (p, "Resume"), null, w, "onResume");
	}

	public static GameObject AirportMarker ()
	{
		GameObject root = Engine.NewPrefab ("AiportMarker");
		Rect (root, null);
		HUDAirport airport = root.AddComponent<HUDAirport> ();
		airport.label = Label (root, "Label");
		// Only the marker's GameObject is kept, not the Image component.
		airport.normalMarker = Build.Image (Rect (root, "Marker"), null, "airport-marker").gameObject;

		GameObject m = Rect (root, "MissionMarker");
		HUDMissionMarker mission = airport.missionMarker = m.AddComponent<HUDMissionMarker> ();
		// Exactly three chevrons, named Chevron0 to Chevron2, fill lstImages in order.
		mission.lstImages = new Image[3];
		for (int i = 0; i < 3; i++)
			mission.lstImages [i] = Build.Image (Rect (m, "Chevron" + i), null, "mission-chevron");
		mission.bitmapFont = Label (m, "Label");
		mission.missionArrow = Build.Rect (m, "Arrow");
		Build.Image (mission.missionArrow.gameObject, null, "mission-arrow");
		// The arrow starts scaled to zero, so it does not show until something rescales it.
		mission.missionArrow.localScale = Vector3.zero;
		// The mission marker starts inactive, leaving only the normal marker and the label
		// visible.
		m.SetActive (false);
		return root;
	}

	public static GameObject AirplaneBot ()
	{
		GameObject root = Engine.NewPrefab ("AirplaneBot");
		Rect (root, null);
		// The AirplaneBot's UIBitmapFont sits on the root itself, with the icon as its only child.
		root.AddComponent<UIBitmapFont> ();
		Build.Image (Rect (root, "Icon"), null, "airplane-bot");
		return root;
	}
}
