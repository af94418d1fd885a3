// The flight: the world (ground, the airports with their runways and thresholds), GameScene with its
// managers, GPS globe, city and sky, and the prefabs TGGameManager loads (HUD, markers, traffic,
// aircraft).
using UnityEngine;
using UnityEngine.EventSystems;

public static class GameScenes
{
	// Dubai, metres, OMDB at the origin: ICAO, position, runway, its thresholds, the first's take-off heading, length.
	static readonly (string icao, Vector3 at, string runway, string first, string second, float heading, float length)[] world = {
		("OMDB", new Vector3 (0, 0, 0), "Runway_OMDB_30L", "Runway_OMDB_30L_Threshold", "Runway_OMDB_12R_Threshold", 300, 4000),
		("OMSJ", new Vector3 (16000, 0, 9000), "Runway_OMSJ_30", "Runway_OMSJ_30_Threshold", "Runway_OMSJ_12_Threshold", 300, 4000),
		("OMRK", new Vector3 (58000, 0, 40000), "Runway_OMRK_16", "Runway_OMRK_16_Threshold", "Runway_OMRK_34_Threshold", 160, 3700),
		("OMDW", new Vector3 (-20000, 0, -40000), "Runway_OMDW_30", "Runway_OMDW_30_Threshold", "Runway_OMDW_12_Threshold", 300, 4500),
		("OMAA", new Vector3 (-71000, 0, -91000), "Runway_OMAA_31R", "Runway_OMAA_31R_Threshold", "Runway_OMAA_13L_Threshold", 310, 4100) };

	// MeshCreator's 400 building tiles (4211.8 x 2779.88 each) laid so that tile 191 (column 9, row
	// 11) is centred on OMDB, under the ground so that only BuildingsManager's sphere reaches them.
	static readonly Vector3 cityOrigin = new Vector3 (-9 * 4211.8f, -100, -11 * 2779.88f);

	// Terrain tiles WBInstantiate can fill from Resources (a tile object named as the prefab).
	public static readonly string[] terrainTiles = System.Array.ConvertAll (world, a => "TERRAIN_" + a.icao);

	public static void Register ()
	{
		Engine.RegisterPrefab ("Hud/HUD-PRO", HudPrefabs.Hud ());
		Engine.RegisterPrefab ("Hud/AiportMarker", HudPrefabs.AirportMarker ());
		Engine.RegisterPrefab ("Hud/AirplaneBot", HudPrefabs.AirplaneBot ());
		AircraftPrefabs.Register ();

		GameObject flying = Engine.NewPrefab ("AIRPLANES_FLYING");
		flying.AddComponent<TGAirplaneFlying> ();
		for (int i = 0; i < 6; i++)
			Build.Add<MeshRenderer> (flying, "Bot" + i);
		Engine.RegisterPrefab ("AIRPLANES_FLYING", flying);

		foreach (string name in terrainTiles) {
			GameObject tile = Engine.NewPrefab (name);
			tile.AddComponent<MeshFilter> ().sharedMesh = Quad (20000, 20000);
			tile.AddComponent<MeshRenderer> ();
			Engine.RegisterPrefab (name, tile);
		}

		GameObject lamp = Engine.NewPrefab ("RunwayLamp");
		lamp.AddComponent<MeshRenderer> ();
		GameObject runwayLights = Engine.NewPrefab ("RunwayLights");
		runwayLights.AddComponent<RunwayLights> ().lamp = lamp;
		Engine.RegisterScene ("GameScene", () => GameScene (runwayLights));
	}

	// A flat quad (xz plane) whose first triangle's 2nd and 3rd vertices are opposite corners, so
	// TGGameManager.GetQuadMiddle finds its centre.
	static Mesh Quad (float width, float length)
	{
		float w = width / 2, l = length / 2;
		Mesh m = new Mesh { name = "Quad" };
		m.vertices = new[] { new Vector3 (-w, 0, l), new Vector3 (w, 0, l), new Vector3 (-w, 0, -l), new Vector3 (w, 0, -l) };
		m.triangles = new[] { 0, 1, 2, 2, 1, 3 };
		m.RecalculateNormals ();
		m.RecalculateBounds ();
		return m;
	}

	static Material Material (string name)
	{
		return new Material (Shader.Find ("Standard")) { name = name };
	}

	/// <summary>What the flight scenes hold besides the world: the event system, the shadow and the sky.</summary>
	public static void BuildSkyAndShadow ()
	{
		Build.Add<EventSystem> (null, "EventSystem");
		Build.Add<ShadowManager> (null, "ShadowManager");
		GameObject sky = Build.Path (null, "Sky Dome");
		sky.AddComponent<TOD_Sky> ();
		sky.AddComponent<TOD_Time> ();
		sky.AddComponent<TOD_WeatherManager> ();
		sky.AddComponent<TOD_Quality> ();
	}

