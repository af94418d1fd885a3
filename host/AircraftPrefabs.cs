// The aircraft prefabs (Aircraft/<bundle> for every aircraft of TGInApps) and the effects they spawn:
// one blank placeholder model made by a loop, sized by the aircraft's kind, carrying the aircraft's
// components and the children CAMERAS, WHEELS, COLLIDERS, CenterOfMass and Model.
using System;
using UnityEngine;
using Kind = TGAircraftBuilder.AircraftPadrao;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the effect prefabs once and, for each in-app aircraft, a placeholder aircraft whose
/// dimensions come from the first matching row of sizes.
/// </summary>
public static class AircraftPrefabs
{
	// Bundle prefix: kind, length and wingspan (metres), engines; anything else is a WW2 fighter.
	static readonly (string prefix, Kind kind, float length, float span, int engines)[] sizes = {
		("a380", Kind.Jato, 73, 80, 4), ("airbus_380", Kind.Jato, 73, 80, 4), ("boing_747", Kind.Jato, 70, 65, 4),
		("boing_777", Kind.Jato, 70, 64, 2), ("boing_757", Kind.Jato, 50, 38, 2), ("airbus", Kind.Jato, 38, 35, 2),
		("embrar", Kind.Jato, 36, 28, 2), ("learjet", Kind.Jato, 17, 14, 2), ("spaceshuttle", Kind.Jato, 37, 24, 3),
		("drone", Kind.Fighter, 11, 20, 1), ("f1", Kind.Fighter, 19, 13, 2), ("f22", Kind.Fighter, 19, 13, 2),
		("cezna", Kind.Cessna, 8.5f, 11, 1), ("baron", Kind.Cessna, 9, 11.5f, 2) };

	/// <summary>
	/// Bundles whose name starts with one of these prefixes get haveGear false.
	/// </summary>
	static readonly string[] fixedGear = { "cezna", "camel", "fokker", "redbaron" };

	// Views in the order of TGAircraftFacade.Cameras: position (in lengths) and turn.
	static readonly (Vector3 at, Vector3 euler)[] views = {
		(new Vector3 (0, 0.3f, -1.3f), new Vector3 (10, 0, 0)), (new Vector3 (0, 0.17f, 0.42f), Vector3.zero),
		(new Vector3 (0.8f, 0.35f, -0.9f), new Vector3 (15, -40, 0)), (new Vector3 (0, 0.25f, -0.55f), new Vector3 (5, 0, 0)),
		(new Vector3 (0.1f, 0.05f, 0.2f), new Vector3 (0, 180, 0)), (new Vector3 (0.9f, 0.1f, 0.7f), new Vector3 (5, -130, 0)),
		(new Vector3 (0.3f, 0.1f, -0.05f), new Vector3 (0, 10, 0)), (new Vector3 (0.06f, 0.16f, -0.05f), new Vector3 (10, 90, 0)),
		(new Vector3 (-3, 0.5f, 2), new Vector3 (8, 125, 0)) };

	/// <summary>
	/// Unit cube mesh shared by every Part box; it is set in Register before any Aircraft call, so
	/// Part must not run earlier.
	/// </summary>
	static Mesh cube;

	public static void Register ()
	{
		// Only the primitive's shared mesh is kept; the temporary object is destroyed at once so
		// it stays out of the scene.
		GameObject cubeObject = GameObject.CreatePrimitive (PrimitiveType.Cube);
		cube = cubeObject.GetComponent<MeshFilter> ().sharedMesh;
		Object.DestroyImmediate (cubeObject);

		// The three effect prefabs are made once here and handed to every aircraft's
		// TGDestroyAircraft, so all aircraft share them.
		GameObject sparkle = Effect<TGSparkle> ("Sparkle"), explosion = Effect<TGExplosion> ("Explosion"), flame = Effect<TGFlame> ("Flame");
		TGSparkle s = sparkle.GetComponent<TGSparkle> ();
		s.sparklePoint = Build.Add<ParticleSystem> (sparkle, "Point");
		s.sparkleTail = Build.Add<ParticleSystem> (sparkle, "Tail");
		s.colisionQuad = Build.Path (sparkle, "Quad").transform;
		s.audioSource = sparkle.AddComponent<AudioSource> ();
		TGExplosion e = explosion.GetComponent<TGExplosion> ();
		e.fireSmoke = Build.Add<ParticleSystem> (explosion, "FireSmoke");
		e.ring = Build.Add<ParticleSystem> (explosion, "Ring");
		flame.GetComponent<TGFlame> ().flameParticle = flame.AddComponent<ParticleSystem> ();
		GameObject smoke = Effect<RoadSmokeManager> ("RoadSmoke");
		smoke.AddComponent<TrailRenderer> ();
		smoke.GetComponent<RoadSmokeManager> ().audioSource = smoke.AddComponent<AudioSource> ();

		// Only purchases flagged isAircraft get a prefab, registered as "Aircraft/" plus the
		// bundle name.
		foreach (TGInAppPurchase p in TGInApps.INAPPS)
			if (p.customData.isAircraft)
				Engine.RegisterPrefab ("Aircraft/" + p.bundle, Aircraft (p.bundle, sparkle, explosion, flame));
	}

