/*
 * Drives whole flights through the host and checks the scene, the HUD texts and the static
 * TGAircraftFacade. Each fact loads GameScene, through Fly (which stores the chosen aircraft in
 * PlayerPrefs before Start) or, in the first fact, through the menu's two Play taps. It then
 * steers with typed commands sent through Do. HostTest's constructor runs before this class's, so
 * its Relaunch and the reset of static flight state below both happen before any scene loads. A is
 * read from TGAircraft.aircraft on each use, and the helpers turn HUD labels into numbers and
 * compare headings across the 0/360 wrap.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The flight (play, controls, gear, keys, lights, cameras, autopilot, pause), each run through
// GameScene as the host builds it and driven by typed commands, then the rules they rest on
// (facade clamp and ETA, fixed gear, wheels on the ground, flap limits).
public class FlightTests : HostTest
{
	/// <summary>
	/// L is the HUD layout root and C its controls panel; every HUD path in the facts is built from
	/// these two prefixes.
	/// </summary>
	const string L = "HUD-PRO(Clone)/Layout/", C = L + "Controls/";

	/// <summary>
	/// Read on each use rather than cached, so after a Quit and a new Play it gives that flight's
	/// aircraft.
	/// </summary>
	static TGAircraft A { get { return TGAircraft.aircraft; } }

	// The game's static state as a new process starts with it.
	public FlightTests ()
	{
		// These are static, so a throttle, wind or turbulence left over from one fact would carry
		// into the next flight without this chained reset to 0.
		TGAircraftFacade.throttle = TGAircraftFacade.windSpeed = TGAircraftFacade.turbulence = 0;
		TGHidePilot.isHidden = AudioListener.pause = false;
	}

	// A new flight in the chosen aircraft, from OMDB 30L to OMRK 16 (the game's defaults).
	static void Fly (string airplane = "cezna_172")
	{
		// Set before Start because the scene reads the aircraft choice from PlayerPrefs as it
		// loads; Start runs 0.5 s instead of its default 2.
		PlayerPrefs.SetString ("MENU_MISSION_SELECTED_AIRPLANE", airplane);
		Start ("GameScene", 0.5f);
	}

	// Full throttle with the stick pulled back until the wheels leave the runway.
	static void TakeOff ()
	{
		// The drag's second value, -15, pulls the stick back; the autopilot fact relies on the
		// aircraft being airborne after this.
		Do ("set " + C + "Throttle/Slider 1");
		Do ("drag " + C + "Joystick 0 -15");
		// Advances in 0.5 s steps, at most 30 of them (15 s), and stops as soon as the wheels
		// leave the ground; the assert after it fails any fact whose aircraft never lifts off.
		for (int s = 0; s < 30 && A.wheelsManager.isGrounded (); s++)
			Do ("run 0.5");
		Assert.False (A.wheelsManager.isGrounded (), "still on the runway");
	}

	static string Text (string path)
	{
		// HUD labels are UIBitmapFont components; Find fails the fact when the path is not on
		// screen.
		return Find (path).GetComponent<UIBitmapFont> ().text;
	}

	static int Number (string path)
	{
		// Takes the first signed integer in the label and ignores units, so "123 kts" gives 123
		// and "-40 ft" gives -40, while "0:04" would give only 0.
		return int.Parse (Regex.Match (Text (path), "-?\\d+").Value);
	}

	static float Flat (Vector3 v)
	{
		// Length in the horizontal plane only, so height is ignored: (3, 50, 4) gives 5.
		return new Vector3 (v.x, 0, v.z).magnitude;
	}

	// Degrees from one heading to another, -180..180.
	static float Turn (float from, float to)
	{
		// C#'s % keeps the sign, so 540 is added to make the value positive first: from 350 to 10
		// gives -340 % 360 = -340, +540 = 200, % 360 = 200, -180 = 20; from 10 to 350 gives -20.
		return ((to - from) % 360 + 540) % 360 - 180;
	}

	static AudioSource Sound (string name)
	{
		// Engine sounds sit under the aircraft's SOUNDS child; a slash path looks up the nested
		// child.
		return A.transform.Find ("SOUNDS/" + name).GetComponent<AudioSource> ();
	}

	[Fact]
	public void PlayFromTheMenuPutsTheAircraftOnTheDepartureThresholdWithMarkersTrafficAndRunwayLights ()
	{
		Start ();
		// The first Play tap opens the globe and the second loads the game, so the aircraft and
		// the route read back below are whatever the menu had selected.
		Do ("tap MenuCanvas/Bottom/Play");
		Do ("tap MenuCanvas/Bottom/Play");
		Do ("run 2");
		string plane = PlayerPrefs.GetString ("MENU_MISSION_SELECTED_AIRPLANE"), from = PlayerPrefs.GetString ("MENU_MISSION_SELECTED_FROM");
		// The destination is stored as a threshold name such as Runway_OMDW_30_Threshold, so the
		// second underscore field is the airport code.
		string to = PlayerPrefs.GetString ("MENU_MISSION_SELECTED_TO"), icao = to.Split ('_') [1];
		Assert.Same (Find (plane + "(Clone)").GetComponent<TGAircraft> (), A);
		GameObject threshold = Find (from);
		Vector3 middle = TGGameManager.GetQuadMiddle (threshold);
		// Within 1 m horizontally of the threshold quad's middle, and sharing its yaw to one
		// decimal place.
		Assert.True (Flat (middle - A.transform.position) < 1);
		Assert.Equal (threshold.transform.eulerAngles.y, A.transform.eulerAngles.y, 1);
		Assert.True (A.wheelsManager.isGrounded ());

		// One marker per airport, named; the destination's is the larger mission marker on its threshold.
		HUDAirport[] markers = Find ("HUD-PRO(Clone)").GetComponentsInChildren<HUDAirport> (true);
		Assert.Equal (5, markers.Length);
		HUDAirport destination = markers.Single (m => m.isDestination);
		Assert.StartsWith (icao + "-", destination.missionMarker.bitmapFont.text);
		// The destination marker's scale must be 0.6 to three decimals, which is what sets it
		// apart from the others.
		Assert.Equal (0.6f, destination.transform.localScale.x, 3);
		// The four other labels, cut to their first four characters and sorted, must be exactly
		// the airport list minus the destination.
		Assert.Equal (new[] { "OMAA", "OMDB", "OMDW", "OMRK", "OMSJ" }.Where (n => n != icao),
			markers.Where (m => m != destination).Select (m => m.label.text.Substring (0, 4)).OrderBy (n => n));
		// The destination lies off screen to the right: the pointer arrow shows, pointing right.
		Assert.Equal (new Vector3 (-1, 1, 1), destination.missionMarker.missionArrow.localScale);
		// While the arrow shows, every image of the destination marker is disabled.
		Assert.All (destination.missionMarker.lstImages, i => Assert.False (i.enabled));

		// AI traffic: each bot with its HUD marker, the active ones cruising and labelled with their flight.
		TGAirplaneFlying traffic = Find ("AIRPLANES_FLYING(Clone)").GetComponent<TGAirplaneFlying> ();
		// Bot labels are picked by clone name from all HUD fonts, inactive ones included (the true
		// argument), and must come in the same order as traffic.lstAirplanes.
		UIBitmapFont[] bots = Find ("HUD-PRO(Clone)").GetComponentsInChildren<UIBitmapFont> (true).Where (f => f.name == "AirplaneBot(Clone)").ToArray ();
		Assert.Equal (6, bots.Length);
		for (int i = 0; i < 6; i++) {
			Assert.Same (bots [i], traffic.lstAirplanes [i].infoOnHud);
			// A bot's transform is active exactly when its isActive flag is set.
			Assert.Equal (traffic.lstAirplanes [i].isActive, traffic.lstAirplanesTransforms [i].gameObject.activeSelf);
			if (traffic.lstAirplanes [i].isActive) {
				// Two lines: TG with three digits, then an origin and destination code pair.
				Assert.Matches ("^TG\\d{3}\nOM[A-Z]{2}-OM[A-Z]{2}$", bots [i].text);
				// Active bots fly at a height of 900, to one decimal place.
				Assert.Equal (900, traffic.lstAirplanesTransforms [i].position.y, 1);
			}
		}

		// Runway lights: a row of lamps on each runway's centre line, centred on the runway.
		foreach (RunwayLights row in UnityEngine.Object.FindObjectsOfType<RunwayLights> ()) {
			Transform runway = row.transform.parent;
			Transform[] lamps = row.transform.Cast<Transform> ().ToArray ();
			// One lamp per 60 units of the collider's x size after 15 is taken off, plus one: a
			// size of 3000 gives (2985 / 60) = 49, +1 = 50 lamps.
			Assert.Equal ((int) ((runway.GetComponent<BoxCollider> ().size.x - 15) / 60) + 1, lamps.Length);
			// A local z near 0 puts each lamp on the runway's centre line.
			Assert.All (lamps, l => Assert.True (Mathf.Abs (runway.InverseTransformPoint (l.position).z) < 0.1f));
			Vector3 centre = lamps.Aggregate (Vector3.zero, (s, l) => s + l.position) / lamps.Length;
			Assert.True (Flat (runway.position - centre) < 1);
		}
		// Exactly five rows exist in the scene.
		Assert.Equal (5, UnityEngine.Object.FindObjectsOfType<RunwayLights> ().Length);

		// The facade is bound to this aircraft.
		Assert.Same (A.transform, TGAircraftFacade.aircraftTransform);
		Assert.Same (A.myBody, TGAircraftFacade.aircraftRigidBody);
		// Both sides are cast to int, so the two enum values are compared by number.
		Assert.Equal ((int) A.aircraftInfo.aircraftType, (int) TGAircraftFacade.aircraftType);
		Assert.Equal (A.flapManager.flaps.Select (f => (int) f), TGAircraftFacade.getFlaps ());
		NoErrors ();
	}

	[Fact]
	public void ThrottleElevatorRudderAndTrimTakeTheAircraftFromStandstillToAClimbingTurn ()
	{
		Fly ();
		Assert.Equal ("0 kts", Text (L + "Infos/airspeed"));
		// A minimum of 0 here, while the airbus_320 fact drives its throttle slider down to -0.2.
		Assert.Equal (0, Find (C + "Throttle/Slider").GetComponent<UnityEngine.UI.Slider> ().minValue);
		// Taken before any throttle, so the later check sees how far the pitch has risen.
		float idlePitch = Sound ("Stage1").pitch;

		// Tapping Trim opens its slider; 0.1 reads back as 10%.
		Do ("tap " + C + "Trim");
		Do ("set " + C + "Trim/Slider 0.1");
		Assert.Equal ("10%", Text (C + "Trim/Value"));
		TakeOff ();
		Assert.Equal ("100 %", Text (C + "Throttle/Value"));
		Assert.Equal (1, TGAircraftFacade.throttle);
		// The elevator is the stick drag over 70 plus the trim: 15 / 70 + 0.1 ≈ 0.314, to three
		// decimals.
		Assert.Equal (15 / 70f + 0.1f, TGAircraftFacade.getElevatorInput (), 3);
		// The 0.5 s of load time plus the take-off run must come to 9 to 14 s of simulated time.
		Assert.InRange (Time.time, 9, 14);

		Do ("run 1");
		// One more second on: 3 to 100 above the ground, climbing, and the nose above the horizon.
		Assert.InRange (TGAircraftFacade.altimeterAltitude, 3, 100);
		Assert.True (TGAircraftFacade.verticalSpeed > 0);
		Assert.True (A.transform.forward.y > 0.05f, "nose up");

		// Right stick and rudder: the aircraft banks right and its heading swings round.
		float heading = A.transform.eulerAngles.y;
		// The x value of 30 adds right stick while the -15 pitch is kept.
		Do ("drag " + C + "Joystick 30 -15");
		Do ("set " + C + "Rudder/Slider 0.5");
		Assert.Equal (0.5f, TGAircraftFacade.getRudderInput ());
		Do ("run 1.5");
		// A negative right.y means the right wing has dipped.
		Assert.True (A.transform.right.y < -0.1f, "banked right");
		// Turn absorbs the 0/360 wrap, so a swing from 355 to 20 counts as 25 degrees.
		Assert.InRange (Turn (heading, A.transform.eulerAngles.y), 5, 90);

		// The HUD reads the same flight: kts, ft, heading, km and ETA.
		Assert.InRange (Number (L + "Infos/airspeed") - A.IAS * 0.53f, -3, 3);
		Assert.InRange (Number (L + "Infos/altitudeAGL") - TGAircraftFacade.altimeterAltitude, -3, 3);
		Assert.InRange (Turn (Number (L + "Infos/heading"), A.transform.eulerAngles.y), -3, 3);
		float km = Vector3.Distance (A.transform.position, Find ("Runway_OMRK_16_Threshold").transform.position) / 1000;
		// The HUD's km may be rounded down, so it may read up to 1.1 below the straight-line
		// distance to the OMRK 16 threshold but at most 0.1 above it.
		Assert.InRange (Number (L + "Infos/distToDest") - km, -1.1f, 0.1f);
		string[] eta = Text (L + "Infos/eteToDest").Split (':');
		// H:MM is turned into minutes and compared with whole km / IAS × 60; 40 km at an IAS of
		// 120 gives 20 minutes, "0:20".
		Assert.InRange (int.Parse (eta [0]) * 60 + int.Parse (eta [1]) - (int) km / A.IAS * 60, -2, 2);

		// Engine sounds wound up with the throttle.
		Assert.True (Sound ("Stage1").isPlaying);
		Assert.True (Sound ("Stage1").pitch > idlePitch + 0.3f);
		Assert.True (Sound ("Stage1").volume > 0.7f);
		Assert.True (Sound ("Stage2").pitch > 0.6f);
		NoErrors ();
	}

	[Fact]
	public void GearIsRefusedOnTheGroundGoesUpAndDownInFlightAndFlashesRedWhileBlocked ()
	{
		Fly ("baron_g58");
		TGNovaWheel[] wheels = A.GetComponentsInChildren<TGNovaWheel> ();
		Assert.All (wheels, w => Assert.True (w.isGrounded));
		Assert.All (A.mainWheels.gearSusp, g => Assert.True (g.grounded));
		// On the ground every wheel sits level, with an x rotation of 0.
		Assert.All (wheels, w => Assert.Equal (0, w.transform.localEulerAngles.x));
		// Kept so the lowered gear can be checked against these positions at the end of the fact.
		Vector3[] down = A.mainWheels.gearSusp.Select (g => g.transform.localPosition).ToArray ();
		// A Gear tap on the ground is refused: the label and the state both stay down.
		Do ("tap " + C + "Gear");
		Assert.Equal ("GEAR\nDOWN", Text (C + "Gear/Value"));
		Assert.Equal (GearManager.GEAR_DOWN, A.gearManager.GEAR_STATE);

		TakeOff ();
		Do ("run 0.5");
		// Off the ground the wheels hang and tilt down (TGRotateWheelInc), up to 35 degrees.
		Assert.All (wheels, w => Assert.False (w.isGrounded));
		// A local x of 325 to 350 is -35 to -10 degrees: the wheels are tilted, but within 35
		// degrees.
		Assert.All (wheels, w => Assert.InRange (w.transform.localEulerAngles.x, 325, 350));
		Do ("tap " + C + "Gear");
		Assert.Equal ("GEAR" + Environment.NewLine + "UP", Text (C + "Gear/Value"));
		// The first tap in flight starts raising the gear, and it stays blocked while it moves.
		Assert.True (TGAircraftFacade.isGearBlocked ());
		// A second tap during the travel is refused: the label flashes red and the state stays
		// GEAR_UP.
		Do ("tap " + C + "Gear");
		Assert.Equal (Color.red, Find (C + "Gear/Value").GetComponent<UIBitmapFont> ().color);
		Assert.Equal (GearManager.GEAR_UP, A.gearManager.GEAR_STATE);
		// The red flash is over within 0.2 s.
		Do ("run 0.2");
		Assert.Equal (Color.white, Find (C + "Gear/Value").GetComponent<UIBitmapFont> ().color);
		// After 2 s the travel has finished, and the raised gear's suspension objects are
		// deactivated.
		Do ("run 2");
		Assert.False (A.gearManager.isBlocked ());
		Assert.All (A.mainWheels.gearSusp, g => Assert.False (g.gameObject.activeSelf));

		Do ("tap " + C + "Gear");
		Assert.Equal ("GEAR" + Environment.NewLine + "DOWN", Text (C + "Gear/Value"));
		// Lowering reactivates the suspension at once, before the travel is done.
		Assert.All (A.mainWheels.gearSusp, g => Assert.True (g.gameObject.activeSelf));
		Do ("run 2.1");
		Assert.Equal (GearManager.GEAR_DOWN, A.gearManager.GEAR_STATE);
		// After 2.1 s each suspension is back within 1 mm of where it sat on the runway.
		Assert.All (A.mainWheels.gearSusp, g => Assert.True (Vector3.Distance (down [Array.IndexOf (A.mainWheels.gearSusp, g)], g.transform.localPosition) < 1e-3f));
		NoErrors ();
	}

	// A key or input button; the buttons share a 0.25 s cooldown.
	static void Key (string name)
	{
		Do ("key " + name);
		// Runs 0.2 s so that the key's effect shows before the next assert.
		Do ("run 0.2");
	}

	[Fact]
	public void KeysWorkFlapsSpoilerThrottleRateWindowsAndPilotAndTheThrottleSliderReverses ()
	{
		Fly ("airbus_320");
		// Any slider value below 0 selects reverse: the label reads REV, the fill is 0 and
		// reverseOn is set.
		Do ("set " + C + "Throttle/Slider -0.2");
		Assert.Equal ("REV", Text (C + "Throttle/Value"));
		Assert.Equal (0, Find (C + "Throttle/Background").GetComponent<UnityEngine.UI.Image> ().fillAmount, 3);
		Assert.True (A.reverseManager.reverseOn);
		// Back to 0.05 leaves reverse, and the label reads "0 %".
		Do ("set " + C + "Throttle/Slider 0.05");
		Assert.Equal ("0 %", Text (C + "Throttle/Value"));
		Assert.False (A.reverseManager.reverseOn);

		Key ("Throttle Max");
		Assert.Equal (1, TGAircraftFacade.throttle);
		Key ("Throttle Reverse Max");
		// Reverse Max gives -0.2, the same bottom the slider was driven to above.
		Assert.Equal (-0.2f, TGAircraftFacade.throttle);
		Key ("Throttle Min");
		Assert.Equal (0, TGAircraftFacade.throttle);

		Key ("Increase Flap");
		Key ("Increase Flap");
		Do ("run 1.2");
		// Two steps up settle, after 1.2 s, at a flap ratio of 15 of 30; one step back settles,
		// after 0.8 s, at 5 of 30.
		Assert.Equal (15 / 30f, A.flapManager.flapRatio (), 3);
		Key ("Decrease Flap");
		Do ("run 0.8");
		Assert.Equal (5 / 30f, A.flapManager.flapRatio (), 3);

		Do ("tap " + C + "Spoiler");
		Assert.Equal ("SPOILER" + Environment.NewLine + "ON", Text (C + "Spoiler/Value"));
		Assert.True (A.airplaneController.spoilersON);
		Key ("Spoiler");
		Assert.False (A.airplaneController.spoilersON);

		// Starting from a rate of 1, each increase doubles it (1, 2, 4) and a decrease halves it
		// back to 2.
		Key ("Simulation Time Increase");
		Key ("Simulation Time Increase");
		Assert.Equal (4, Time.timeScale);
		Key ("Simulation Time Decrease");
		Assert.Equal (2, Time.timeScale);

		Transform window = A.transform.Find ("Model/WindowLights");
		// K switches the window lights off for a short time only: they are off after 0.1 s and on
		// again 0.2 s later.
		Do ("key K");
		Do ("run 0.1");
		Assert.False (window.gameObject.activeSelf);
		Do ("run 0.2");
		Assert.True (window.gameObject.activeSelf);
		Vector3 pilot = Find ("Cockpit/Pilot").transform.localScale;
		// H shrinks the pilot to a scale of zero; a second H after the wait brings back the scale
		// captured before.
		Do ("key H");
		Do ("run 0.1");
		Assert.Equal (Vector3.zero, Find ("Cockpit/Pilot").transform.localScale);
		Do ("run 0.2");
		Do ("key H");
		Do ("run 0.1");
		Assert.Equal (pilot, Find ("Cockpit/Pilot").transform.localScale);
		NoErrors ();
	}

	[Fact]
	public void LightSwitchesTurnTheirGroupOffAndOnWhileStrobesBlinkAndFlaresFaceTheCamera ()
	{
		Fly ();
		// LightsPanel only exists once the Lights button has been tapped; Find then fails the fact
		// if it did not appear.
		Assert.Null (GameHost.Find (L + "LightsPanel"));
		Do ("tap " + C + "Lights");
		Find (L + "LightsPanel");
		TGLight[] lights = A.GetComponentsInChildren<TGLight> ();
		// A light counts as on when every child is active, so a light with no children counts as
		// on.
		Func<TGLight, bool> on = l => l.transform.Cast<Transform> ().All (c => c.gameObject.activeSelf);
		Assert.All (lights, l => Assert.True (on (l)));

		Do ("tap " + L + "LightsPanel/Landing");
		// Only the lights in the Landing group go off, their Spot included; every other group
		// stays lit.
		Assert.All (lights, l => Assert.Equal (l.lightGroup != TGAircraftFacade.Lights.Landing, on (l)));
		Assert.False (A.transform.Find ("Model/LIGHTS/Landing/Spot").gameObject.activeSelf);
		Do ("tap " + L + "LightsPanel/Landing");
		Assert.All (lights, l => Assert.True (on (l)));

		Transform strobe = A.transform.Find ("Model/LIGHTS/Strobe/Flare/Quad");
		bool lit = false, dark = false;
		// 40 steps of 0.03 s (1.2 s) sample the strobe quad, which must be seen both active and
		// inactive.
		for (int f = 0; f < 40; f++) {
			Do ("run 0.03");
			lit |= strobe.gameObject.activeSelf;
			dark |= !strobe.gameObject.activeSelf;
		}
		Assert.True (lit && dark, "the strobe blinks");
		Transform camera = UnityEngine.Object.FindObjectOfType<TGGameCamera> ().transform;
		// A dot product below -0.99 means the flare faces back at the camera, to within about 8
		// degrees.
		Assert.True (Vector3.Dot (A.transform.Find ("Model/LIGHTS/Navigation/Flare").forward, camera.forward) < -0.99f);
		NoErrors ();
	}

	[Fact]
	public void CameraKeyStepsThroughTheViewsInOrderAndCockpitAndWingViewsLowerTheEnginePitch ()
	{
		Fly ();
		Transform camera = UnityEngine.Object.FindObjectOfType<TGGameCamera> ().transform;
		// The views are the enum names in declaration order, and the camera's parent carries the
		// current view's name.
		string[] views = Enum.GetNames (typeof (TGAircraftFacade.Cameras));
		Assert.Equal (views [0], camera.parent.name);
		// i runs up to views.Length, so the last press wraps back to view 0 through i % Length.
		for (int i = 1; i <= views.Length; i++) {
			Key ("Camera");
			string view = views [i % views.Length];
			Assert.Equal (view, camera.parent.name);
			Assert.Equal (Vector3.zero, camera.localPosition);
			Assert.Equal (view == "cockpit", TGGameCamera.isCameraCockpit);
			Assert.Equal (view == "cockpit", TGAircraftFacade.isCockpitCamera);
			Assert.Equal (view == "wing", TGGameCamera.isCameraPassanger);
			// With the throttle at 0, the engine pitch is 0.54 in the cockpit and wing views and
			// 0.6 in every other view.
			Assert.Equal (view == "cockpit" || view == "wing" ? 0.54f : 0.6f, Sound ("Stage1").pitch, 2);
		}
		NoErrors ();
	}

	[Fact]
	public void AutopilotTakesTheAircraftInFlightToTheSetSpeedHeadingAndAltitudeAndHoldsThem ()
	{
		Fly ();
		TakeOff ();
		Do ("tap " + C + "Joystick");
		TGAircraftFacade.setAutoSpeed (110);
		TGAircraftFacade.setAutoHeading (308);
		TGAircraftFacade.setAutoAltitude (25);
		TGAircraftFacade.setAutoVerticalSpeed (800);
		TGAircraftFacade.turnAutoPilotOn (true);
		// Checked after 4 s and again 1 s later, so the targets must be reached and then held.
		for (int i = 0; i < 2; i++) {
			Do ("run " + (i == 0 ? 4 : 1));
			// The height must equal 25 to two decimal places.
			Assert.Equal (25, A.transform.position.y, 2);
			// The heading must be 0 to 1.5 degrees short of 308, and never past it.
			Assert.InRange (Turn (308, A.transform.eulerAngles.y), -1.5f, 0);
			Assert.InRange (A.IAS, 105, 115);
			// Once level, the elevator input is 0 to two decimal places.
			Assert.Equal (0, TGAircraftFacade.getElevatorInput (), 2);
		}
		// A turn to the right from a left bank rolls the aircraft toward the right.
		TGAircraftFacade.setAutoHeading (350);
		// A z angle of 30 is the left bank that the comment above refers to.
		A.transform.eulerAngles = new Vector3 (A.transform.eulerAngles.x, A.transform.eulerAngles.y, 30);
		Do ("run 1");
		// After 1 s the roll is between 20 and 29: it has moved back toward level.
		Assert.InRange (A.transform.eulerAngles.z, 20, 29);
		NoErrors ();
	}

	[Fact]
	public void PauseMenuPausesSetsTheRateCalibratesShowsControlsResumesAndQuitsToTheMenu ()
	{
		Fly ();
		Do ("set " + C + "Throttle/Slider 1");
		// The Menu button sets the time scale to 0 and pauses audio, so even at full throttle 0.5
		// s of run leaves the aircraft where it was.
		Do ("tap " + L + "Menu");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Vector3 at = A.transform.position;
		Do ("run 0.5");
		Assert.Equal (at, A.transform.position);

		// The rate slider maps 0, 0.5 and 1 to 1x, 3x and 6x; the rate only takes effect on
		// Resume.
		Do ("set " + L + "PauseMenu/SimulationRate 0.5");
		Assert.Equal ("3x", Text (L + "PauseMenu/SimulationRate/Label"));
		Assert.Equal (0.5f, Find (L + "PauseMenu/SimulationRate/Bar").GetComponent<UnityEngine.UI.Image> ().fillAmount);
		Do ("tap " + L + "PauseMenu/Resume");
		Assert.Equal (3, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Null (GameHost.Find (L + "PauseMenu"));
		Do ("run 0.2");
		Assert.Equal ("Simulation Rate 3x", Text (L + "Infos/simulationRateInfo"));

		Do ("tap " + L + "Menu");
		// Controls swaps the pause menu for ControlsHelp; the Calibrate tap after Back only
		// succeeds because Back brings the pause menu back.
		Do ("tap " + L + "PauseMenu/Controls");
		Assert.Null (GameHost.Find (L + "PauseMenu"));
		Do ("tap " + L + "ControlsHelp/Back");
		Assert.Null (GameHost.Find (L + "ControlsHelp"));
		// Calibrate takes x of Input.acceleration as horizontalTilt and y as verticalTilt.
		Input.acceleration = new Vector3 (0.2f, -0.6f, -0.7f);
		Do ("tap " + L + "PauseMenu/Calibrate");
		Assert.Equal (0.2f, TGInputsManager.horizontalTilt);
		Assert.Equal (-0.6f, TGInputsManager.verticalTilt);
		// Calibrate closes the menu and resumes at the rate set earlier (3).
		Assert.Equal (3, Time.timeScale);
		Assert.Null (GameHost.Find (L + "PauseMenu"));

		Do ("tap " + L + "Menu");
		Do ("set " + L + "PauseMenu/SimulationRate 0");
		Assert.Equal ("1x", Text (L + "PauseMenu/SimulationRate/Label"));
		Do ("set " + L + "PauseMenu/SimulationRate 1");
		Assert.Equal ("6x", Text (L + "PauseMenu/SimulationRate/Label"));
		// Kept so that, after Quit, Unity's == null can show that the old aircraft was destroyed.
		TGAircraft flown = A;
		Do ("tap " + L + "PauseMenu/Quit");
		// Quit puts the time scale back to 1 at once, before the menu has loaded.
		Assert.Equal (1, Time.timeScale);
		Do ("run 3");
		Find ("MenuCanvas");
		Assert.True (flown == null, "the flight's aircraft is gone");

		// The next flight of the same run starts at idle, as its slider shows.
		Do ("tap MenuCanvas/Bottom/Play");
		Do ("tap MenuCanvas/Bottom/Play");
		Do ("run 2");
		Vector3 start = A.transform.position;
		// Under 0.5 m of horizontal drift in 10 s shows there is no thrust, so the full throttle
		// of the earlier flight did not carry over.
		Do ("run 10");
		Assert.Equal ("0 %", Text (C + "Throttle/Value"));
		Assert.Equal (0, TGAircraftFacade.throttle);
		Assert.InRange (Flat (A.transform.position - start), 0, 0.5f);
		NoErrors ();
	}

	[Fact]
	public void Rules_FacadeClampsInputsAndDistanceAndWorksOutTheEta ()
	{
		Fly ();
		// clamp bounds its value inclusively: -2 becomes -1, while 1 and 0.3 pass through
		// unchanged.
		Assert.Equal (-1, TGAircraftFacade.clamp (-2, -1, 1));
		Assert.Equal (1, TGAircraftFacade.clamp (1, -1, 1));
		Assert.Equal (0.3f, TGAircraftFacade.clamp (0.3f, -1, 1));
		// The trim is added before the elevator is clamped: 0.8 + 0.5 = 1.3 reads back as 1, and
		// -0.2 + 0.5 reads back as 0.3.
		TGAircraftFacade.setTrim (0.5f);
		TGAircraftFacade.setElevatorInput (0.8f);
		Assert.Equal (1, TGAircraftFacade.getElevatorInput ());
		TGAircraftFacade.setElevatorInput (-0.2f);
		Assert.Equal (0.3f, TGAircraftFacade.getElevatorInput (), 4);
		TGAircraftFacade.setRudderInput (-3);
		Assert.Equal (-1, TGAircraftFacade.getRudderInput ());
		// Unlike the rudder, the aileron input is not clamped: 2 reads back as 2.
		TGAircraftFacade.setAileronInput (2);
		Assert.Equal (2, TGAircraftFacade.getAileronInput ());

		// Metres become whole km, truncated: 12500 gives 12 and 999 gives 0; a negative distance
		// also reads 0.
		foreach (var (metres, km) in new[] { (12500f, 12), (999f, 0), (-5000f, 0), (70000f, 70) }) {
			TGAircraftFacade.setDistanceToAirport (metres);
			Assert.Equal (km, TGAircraftFacade.getDistanceToAirport ());
		}
		// The ETA in minutes is whole km / IAS × 60, truncated, written H:MM: 12 / 150 × 60 = 4.8
		// gives 0:04, and 90 / 60 × 60 = 90 gives 1:30. An IAS of 0 reads 10:00, and 250 / 10 × 60
		// = 1500 minutes reads ---.
		foreach (var (metres, ias, eta) in new[] { (12500f, 150f, "0:04"), (70000f, 100f, "0:42"), (90000f, 60f, "1:30"), (1000f, 0f, "10:00"), (250000f, 10f, "---") }) {
			TGAircraftFacade.setDistanceToAirport (metres);
			A.IAS = ias;
			Assert.Equal (eta, TGAircraftFacade.getETA ());
		}
		NoErrors ();
	}

	[Fact]
	public void Rules_ACessnasGearIsFixedAndItHasNoSpoilers ()
	{
		Fly ();
		// On cezna_172 a Gear tap only shows the fixed-gear tip.
		Do ("tap " + C + "Gear");
		Assert.Equal ("This is a fixed GEAR", Text (L + "Tip/Label"));
		// Lifted 60 and run 0.1 s so the aircraft is off the ground; even then setGearDown neither
		// blocks nor changes the state.
		A.transform.position += Vector3.up * 60;
		Do ("run 0.1");
		TGAircraftFacade.setGearDown ();
		Assert.False (TGAircraftFacade.isGearBlocked ());
		Assert.Equal (GearManager.GEAR_DOWN, A.gearManager.GEAR_STATE);
		Do ("tap " + C + "Spoiler");
		Assert.Equal ("Unable to use SPOILERS.", Text (L + "Tip/Label"));
		Assert.Equal ("SPOILER" + Environment.NewLine + "OFF", Text (C + "Spoiler/Value"));
		Assert.False (A.airplaneController.spoilersON);
		NoErrors ();
	}

	[Fact]
	public void Rules_OnTheGroundBesideTheRunwayTheWheelsStayGroundedSoTheAircraftStopsAndKeepsItsGearDown ()
	{
		Fly ("baron_g58");
		// 40% throttle with full rudder for 9.5 s steers the aircraft off the runway; then it
		// rolls straight for 2 s and idles for 8 s.
		Do ("set " + C + "Throttle/Slider 0.4");
		Do ("set " + C + "Rudder/Slider 1");
		Do ("run 9.5");
		Do ("set " + C + "Rudder/Slider 0");
		Do ("run 2");
		Do ("set " + C + "Throttle/Slider 0");
		Do ("run 8");
		Transform runway = Find ("OMDB/Runway_OMDB_30L").transform;
		// More than 40 from the runway's centre line, in local z, puts it beside the runway, and
		// the wheels must still report grounded there.
		Assert.True (Mathf.Abs (runway.InverseTransformPoint (A.transform.position).z) > 40, "still on the runway");
		Assert.True (A.wheelsManager.isGrounded ());
		Assert.True (A.myBody.velocity.magnitude < 1, "still rolling");
		// The gear stays down even when tapped, because the wheels are grounded.
		Do ("tap " + C + "Gear");
		Assert.Equal (GearManager.GEAR_DOWN, A.gearManager.GEAR_STATE);
		NoErrors ();
	}

	[Fact]
	public void Rules_FlapsStayWithinTheirSettings ()
	{
		Fly ("airbus_320");
		// Driven past the top with 99, one more step up and one back leave the flaps at 15 of 30,
		// the ratio that two steps up reached in the keys fact.
		TGAircraftFacade.setFlap (99);
		TGAircraftFacade.nextFlap ();
		TGAircraftFacade.previousFlap ();
		Do ("run 2");
		Assert.Equal (15 / 30f, A.flapManager.flapRatio ());
		// Driven past the bottom with -5, one step down and one up leave the flaps at 5 of 30.
		TGAircraftFacade.setFlap (-5);
		TGAircraftFacade.previousFlap ();
		TGAircraftFacade.nextFlap ();
		Do ("run 2");
		Assert.Equal (5 / 30f, A.flapManager.flapRatio ());
		NoErrors ();
	}
}