	/// <summary>The ground and "AIRPORTS": per ICAO its runway and, 100 m in from each end, its thresholds.</summary>
	public static Transform BuildWorld ()
	{
		BoxCollider ground = Build.Add<BoxCollider> (null, "Ground");
		ground.size = new Vector3 (400000, 20, 400000);
		ground.center = new Vector3 (0, -10, 0);
		ground.gameObject.isStatic = true;

		GameObject airports = Build.Path (null, "AIRPORTS");
		Mesh quad = Quad (45, 30);
		foreach (var a in world) {
			GameObject airport = Build.Path (airports, a.icao);
			airport.transform.position = a.at;
			BoxCollider runway = Build.Add<BoxCollider> (airport, a.runway);
			runway.transform.localEulerAngles = new Vector3 (0, a.heading - 90, 0);
			runway.size = new Vector3 (a.length, 1, 60);
			runway.center = new Vector3 (0, -0.5f, 0);
			runway.gameObject.isStatic = true;
			Vector3 along = Quaternion.Euler (0, a.heading, 0) * Vector3.forward * (a.length / 2 - 100);
			Threshold (airport, a.first, -along, a.heading, quad);
			Threshold (airport, a.second, along, a.heading + 180, quad);
		}
		return airports.transform;
	}

	static void Threshold (GameObject airport, string name, Vector3 at, float heading, Mesh quad)
	{
		GameObject t = Build.Path (airport, name);
		t.transform.localPosition = at;
		t.transform.localEulerAngles = new Vector3 (0, heading, 0);
		t.AddComponent<MeshFilter> ().sharedMesh = quad;
		t.AddComponent<MeshRenderer> ();
	}

	static void GameScene (GameObject runwayLights)
	{
		Transform airports = BuildWorld ();
		TGGameManager manager = Build.Add<TGGameManager> (null, "GameManager");
		manager.airports = airports;
		manager.lightsPrefab = runwayLights;
		manager.runwaysParents = new Transform[world.Length];
		manager.thresholds = new Transform[world.Length * 2];
		GameObject[] airportObjects = new GameObject[world.Length];
		for (int i = 0; i < world.Length; i++) {
			Transform a = airports.Find (world [i].icao);
			airportObjects [i] = a.gameObject;
			manager.runwaysParents [i] = a.Find (world [i].runway);
			manager.thresholds [i * 2] = a.Find (world [i].first);
			manager.thresholds [i * 2 + 1] = a.Find (world [i].second);
		}

		// The GPS globe: Dubai's map scaled as ScaleToMiniMap scales it, far below the ground, shown
		// (with its camera) only while HUDGPS is on.
		GameObject earth = Build.Path (null, "EarthMenu");
		earth.transform.position = new Vector3 (0, -3000, 0);
		Vector3 mapCentre = new Vector3 (-14.8f, 0, 110.3f);
		Camera earthCamera = manager.earthCamera = Build.Add<Camera> (earth, "EarthCamera");
		earthCamera.transform.localPosition = mapCentre + new Vector3 (0, 400, 0);
		earthCamera.transform.localEulerAngles = new Vector3 (90, 0, 0);
		earthCamera.enabled = false;
		AudioListener listener = earthCamera.gameObject.AddComponent<AudioListener> ();
		listener.enabled = false;
		BoxCollider map = Build.Add<BoxCollider> (earth, "DUBAI_MAPA");
		map.gameObject.layer = LayerMask.NameToLayer ("DUBAI_MAPA");
		map.transform.localPosition = mapCentre;
		map.size = new Vector3 (1000, 1, 1000);
		map.center = new Vector3 (0, -0.5f, 0);
		foreach (var a in world)
			Build.Path (earth, "DUBAI_AIRPORTS/" + a.icao).transform.localPosition = new Vector3 (a.at.x / 502.3f, 0, a.at.z / 450.7f) + mapCentre;
		ScaleToMiniMap mini = Build.Add<ScaleToMiniMap> (earth, "MiniMap");
		mini.airplaneMiniMap = Build.Path (mini.gameObject, "AirplaneMiniMap").transform;
		Build.Add<MeshRenderer> (mini.gameObject, "AirplaneMiniMap/Airplane").gameObject.SetActive (false);
		mini.miniMapCamera = earthCamera;
		mini.miniMapCameraListener = listener;
		Build.Add<LineRenderer> (earth, "Route").gameObject.AddComponent<TGDrawRoute> ();
		earth.SetActive (false);

		BuildSkyAndShadow ();

		// The city: MeshCreator lays the trigger tiles, BuildingsManager's sphere around the aircraft
		// makes each tile it touches load OSM/<tile> and build its cubes.
		GameObject city = Build.Path (null, "CITY");
		city.layer = LayerMask.NameToLayer ("Buildings");
		city.transform.position = cityOrigin;
		city.AddComponent<MeshCreator> ().listOfMaterials = new[] { Material ("Building0"), Material ("Building1"), Material ("Building2") };
		BuildingsManager buildings = city.AddComponent<BuildingsManager> ();
		buildings.airportsPositionsPublic = airportObjects;
		buildings.cutDistanceFromAirportPublic = 2000;
		CityLights cityLights = Build.Add<CityLights> (null, "CITY_LIGHTS");
		cityLights.omnidirectionalCityLightsMat = Material ("CityLights");
		cityLights.amberColor = new Color (1, 0.6f, 0.2f, 1);
		cityLights.whiteColor = Color.white;

		ATCManager atc = Build.Add<ATCManager> (null, "ATC");
		atc.gameObject.AddComponent<AudioSource> ();
		atc.lstClip = new AudioClip[3];
		for (int i = 0; i < atc.lstClip.Length; i++)
			atc.lstClip [i] = new AudioClip { name = "ATC_" + i };

		Build.Add<WBInstantiate> (null, "TERRAIN").waterMaterial = Material ("Water");
	}
}
