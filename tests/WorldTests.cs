/*
 * Starts GameScene as the menu would, by writing the aircraft, departure and destination into
 * PlayerPrefs and setting the quality level first. Tests then tap and set HUD paths and check the
 * world objects that respond: sky, wind, map, mission status, city, terrain, effects and cameras.
 * The screenshot scene is started directly. The last two tests check rules alone: date limits in
 * the weather panel, and building trimming with bare cubes on a reset engine. Dispose puts the
 * quality level and the static sky and shadow fields back to fixed values, because they outlive
 * each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Weather, GPS, mission end, city, terrain, effects and the screenshot scene, each
// started through the host as a player starts it; then the rules they rest on.
public class WorldTests : HostTest
{
	/// <summary>
	/// The weather panel sits under the HUD layout's WeatherTime node.
	/// </summary>
	const string Hud = "HUD-PRO(Clone)/Layout/", Panel = Hud + "WeatherTime/";

	// GameScene straight away with the flight the menu stores (quality below 2 leaves the city out).
	static void Game (string aircraft = "a380_800", int quality = 1, float seconds = 1)
	{
		// Set before Start, because the city is built or left out as the scene starts.
		QualitySettings.SetQualityLevel (quality);
		PlayerPrefs.SetString ("MENU_MISSION_SELECTED_AIRPLANE", aircraft);
		PlayerPrefs.SetString ("MENU_MISSION_SELECTED_FROM", "Runway_OMDB_30L_Threshold");
		PlayerPrefs.SetString ("MENU_MISSION_SELECTED_TO", "Runway_OMSJ_30_Threshold");
		Start ("GameScene", seconds);
	}

	static string Label (string path) { return Find (path).GetComponent<UIBitmapFont> ().text; }

	static void Taps (string path, int times)
	{
		for (int i = 0; i < times; i++)
			Do ("tap " + path);
	}

	/// <summary>
	/// Reached through the pause menu. Time scale is back to 1 once Resume is tapped.
	/// </summary>
	static void OpenWeather ()
	{
		Do ("tap " + Hud + "Menu");
		Do ("tap " + Hud + "PauseMenu/WeatherTime");
	}

	[Fact]
	public void WeatherAndTime ()
	{
		Game ();
		TOD_Sky sky = TOD_Sky.Instance;
		Assert.Equal (TOD_CloudQualityType.Low, sky.CloudQuality);
		OpenWeather ();
		// The panel opens at midnight on July 15 2017, with Few clouds selected.
		Assert.Equal ("12 AM JULY 15 2017", string.Join (" ", new[] { "Hour", "AmPm", "Month", "Day", "Year" }.Select (n => Label (Panel + n + "/Value"))));
		Assert.True (Find (Panel + "Few/Selected").GetComponent<UnityEngine.UI.Image> ().enabled);
		// Half on both sliders gives wind 22 and turbulence 2 once resumed. Storm gives overcast
		// clouds with a storm atmosphere.
		Do ("set " + Panel + "WindSpeed 0.5");
		Do ("set " + Panel + "Turbulence 0.5");
		Do ("tap " + Panel + "Storm");
		// Two hours up from 12 AM gives 2 AM, and AmPm down makes it 2 PM. Month up moves July to
		// August (8).
		Taps (Panel + "Hour/Up", 2);
		Do ("tap " + Panel + "AmPm/Down");
		Do ("tap " + Panel + "Month/Up");
		Do ("tap " + Panel + "Resume");
		Assert.Null (GameHost.Find (Panel));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ((22f, 2f, 180f), (TGAircraftFacade.windSpeed, TGAircraftFacade.turbulence, TGAircraftFacade.windDirection));
		// From midnight (12 AM) the sky steps toward 2 PM and stops within an hour of it.
		Do ("run 5.5");
		TOD_WeatherManager w = sky.GetComponent<TOD_WeatherManager> ();
		Assert.Equal ((TOD_WeatherManager.CloudType.Overcast, TOD_WeatherManager.AtmosphereType.Storm, 8), (w.Clouds, w.Atmosphere, sky.Cycle.Month));
		Assert.InRange (sky.Cycle.Hour, 13f, 13.1f);

		// A new game keeps these settings: the hour is at 14, wind stays 22 and the panel shows
		// the same values.
		Game ();
		Assert.InRange (TOD_Sky.Instance.Cycle.Hour, 14f, 14.1f);
		Assert.Equal (22f, TGAircraftFacade.windSpeed);
		OpenWeather ();
		Assert.Equal ("2 PM AUGUST 22 kts Moderate", string.Join (" ", new[] { "Hour", "AmPm", "Month", "WindSpeed", "Turbulence" }.Select (n => Label (Panel + n + "/Value"))));
		Assert.True (Find (Panel + "Storm/Selected").GetComponent<UnityEngine.UI.Image> ().enabled);
		NoErrors ();
	}

	[Fact]
	public void GpsMap ()
	{
		Game ();
		Vector3 at = TGAircraft.aircraftTransform.position;
		// GPS stops time and swaps the game camera and HUD controls for the earth camera and
		// minimap. Airport markers are hidden.
		Do ("tap " + Hud + "GPS");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Object.FindObjectOfType<TGGameManager> ().gpsState);
		Assert.True (Find ("EarthMenu/EarthCamera").GetComponent<Camera> ().enabled);
		Assert.Null (Object.FindObjectOfType<TGGameCamera> ());
		Assert.Null (GameHost.Find (Hud + "Controls"));
		Assert.Null (GameHost.Find ("AiportMarker(Clone)"));
		Transform marker = Find ("EarthMenu/MiniMap/AirplaneMiniMap").transform;
		// The marker is the world position scaled: x / 502.3 − 14.8 and z / 450.7 + 110.3, at
		// height −3000. For example, x = 5023 gives 10 − 14.8 = −4.8.
		Assert.True (Vector3.Distance (new Vector3 (at.x / 502.3f - 14.8f, -3000, at.z / 450.7f + 110.3f), marker.position) < 0.01f);
		Assert.Equal (300f, marker.eulerAngles.y, 1);
		LineRenderer route = Find ("EarthMenu/Route").GetComponent<LineRenderer> ();
		// The 61-point route starts at the departure airport, passes the aircraft at point 30 and
		// ends at the destination.
		Assert.Equal (61, route.positionCount);
		Assert.Equal (Find ("DUBAI_AIRPORTS/OMDB").transform.position, route.GetPosition (0));
		Assert.Equal (marker.position, route.GetPosition (30));
		Assert.Equal (Find ("DUBAI_AIRPORTS/OMSJ").transform.position, route.GetPosition (60));

		// Tapping GPS again restores time, removes the map and brings back the game camera and
		// HUD. The lights panel stays closed.
		Do ("tap " + Hud + "GPS");
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (GameHost.Find ("EarthMenu"));
		Assert.NotNull (Object.FindObjectOfType<TGGameCamera> ());
		Find (Hud + "Controls");
		Find (Hud + "Menu");
		Assert.Null (GameHost.Find (Hud + "LightsPanel"));
		NoErrors ();
	}

	[Fact]
	public void MissionEnd ()
	{
		// Mission 3, so finishing it marks mission 3 and unlocks mission 4.
		PlayerPrefs.SetInt ("MENU_MISSION_SELECTED_NUMBER", 3);
		Game ("a380_800", 1, 3.2f);
		Assert.Null (GameHost.Find (Hud + "MissionStatus"));
		TGAircraft landed = TGAircraft.aircraft;
		// Placed 3 m above the middle of the destination threshold.
		landed.transform.position = TGGameManager.GetQuadMiddle (Find ("Runway_OMSJ_30_Threshold")) + Vector3.up * 3;
		// The check at 3 s (18 km out) started nothing; the one at 6 s ends the flight 5 s later.
		Do ("run 8");
		Assert.Equal ("MISSION COMPLETE NEXT FLIGHT UNLOCKED 5", string.Join (" ", new[] { "Title", "Subtitle", "Countdown" }.Select (n => Label (Hud + "MissionStatus/" + n))));
		// Status 2 for the finished mission and 1 for the next one.
		Assert.Equal ((2, 1), (PlayerPrefs.GetInt ("MISSION_STATUS_a380_800_3"), PlayerPrefs.GetInt ("MISSION_STATUS_a380_800_4")));
		// The countdown drops by one each second. Once it ends, the menu loads and the aircraft
		// and HUD are gone.
		Do ("run 1");
		Assert.Equal ("4", Label (Hud + "MissionStatus/Countdown"));
		Do ("run 4");
		Assert.NotNull (Object.FindObjectOfType<MenuHudManager> ());
		Assert.True (landed == null && GameHost.Find ("HUD-PRO(Clone)") == null);

		// The next flight ends on a wing tip dragged along the runway.
		Game ();
		TGAircraft a380 = TGAircraft.aircraft;
		// Rolled 80° on heading 300, 3 m up and moving forward at 40, so a wing meets the runway.
		a380.transform.rotation = Quaternion.Euler (0, 300, 80);
		a380.transform.position += Vector3.up * 3;
		a380.myBody.velocity = a380.transform.forward * 40;
		Do ("run 6.5");
		Assert.True (a380.destroyAircraft.isAirplaneDead);
		Assert.Equal ("MISSION FAILED AIRCRAFT DESTROYED", Label (Hud + "MissionStatus/Title") + " " + Label (Hud + "MissionStatus/Subtitle"));
		TGFlame flame = a380.GetComponentInChildren<TGFlame> ();
		// On one of the engines (moving with the aircraft since).
		int engine = System.Array.FindIndex (a380.aircraftCreator.lstTurbinesVetor, e => Vector3.Distance (e.transform.position, flame.transform.position) < 0.01f);
		Assert.InRange (engine, 0, 3);
		// Flame and explosion sizes scale by 73/74. For example, the flame's start size is 730 /
		// 74 ≈ 9.86.
		Assert.Equal ((10 * 73 / 74f, 30 * 73 / 74f), (flame.flameParticle.main.startSize.constant, flame.flameParticle.main.startSpeed.constant));
		TGExplosion boom = Object.FindObjectOfType<TGExplosion> ();
		Assert.Equal ((25 * 73 / 74f, 5f), (boom.fireSmoke.main.startSize.constant, boom.ring.main.startSize.constant));
		Assert.True (a380.aircraftCreator.soundExplosion.GetComponent<AudioSource> ().isPlaying);
		// After the crash the camera switches to the cinematic view.
		Assert.Equal ((int) TGAircraftFacade.Cameras.cinematics, a380.cameraManager.cameraIndex);
		NoErrors ();
	}

	[Fact]
	public void CityBuildings ()
	{
		// Quality 3 is at least 2, so the city is built.
		Game ("a380_800", 3, 1);
		Do ("run 1.2");
		Transform aircraft = TGAircraft.aircraftTransform, sphere = Find ("Building Colisor").transform;
		Assert.True (Vector3.Distance (aircraft.position, sphere.position) < 1);
		Transform[] tiles = Find ("CITY").transform.Cast<Transform> ().ToArray ();
		Assert.InRange (tiles.Length, 300, 399);
		Transform[] built = tiles.Where (t => t.childCount > 0).ToArray ();
		// At the start only these five tiles hold buildings.
		Assert.Equal ("171 190 191 192 211", string.Join (" ", built.Select (t => t.name)));
		foreach (Transform tile in built) {
			float last = 0;
			foreach (Transform cube in tile) {
				// Each cube's name carries its height after a colon. d is the squared ground
				// distance to the aircraft.
				float h = float.Parse (cube.name.Split (':') [1]), d = (aircraft.position - new Vector3 (cube.position.x, 0, cube.position.z)).sqrMagnitude;
				// Each cube is within −0.5 to +1.5 of its height, stands on the ground (y = h / 2)
				// and is at least 2000 from every airport. Cubes come nearest first and have no
				// box collider.
				Assert.InRange (cube.localScale.y, h - 0.5f, h + 1.5f);
				Assert.Equal (h / 2, cube.position.y, 2);
				Assert.All (BuildingsManager.airportsPositions, p => Assert.True (Vector3.Distance (p, new Vector3 (cube.position.x, 0, cube.position.z)) >= 2000));
				Assert.True (d >= last);
				last = d;
				Assert.Null (cube.GetComponent<BoxCollider> ());
				Assert.StartsWith ("Building", cube.GetComponent<MeshRenderer> ().sharedMaterial.name);
			}
		}
		// The tile's data file from resources. At most half of its entries become cubes.
		FileSerializableManager omdb = new FileSerializableManager ("OSM/191");
		Assert.True (omdb.loadFileFromResourses ());
		Assert.InRange (Find ("CITY/191").transform.childCount, 1, omdb.listOfData.Count / 2);

		// Moved to another airport's runway: the sphere follows, and all five tiles are emptied.
		aircraft.position = TGGameManager.GetQuadMiddle (Find ("Runway_OMRK_16_Threshold"));
		Do ("run 1.3");
		Assert.True (Vector3.Distance (aircraft.position, sphere.position) < 1);
		Assert.All (built, t => Assert.Equal (0, t.childCount));
		NoErrors ();
	}

	[Fact]
	public void TerrainTiles ()
	{
		Game ();
		WBInstantiate terrain = Find ("TERRAIN").GetComponent<WBInstantiate> ();
		Camera camera = Object.FindObjectOfType<TGGameCamera> ().gameCamera;
		float far = camera.farClipPlane;
		// Nothing in the game queues a tile: the test queues them as the level's code would.
		GameObject omdb = terrain.InstantiateNewTerrain (terrain.transform, "TERRAIN_OMDB");
		GameObject gone = terrain.InstantiateNewTerrain (terrain.transform, "TERRAIN_OMDW");
		GameObject omsj = terrain.InstantiateNewTerrain (terrain.transform, "TERRAIN_OMSJ");
		Object.Destroy (gone);
		// One step after queueing, only OMSJ, queued last, has its tile. OMDB gets its tile on the
		// third step.
		Engine.Step ();
		Assert.Equal ((0, 1), (omdb.transform.childCount, omsj.transform.childCount));
		Engine.Step ();
		Assert.Equal (0, omdb.transform.childCount);
		Engine.Step ();
		Transform tile = omdb.transform.GetChild (0);
		// The built tile is a quad using the water material, the queue is empty and the camera's
		// far clip has grown by 300.
		Assert.Equal ("Quad", tile.GetComponent<MeshFilter> ().sharedMesh.name);
		Assert.Same (terrain.waterMaterial, tile.GetComponent<MeshRenderer> ().sharedMaterial);
		Assert.Empty (terrain.instantiateList);
		Assert.Equal (far + 300, camera.farClipPlane);
		NoErrors ();
	}

	[Fact]
	public void EffectsAndSounds ()
	{
		Game ("cezna_172");
		// The Cessna has fixed gear, so Gear shows a tip instead.
		Do ("tap " + Hud + "Controls/Gear");
		Do ("set " + Hud + "Controls/Throttle/Slider 1");
		Do ("run 1.2");
		UIBitmapFont tip = Find (Hud + "Tip/Label").GetComponent<UIBitmapFont> ();
		Assert.Equal (("This is a fixed GEAR", 1f), (tip.text, tip.color.a));
		AudioSource atc = Find ("ATC").GetComponent<AudioSource> ();
		Assert.True (atc.isPlaying);
		// An ATC clip from the manager's list is playing.
		Assert.Contains (atc.clip, Object.FindObjectOfType<ATCManager> ().lstClip);
		TGAircraft cessna = TGAircraft.aircraft;
		ParticleSystem exhaust = Find ("PARTICLES").GetComponent<ParticleSystem> ();
		Assert.True (exhaust.particleCount > 0);
		// The exhaust sits at the first engine, with start size 1.
		Assert.Equal (cessna.aircraftCreator.lstTurbinesVetor [0].transform.position, exhaust.transform.position);
		Assert.Equal (1f, exhaust.main.startSize.constant);

		HUDMissionMarker marker = Object.FindObjectOfType<HUDMissionMarker> ();
		// The mission arrow is mirrored in x, and all marker images start disabled.
		Assert.Equal (new Vector3 (-1, 1, 1), marker.missionArrow.localScale);
		Assert.All (marker.lstImages, i => Assert.False (i.enabled));
		int yellow = System.Array.FindIndex (marker.lstImages, i => i.color == Color.yellow);
		Do ("run 0.3");
		// After 0.3 s the yellow image moves to (index + 2) mod 3, so yellow at 0 moves to 2. The
		// other two are green.
		Assert.Equal ((yellow + 2) % 3, System.Array.FindIndex (marker.lstImages, i => i.color == Color.yellow));
		Assert.Equal (2, marker.lstImages.Count (i => i.color == Color.green));

		Transform wheel = Find ("WHEELS/Left").transform;
		// Road smoke under the left wheel: trail width 0.25, volume following speed up to 1, and
		// pitch one of four values.
		GameObject smoke = Object.Instantiate (Resources.Load<GameObject> ("Effects/RoadSmoke"), wheel);
		Engine.Step ();
		RoadSmokeManager road = smoke.GetComponent<RoadSmokeManager> ();
		Assert.Equal (0.25f, smoke.GetComponent<TrailRenderer> ().startWidth);
		Assert.Equal (Mathf.Min (cessna.magnitudeRigidbody, 1), road.audioSource.volume, 2);
		Assert.Contains (System.Math.Round (road.audioSource.pitch, 4), new[] { 0.8, 0.9, 1, 1.1 });
		// Lifted 100 m over a 30 m roof: the smoke stays behind, the shadow falls on the roof.
		cessna.transform.position += Vector3.up * 100;
		BoxCollider roof = new GameObject ("Roof").AddComponent<BoxCollider> ();
		// The roof's centre is 85 m below the aircraft and its height is 30, so its top is 70 m
		// below.
		roof.transform.position = cessna.transform.position - new Vector3 (0, 85, 0);
		roof.size = new Vector3 (50, 30, 50);
		Engine.Step ();
		Assert.Null (smoke.transform.parent);
		Assert.Equal (30f, ShadowManager.altitudeShadow, 0);
		// After 3.5 s the detached smoke is gone and the tip has faded out.
		Do ("run 3.5");
		Assert.True (smoke == null);
		Assert.Equal (0f, tip.color.a);
		NoErrors ();
	}

	[Fact]
	public void ScreenshotScene ()
	{
		Start ("ScreenShotScene", 0.5f);
		// In this scene, sky updating and time progress are off and shadows raycast up to 5000.
		// Dispose puts these back.
		Assert.False (HUDWeatherChange.isToUpdateSky || Object.FindObjectOfType<TOD_Time> ().ProgressTime);
		Assert.Equal (5000f, ShadowManager.maxAltitudeForRaycast);
		HUDAirport[] shown = Object.FindObjectsOfType<HUDAirport> ();
		// Each label is the first four characters of the mission marker's text for the
		// destination, or of the plain label otherwise.
		Assert.Equal ("OMSJ OMRK OMDW OMAA", string.Join (" ", shown.Select (m => (m.isDestination ? m.missionMarker.bitmapFont : m.label).text.Substring (0, 4))));
		Assert.True (shown [1].isDestination);
		Camera game = Object.FindObjectOfType<TGGameCamera> ().gameCamera;
		Camera[] cameras = game.GetComponentsInChildren<Camera> ();
		// Every camera under the game camera starts at a field of view of 30.
		Assert.All (cameras, c => Assert.Equal (30f, c.fieldOfView));
		TGMouseOrbit orbit = Object.FindObjectOfType<TGMouseOrbit> ();
		float distance = Vector3.Distance (orbit.transform.position, orbit.target.position);
		TGScreenShoot shot = Object.FindObjectOfType<TGScreenShoot> ();
		// The new field of view and added distance reach every child camera and the orbit on the
		// next step.
		shot.fieldOfView = 45;
		shot.sumDistance = 40;
		Engine.Step ();
		Assert.All (cameras, c => Assert.Equal (45f, c.fieldOfView));
		Assert.Equal (distance + 40, Vector3.Distance (orbit.transform.position, orbit.target.position), 2);
		NoErrors ();
	}

	[Fact]
	public void WeatherPanelDatesClampToTheMonthAndWrap ()
	{
		Game ();
		OpenWeather ();
		// From July 15 2017: one year down gives 2016, five months down gives February, and
		// fourteen days up gives 29, since 2016 is a leap year.
		Do ("tap " + Panel + "Year/Down");
		Taps (Panel + "Month/Down", 5);
		Taps (Panel + "Day/Up", 14);
		Assert.Equal ("29 FEBRUARY 2016", Label (Panel + "Day/Value") + " " + Label (Panel + "Month/Value") + " " + Label (Panel + "Year/Value"));
		// Moving to 2017 clamps day 29 to 28.
		Do ("tap " + Panel + "Year/Up");
		Assert.Equal ("28", Label (Panel + "Day/Value"));
		// Day up from 28 wraps to 1, minute down wraps to 59, and two months down from February
		// reaches December.
		Do ("tap " + Panel + "Day/Up");
		Do ("tap " + Panel + "Minute/Down");
		Taps (Panel + "Month/Down", 2);
		Assert.Equal ("1 59 DECEMBER", Label (Panel + "Day/Value") + " " + Label (Panel + "Minute/Value") + " " + Label (Panel + "Month/Value"));
		NoErrors ();
	}

	[Fact]
	public void BuildingIATrimsOnlyOverlapsOfLikeHeightThenDropsItsPhysics ()
	{
		// A bare engine with no scene, so only these cubes exist.
		Engine.Reset ();
		GameObject Cube (float x, float height)
		{
			GameObject c = GameObject.CreatePrimitive (PrimitiveType.Cube);
			c.transform.position = new Vector3 (x, height / 2, 0);
			c.transform.localScale = new Vector3 (10, height, 10);
			return c;
		}
		// Only a and b get BuildingIA. like overlaps a with a height within 0.5, and taller
		// overlaps b with 10 more.
		GameObject a = Cube (0, 30), like = Cube (5, 30.5f), b = Cube (100, 30), taller = Cube (105, 40);
		a.AddComponent<BuildingIA> ();
		b.AddComponent<BuildingIA> ();
		Engine.Run (3.5f);
		// Only the like-height neighbour is trimmed, from 30.5 to 29.5. The taller one keeps its
		// height.
		Assert.Equal ((30f, 29.5f, 30f, 40f), (a.transform.localScale.y, like.transform.localScale.y, b.transform.localScale.y, taller.transform.localScale.y));
		// After 3.5 s the cubes with BuildingIA have lost their rigidbody, collider and the
		// component itself.
		Assert.All (new[] { a, b }, g => Assert.True (g.GetComponent<Rigidbody> () == null && g.GetComponent<Collider> () == null && g.GetComponent<BuildingIA> () == null));
		NoErrors ();
	}

	public override void Dispose ()
	{
		// Resets the quality level and the static fields that these tests change, because they
		// outlive each test.
		QualitySettings.SetQualityLevel (3);
		HUDWeatherChange.isToUpdateSky = true;
		ShadowManager.maxAltitudeForRaycast = 1500;
		ShadowManager.altitudeShadow = 0;
		base.Dispose ();
	}
}