	/// <summary>
	/// Makes and registers the prefab under "Effects/" plus the name, then returns it so Register
	/// can wire its component's fields.
	/// </summary>
	static GameObject Effect<T> (string name) where T : Component
	{
		GameObject go = Engine.NewPrefab (name);
		go.AddComponent<T> ();
		Engine.RegisterPrefab ("Effects/" + name, go);
		return go;
	}

	/// <summary>
	/// Build.Add reuses a component already at the path or adds one; position and rotation are
	/// local to that object's parent.
	/// </summary>
	static T At<T> (GameObject root, string path, Vector3 position, Vector3 euler = default) where T : Component
	{
		T c = Build.Add<T> (root, path);
		c.transform.localPosition = position;
		c.transform.localEulerAngles = euler;
		return c;
	}

	// A box part of the body: its mesh (the collider TGDestroyAircraft and the scrape test read) and collider.
	static Transform Part (GameObject root, string path, Vector3 centre, Vector3 size, Material material)
	{
		// Scaling the transform stretches the unit cube mesh, and the default one-unit BoxCollider
		// stretches with it to the same box.
		Transform t = At<Transform> (root, path, centre);
		t.localScale = size;
		t.gameObject.AddComponent<MeshFilter> ().sharedMesh = cube;
		t.gameObject.AddComponent<MeshRenderer> ().sharedMaterial = material;
		t.gameObject.AddComponent<BoxCollider> ();
		return t;
	}

	static SkinnedMeshRenderer Skin (GameObject root, string path, Material material)
	{
		SkinnedMeshRenderer r = Build.Add<SkinnedMeshRenderer> (root, path);
		r.sharedMaterial = material;
		return r;
	}

	static GameObject Aircraft (string bundle, GameObject sparkle, GameObject explosion, GameObject flame)
	{
		// Array.Find returns the first row whose prefix starts the bundle name, so table order
		// matters: "airbus_380" must precede "airbus". With no match it returns the default tuple,
		// whose prefix is null.
		var size = Array.Find (sizes, z => bundle.StartsWith (z.prefix));
		if (size.prefix == null)
			size = ("", Kind.WW2, 9, 11, 1);
		Kind kind = size.kind;
		// r is the wheel radius and fb the body height above the ground; e.g. L = 73 gives r =
		// 1.245 and fb = 7.3, and the default L = 9 gives r = 0.285 and fb = 0.9.
		float L = size.length, span = size.span, r = 0.015f * L + 0.15f, fb = 0.1f * L;
		bool jet = kind == Kind.Jato || kind == Kind.Fighter;
		Material livery = new Material (Shader.Find ("Aircraft")) { name = "Livery_" + bundle };

		GameObject root = Engine.NewPrefab (bundle);
		Rigidbody body = root.AddComponent<Rigidbody> ();
		// Mass grows with the square of the length: 532,900 for L = 73 and 7,225 for L = 8.5.
		body.mass = 100 * L * L;
		TGAircraft aircraft = root.AddComponent<TGAircraft> ();
		aircraft.myBody = body;
		// Jato is the only kind left over, so it gets 900.
		aircraft.maxIAS = kind == Kind.Cessna ? 300 : kind == Kind.WW2 ? 550 : kind == Kind.Fighter ? 1100 : 900;
		aircraft.airplaneController = root.AddComponent<AirplaneController> ();

		TGAircraftInfo info = aircraft.aircraftInfo = root.AddComponent<TGAircraftInfo> ();
		info.aircraftType = kind;
		// The method group uses string.StartsWith(string) as the predicate, testing each fixedGear
		// prefix against the bundle name.
		info.haveGear = !Array.Exists (fixedGear, bundle.StartsWith);
		info.haveSpoiler = jet;
		info.aircraftSize = L;
		info.aircraftSizeWings = span;
		// Only Jato bundles not ending in "f" get the three airline liveries; every other aircraft
		// gets an empty array.
		info.liveryAirlines = kind == Kind.Jato && !bundle.EndsWith ("f") ? new[] { "Airline1", "Airline2", "Airline3" } : new string[0];

		aircraft.gearManager = root.AddComponent<GearManager> ();
		aircraft.flapManager = root.AddComponent<FlapManager> ();
		aircraft.flapManager.flaps = kind == Kind.Jato ? new float[] { 0, 5, 15, 30 } : kind == Kind.WW2 ? new float[] { 0, 20, 40 } : new float[] { 0, 10, 20, 30 };
		aircraft.reverseManager = root.AddComponent<ReverseManager> ();
		aircraft.wheelsManager = root.AddComponent<WheelsManager> ();
		aircraft.autoPilot = root.AddComponent<TGAutoPilot> ();
		root.AddComponent<JoystickManche> ();
		root.AddComponent<TGInputsManager> ();

		// The dummy starts at body height; TGCenterOfMass is given a point 3% of L forward for
		// slow speed and 2% of L back for fast speed.
		aircraft.centerOfMass = At<Transform> (root, "CenterOfMass", new Vector3 (0, fb, 0));
		TGCenterOfMass centre = root.AddComponent<TGCenterOfMass> ();
		centre.centerDummie = aircraft.centerOfMass;
		centre.slowSpeedCenter = new Vector3 (0, fb, 0.03f * L);
		centre.fastSpeedCenter = new Vector3 (0, fb, -0.02f * L);

		// Model: painted body, window opacity meshes, engines, lights, cockpit.
		GameObject model = Build.Path (root, "Model");
		TGAircraftCreator creator = aircraft.aircraftCreator = root.AddComponent<TGAircraftCreator> ();
		creator.model = model.transform;
		creator.airplane = Skin (model, "Body", livery).gameObject;
		creator.opacity = Skin (model, "Opacity", livery).gameObject;
		creator.opacity.AddComponent<TGOpacityMesh> ();
		// With airline liveries the cargo opacity mesh is hidden; otherwise the plain opacity mesh
		// is.
		creator.opacityCargo = Skin (model, "OpacityCargo", livery).gameObject;
		creator.opacityCargo.AddComponent<TGOpacityMesh> ().isOpacityCargoMesh = true;
		(info.liveryAirlines.Length > 0 ? creator.opacityCargo : creator.opacity).SetActive (false);
		root.AddComponent<TGWindowFlick> ().windowLights = new[] { Build.Add<MeshRenderer> (model, "WindowLights").gameObject };

		int n = size.engines;
		TGTurbineManager[] engines = new TGTurbineManager[n];
		creator.lstTurbinesVetor = new GameObject[n];
		// The mirror list holds the body and the plain opacity mesh, then each engine;
		// OpacityCargo is not in it.
		Transform[] mirrors = new Transform[2 + n];
		mirrors [0] = creator.airplane.transform;
		mirrors [1] = creator.opacity.transform;
		for (int i = 0; i < n; i++) {
			// A single engine sits on the nose, 0.5L forward. Otherwise engines are spaced evenly
			// across the span at span*(i+1)/(n+1) - span/2; e.g. span 80 with four engines gives x
			// = -24, -8, 8, 24.
			Vector3 at = n == 1 ? new Vector3 (0, fb + 0.05f * L, 0.5f * L) : new Vector3 (span * (i + 1f) / (n + 1) - span / 2, fb, 0.05f * L);
			engines [i] = At<TGTurbineManager> (model, "ENGINES/Engine" + i, at);
			Build.Add<MeshRenderer> (engines [i].gameObject, null);
			creator.lstTurbinesVetor [i] = engines [i].gameObject;
			mirrors [2 + i] = engines [i].transform;
		}
		model.AddComponent<TGMirror> ().lstMirrors = mirrors;

		// lightAt has six entries indexed by each Lights value's integer, so the enum's values
		// must run from 0 to 5.
		Array groups = Enum.GetValues (typeof(TGAircraftFacade.Lights));
		creator.lstLightsVetor = new GameObject[groups.Length];
		Vector3[] lightAt = { new Vector3 (0, fb, 0.45f * L), new Vector3 (0, fb + 0.08f * L, 0.3f * L), new Vector3 (-span / 2, fb, 0),
			new Vector3 (0, fb - 0.01f * L, 0), new Vector3 (0, fb + 0.3f * L, -0.48f * L), new Vector3 (0, fb + 0.08f * L, 0.25f * L) };
		foreach (TGAircraftFacade.Lights g in groups) {
			TGLight light = At<TGLight> (model, "LIGHTS/" + g, lightAt [(int) g]);
			light.lightGroup = g;
			creator.lstLightsVetor [(int) g] = light.gameObject;
			LightManager flare = Build.Add<LightManager> (light.gameObject, "Flare");
			flare.aircraftSize = L;
			// Strobes blink every 1 s and the transponder light every 1.5 s; 0 is passed for every
			// other group.
			flare.blinkTime = g == TGAircraftFacade.Lights.Strobe ? 1f : g == TGAircraftFacade.Lights.Transponder ? 1.5f : 0;
			Build.Add<MeshRenderer> (flare.gameObject, "Quad");
			// Only the landing light gets a spot, with a range of ten aircraft lengths, and a
			// volume beam.
			if (g == TGAircraftFacade.Lights.Landing) {
				flare.isFarol = true;
				Build.Add<Light> (flare.gameObject, "Spot").range = 10 * L;
				Build.Add<MeshRenderer> (Build.Add<TGVolumeLight> (light.gameObject, "Beam").gameObject, null);
			}
		}
		Build.Add<TGCockpitLight> (model, "Cockpit").cockpitLight = Build.Add<Light> (model, "Cockpit/Light");
		At<TGHidePilot> (model, "Cockpit/Pilot", new Vector3 (0, fb + 0.06f * L, 0.42f * L));
		// Only propeller kinds (Cessna and WW2) get a cockpit propeller.
		if (!jet)
			At<TGHeliceCockpit> (model, "Cockpit/Propeller", new Vector3 (0, fb + 0.05f * L, 0.5f * L));

		GameObject sounds = Build.Path (root, "SOUNDS");
		// Every source loops except Explosion. Each source's object is passed to HudPrefabs.Set
		// with "sound" plus its name, e.g. soundStage1.
		foreach (string s in new[] { "Stage1", "Stage2", "WindSounds", "Explosion" }) {
			AudioSource a = Build.Add<AudioSource> (sounds, s);
			a.loop = s != "Explosion";
			a.clip = new AudioClip { name = bundle + "_" + s };
			HudPrefabs.Set (creator, "sound" + s, a.gameObject);
		}
		ParticleSystem exhaust = Build.Add<ParticleSystem> (root, "PARTICLES");
		exhaust.gameObject.AddComponent<TGParticleTurbine> ().emiter = exhaust;
		creator.particleShuriken = exhaust.gameObject;

		// Cameras: the views in order, the game camera (with its two layer cameras) and the engine sounds.
		GameObject cameras = Build.Path (root, "CAMERAS");
		CameraManager manager = aircraft.cameraManager = cameras.AddComponent<CameraManager> ();
		// Views are read by the index of each Cameras name, so the enum must have no more names
		// than views has rows (nine).
		string[] viewNames = Enum.GetNames (typeof(TGAircraftFacade.Cameras));
		manager.order = new Transform[viewNames.Length];
		for (int i = 0; i < viewNames.Length; i++)
			manager.order [i] = At<Transform> (cameras, viewNames [i], views [i].at * L + new Vector3 (0, 1.5f, 0), views [i].euler);
		manager.order [(int) TGAircraftFacade.Cameras.orbit].gameObject.AddComponent<TGMouseOrbit> ().target = root.transform;
		// The game camera is parented under the first view's object.
		GameObject gameCamera = Build.Path (manager.order [0].gameObject, "GameCamera");
		Camera camera = gameCamera.AddComponent<Camera> ();
		gameCamera.AddComponent<AudioListener> ();
		gameCamera.AddComponent<TGGameCamera> ().gameCamera = camera;
		// The far camera draws out to 50 km and the near camera only to 50 m.
		Build.Add<Camera> (gameCamera, "FarCamera").farClipPlane = 50000;
		Build.Add<Camera> (gameCamera, "NearCamera").farClipPlane = 50;
		TGEnginesManager sound = aircraft.engineManager = cameras.AddComponent<TGEnginesManager> ();
		sound.engines = engines;
		sound.cameras = cameras;
		// Thrust is weight times a kind factor; e.g. a fighter with L = 19 gets 36,100 × 9.81 ×
		// 0.9 ≈ 318,727.
		sound.forcePower = body.mass * 9.81f * (kind == Kind.Fighter ? 0.9f : kind == Kind.WW2 ? 0.4f : 0.3f);

		// Gear: a leg per wheel, a solid wheel to stand on and a trigger a little lower that feels the ground.
		GameObject wheels = Build.Path (root, "WHEELS");
		TGMainWheels main = aircraft.mainWheels = wheels.AddComponent<TGMainWheels> ();
		// Nose leg 0.35L forward, main legs at ±12% of the span and 0.1L back; each is r high, so
		// the wheel bottoms rest at y = 0.
		Vector3[] legs = { new Vector3 (0, r, 0.35f * L), new Vector3 (-0.12f * span, r, -0.1f * L), new Vector3 (0.12f * span, r, -0.1f * L) };
		main.gearSusp = new TGGearSusp[legs.Length];
		for (int i = 0; i < legs.Length; i++) {
			TGGearSusp leg = main.gearSusp [i] = At<TGGearSusp> (wheels, new[] { "Front", "Left", "Right" } [i], legs [i]);
			leg.aircraft = aircraft;
			leg.isFrontWheel = i == 0;
			TGNovaWheel wheel = Build.Add<TGNovaWheel> (leg.gameObject, "Wheel");
			wheel.radius = r;
			leg.wheels = new[] { wheel };
			wheel.gameObject.AddComponent<TGRotateWheelInc> ().gearSusp = leg;
			wheel.gameObject.AddComponent<SphereCollider> ().radius = r;
			// The check sits r below the wheel centre, at its contact point, with a trigger cube
			// of side r that overlaps the ground slightly below.
			TGGroundCheck check = At<TGGroundCheck> (wheel.gameObject, "GroundCheck", new Vector3 (0, -r, 0));
			check.wheel = wheel;
			BoxCollider feel = check.gameObject.AddComponent<BoxCollider> ();
			feel.size = new Vector3 (r, r, r);
			feel.isTrigger = true;
		}

		// Body parts: a fuselage and wings above the wheels; scraping them on the ground sparks.
		TGDestroyAircraft destroy = aircraft.destroyAircraft = root.AddComponent<TGDestroyAircraft> ();
		// These effect prefabs are the shared ones made in Register.
		destroy.explosionPrefab = explosion;
		destroy.flamePrefab = flame;
		destroy.sparclePrefab = sparkle;
		destroy.aircraftMaterial = livery;
		GameObject parts = Build.Path (root, "COLLIDERS");
		// The fuselage is a 0.1L-square box one length long. The wings are span wide, 0.02L thick
		// and 0.18L in chord.
		destroy.colliders = new[] {
			Part (parts, "Fuselage", new Vector3 (0, fb + 0.05f * L, 0), new Vector3 (0.1f * L, 0.1f * L, L), livery),
			Part (parts, "Wings", new Vector3 (0, fb + 0.02f * L, 0), new Vector3 (span, 0.02f * L, 0.18f * L), livery) };
		foreach (Transform part in destroy.colliders) {
			TGSolid solid = part.gameObject.AddComponent<TGSolid> ();
			// Each part is given half the body's mass. Area is the box's x by z, e.g. 80 × 13.14 ≈
			// 1,051 for the wings of L = 73, span 80.
			solid.mass = body.mass / 2;
			solid.area = part.localScale.x * part.localScale.z;
			solid.surface = part.name == "Wings" ? TGSolid.Surface.Wing : TGSolid.Surface.NonLift;
		}
		return root;
	}
}
