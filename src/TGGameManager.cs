/*
 * Builds a flight mission from PlayerPrefs and then keeps its HUD up to date. Start finds the
 * departure and destination runway thresholds and spawns the HUD, the player aircraft and one
 * marker per child of airports. It also spawns AI bots with their own markers, adds runway lights,
 * and schedules timed checks. Every frame, Update projects bots and airports into canvas
 * coordinates. Once a second, the altimeter check stores the distance to the destination, and the
 * mission check every 3 s reads that value to decide completion. Fields filled in Start are used
 * by every later method, so those methods rely on Start having run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TGGameManager : MonoBehaviour 
{
	public Transform airports;
	public Camera earthCamera;

	[HideInInspector] public Transform fromAirport;
	[HideInInspector] public Transform toAirport;

	private Camera gameCamera;
	/// <summary>
	/// lstAirports and lstAirportsOnHud are parallel arrays. Index n is child n of airports and its
	/// marker, except that the destination slot holds toAirport.
	/// </summary>
	private Transform[] lstAirports;
	private RectTransform[] lstAirportsOnHud;

	/// <summary>
	/// Parallel to airplaneFlying.lstAirplanes, with one marker per bot at the same index.
	/// </summary>
	private RectTransform[] lstAirplaneOnHud;

	private string[] airportNames = new string[] {"OIBA-Abumusa\nIsland Airport",
												  "OIBS-Sirri\nIsland Airport",
												  "OM01-Al Saqr\nField Airport",
												  "OM11-Abu Dhabi\nNortheast Airport",
												  "OMAA-Abu Dhabi\nIntl. Airport",
												  "OMAD-Al Bateen\nExecutive Airport",
												  "OMDB-Dubai\nIntl. Airport",
												  "OMDM-Al\nMinhad Airbase",
												  "OMFJ-Fujairah\nIntl. Airport",
												  "OMRK-Ras\nAl Khaimah\nIntl. Airport",
												  "OMSJ-Sharjah\nIntl. Airport",
												  "OOKB-Khasab\nAirport",
												  "OMDW-Al Maktoum\nIntl. Airport"
												 };

	private Vector2 canvasScalerResolution;

	private Vector3 scaleAirportHud = new Vector3(0.4f, 0.4f, 0.4f);
	private Vector3 scaleAirplaneHud = new Vector3(0.4f, 0.4f, 0.4f);

	private TGAirplaneFlying airplaneFlying;	

	/// <summary>
	/// Stays 0 when no airport name contains the destination code.
	/// </summary>
	private int indiceMissionObjective;
	private HUDAirport hudAirportMission;
	/// <summary>
	/// When true, updateAirportsVisibilityOnHud hides every far marker except the destination.
	/// </summary>
	public bool gpsState;

	public Transform[] thresholds;
	/// <summary>
	/// Each entry i is paired with thresholds[2i] and thresholds[2i+1], so thresholds needs twice
	/// as many entries.
	/// </summary>
	public Transform[] runwaysParents;

	public GameObject lightsPrefab;

	private void Start () 
	{
		// This is written right before the read below, so hudName always resolves to
		// "Hud/HUD-PRO".
		PlayerPrefs.SetString("HUD_TO_LOAD", "HUD-PRO");
		string airplaneName = "Aircraft/" + PlayerPrefs.GetString("MENU_MISSION_SELECTED_AIRPLANE", "cezna_172");
		string hudName = "Hud/" + PlayerPrefs.GetString("HUD_TO_LOAD");
		string missionFromAirport = PlayerPrefs.GetString("MENU_MISSION_SELECTED_FROM", "Runway_OMDB_30L_Threshold");
		string missionToAirport = PlayerPrefs.GetString("MENU_MISSION_SELECTED_TO", "Runway_OMRK_16_Threshold");

		// The second '_' token is the airport code: "Runway_OMRK_16_Threshold" gives "OMRK".
		string icao = missionToAirport.Split('_')[1];

		GameObject fromAirportObj = GameObject.Find(missionFromAirport);
		GameObject toAirportObj  = GameObject.Find(missionToAirport);

		fromAirport = fromAirportObj.transform;
		toAirport = toAirportObj.transform;

		GameObject hud = Instantiate((GameObject) Resources.Load(hudName));
		// The aircraft is spawned under the departure threshold, then detached and moved to the
		// middle of that threshold's mesh.
		GameObject airplane = TGStaticsAndTools.InstantiateAtZero((GameObject) Resources.Load(airplaneName), fromAirport);
		airplane.transform.parent = null;
		airplane.transform.position = GetQuadMiddle(fromAirportObj);

		lstAirports = new Transform[airports.childCount];
		lstAirportsOnHud = new RectTransform[airports.childCount];
		GameObject airp = (GameObject) Resources.Load("Hud/AiportMarker");
		for (int n = 0; n < airports.childCount; n++)
		{
			lstAirports[n] = airports.GetChild(n);
			GameObject airpMarker = TGStaticsAndTools.InstantiateAtZero(airp, hud.transform);
			lstAirportsOnHud[n] = airpMarker.GetComponent<RectTransform>();
			lstAirportsOnHud[n].localScale = scaleAirportHud;
			HUDAirport hudAirport = lstAirportsOnHud[n].GetComponent<HUDAirport>();
			string name = "Unknown";
			// The first entry containing the child's name wins, so a child named "OMDB" gets
			// "OMDB-Dubai\nIntl. Airport". With no match, the name stays "Unknown".
			for (int j = 0; j < airportNames.Length; j++)
			{
				if (airportNames[j].IndexOf(lstAirports[n].name) >= 0)
				{
					name = airportNames[j];
					break;
				}
			}

			//check if airport is the mission objective airport;
			if (lstAirports[n].name.IndexOf(icao) >= 0)
			{
				// The slot now points at the runway threshold rather than the airport object. Bots
				// and the HUD therefore target the threshold, and if several children match, the
				// last one wins.
				lstAirports[n] = toAirport;
				hudAirport.setIsDestination();
				lstAirportsOnHud[n].localScale = scaleAirportHud * 1.5f;
				indiceMissionObjective = n;
				hudAirportMission = hudAirport;

			}

			hudAirport.setName(name, lstAirports[n]);


		}


		CanvasScaler canvasScaler = hud.GetComponent<CanvasScaler>();
		// Used in Update to turn screen pixels into anchored positions on the scaled canvas.
		canvasScalerResolution = canvasScaler.referenceResolution;
		gameCamera = FindObjectOfType<TGGameCamera>().GetComponent<Camera>();


		GameObject flyingAirplanesPrefab = (GameObject) Resources.Load("AIRPLANES_FLYING");
		GameObject flyingAirplanesObj = TGStaticsAndTools.InstantiateAtZero(flyingAirplanesPrefab, null);
		airplaneFlying = flyingAirplanesObj.GetComponent<TGAirplaneFlying>();
		// Bots get lstAirports after the destination swap above, so they see the threshold in that
		// slot.
		airplaneFlying.setupBots(lstAirports);

		GameObject airplaneBackPrefab = (GameObject) Resources.Load("Hud/AirplaneBot");
		lstAirplaneOnHud = new RectTransform[airplaneFlying.lstAirplanes.Length];

		for (int i = 0; i < airplaneFlying.lstAirplanes.Length; i++)
		{
			GameObject backAir = TGStaticsAndTools.InstantiateAtZero(airplaneBackPrefab, hud.transform);
			lstAirplaneOnHud[i] = backAir.GetComponent<RectTransform>();
			// Zero scale hides the marker until Update finds the bot in front of the camera.
			// Inactive bots are never updated, so they stay hidden.
			lstAirplaneOnHud[i].localScale = Vector3.zero;
            UIBitmapFont airFont = backAir.GetComponent<UIBitmapFont>();
            airplaneFlying.lstAirplanes[i].infoOnHud = airFont;
			// Range(0,100) yields 0..99, so 50 of the 100 values make a bot active.
			airplaneFlying.lstAirplanes[i].isActive = UnityEngine.Random.Range(0, 100) < 50;
		}

		//updates
		InvokeRepeating("updateAltimeterCorrection", 0.01f, 1.0f);
		// This call and the one above run every second from 0.01 s. The mission check starts at 3
		// s and repeats every 3 s.
		InvokeRepeating("updateAirportsVisibilityOnHud", 0.01f, 1.0f);
		InvokeRepeating("checkMissionComplete", 3.0f, 3.0f);

		for (int i = 0; i < runwaysParents.Length; i++)
		{
			// Start leaves this step for last, after all HUD and bot setup.
			AddLights(runwaysParents[i], thresholds[i*2], thresholds[i*2+1]);
		}
	}

	/// <summary>
	/// Spawns one lights object under a runway and stretches it between two points pushed outward
	/// past the thresholds along the runway line.
	/// </summary>
	private void AddLights(Transform parent, Transform point1, Transform point2)
	{
		BoxCollider bc = parent.transform.GetComponent<BoxCollider>();
		float length = bc.size.x;
		GameObject runwayLight = Instantiate(lightsPrefab);
		runwayLight.transform.SetParent(parent, false);

		length = length-15;
		// A negative step in MoveTowards moves away from the target. With a collider 3015 long,
		// length is 3000, and each end is pushed 1500 beyond its threshold, away from the other
		// one.
		Vector3 dir1 = Vector3.MoveTowards(point1.position, point2.position, -length / 2);
		dir1.y += 0.5f;
		Vector3 dir2 = Vector3.MoveTowards(point2.position, point1.position, -length / 2);
		dir2.y += 0.5f;

		// Atan2(dx, dz) is the heading measured from +z. When dir2 lies straight along +x from
		// dir1, Atan2 gives 90, so the yaw is 0.
		float rotation = Mathf.Atan2(dir2.x-dir1.x, dir2.z - dir1.z) * Mathf.Rad2Deg - 90;
		GameObject lightObj = runwayLight.GetComponent<RunwayLights>().init(Quaternion.Euler(0, rotation, 0), dir1, dir2, length);
		// true keeps the world pose given by init while reparenting, and the object is then placed
		// at the far end, dir2.
		lightObj.transform.SetParent(parent, true);
		lightObj.transform.position = dir2;
	}


	/// <summary>
	/// Runs once a second. It toggles whole marker objects by distance, while Update only positions
	/// and scales them.
	/// </summary>
	private void updateAirportsVisibilityOnHud()
	{
		for (int i = 0; i < lstAirports.Length; i++)
		{			
			if (i != indiceMissionObjective)
			{
				float distance = (lstAirports[i].position - TGAircraft.aircraftTransform.position).sqrMagnitude;
				// Squared distance against 1000² × 50 = 5e7, which is about 7071 units. Closer
				// airports are hidden, farther ones are shown unless gpsState is set.
				if (distance < (1000f * 1000f) * 50f)
				{
					lstAirportsOnHud[i].gameObject.SetActive(false);
				}
				else
				{
					lstAirportsOnHud[i].gameObject.SetActive(!gpsState);
				}
			}
		}
	}


	private void Update () 
	{
		// Null until Start has run.
		if (lstAirports != null)
		{

			//set airplanes Visibility
			for (int i = 0; i < airplaneFlying.lstAirplanes.Length; i++)
			{
				if (airplaneFlying.lstAirplanes[i].isActive)
				{
					RectTransform airplaneRectTransform = lstAirplaneOnHud[i];

					Vector3 posScreen = gameCamera.WorldToScreenPoint(airplaneFlying.lstAirplanesTransforms[i].position);

					// z > 0 means the point is in front of the camera.
					bool state = posScreen.z > 0;

					if (state)
					{				
						airplaneRectTransform.localScale = scaleAirplaneHud;
						posScreen.x = posScreen.x/Screen.width;
						posScreen.y = posScreen.y/Screen.height;
						// Normalized 0..1 is shifted to a center origin in reference units. With a
						// 1920×1080 reference, half the screen width maps to 0.5×1920 − 960 = 0.
						posScreen.x = posScreen.x*canvasScalerResolution.x - canvasScalerResolution.x/2;
						posScreen.y  = posScreen.y*canvasScalerResolution.y - canvasScalerResolution.y/2;
						airplaneRectTransform.anchoredPosition = posScreen;
					}
					else
					{
						airplaneRectTransform.localScale = Vector3.zero;
					}
				}	
			}
			//end set airplanes visibility

			//set airports Visibility
			for (int i = 0; i < lstAirports.Length; i++)
			{
				RectTransform airportRectTransform = lstAirportsOnHud[i];

				Vector3 posScreen = gameCamera.WorldToScreenPoint(lstAirports[i].position);

				// The destination marker is drawn even when its projection is behind the camera.
				bool state = posScreen.z > 0 || i == indiceMissionObjective;

				if (state)
				{				
					airportRectTransform.localScale = indiceMissionObjective == i? scaleAirportHud * 1.5f: scaleAirportHud;
					posScreen.x = posScreen.x/Screen.width;
					posScreen.y = posScreen.y/Screen.height;

					//check if its the objective airport
					if (i == indiceMissionObjective)						
					{							
						// Keeps the destination inside x 0.05–0.95 and y −0.1–0.95. The clamp
						// assigns these exact literals, so the == tests below can match.
						posScreen.x = posScreen.x <= 0.05f? 0.05f: posScreen.x >= 0.95f? 0.95f: posScreen.x;						
						posScreen.y = posScreen.y <= -0.1f? -0.1f: posScreen.y >= 0.95f? 0.95f: posScreen.y;						
						if (posScreen.z < 0 || posScreen.x == 0.05f || posScreen.x == 0.95f)
						{								
							// Behind the camera, x at 0.05 jumps to 0.95 and any other x goes to
							// 0.05. For example, a raw 0.3 becomes 0.05, with y fixed at 0.6 and
							// the arrow pointing left.
							posScreen.x = posScreen.z < 0? posScreen.x == 0.05f? 0.95f: 0.05f : posScreen.x;
							posScreen.y = 0.6f;
							hudAirportMission.setPointerArrow(true, posScreen.x < 0.5f);
						}
						else
						{						
							hudAirportMission.setPointerArrow(false, posScreen.x < 0.5f);							
						}
					}
					posScreen.x = posScreen.x*canvasScalerResolution.x - canvasScalerResolution.x/2;
					posScreen.y  = posScreen.y*canvasScalerResolution.y - canvasScalerResolution.y/2;

					airportRectTransform.anchoredPosition = posScreen;
				}
				else
				{
					airportRectTransform.localScale = Vector3.zero;
				}

			}
			//end set airports visibility
		}
	}

	/// <summary>
	/// Runs once a second.
	/// </summary>
	private void updateAltimeterCorrection()
	{
		//updates altimeter correction in real time
		float distanceToTakeoffAirport = Vector3.Distance(fromAirport.position, TGAircraft.aircraftTransform.position);
		float distanceToDestinationAirport = Vector3.Distance(toAirport.position, TGAircraft.aircraftTransform.position);

		// Read by checkMissionComplete, so completion reflects the last one-second sample.
		distanceMissionComplete = distanceToDestinationAirport;

		TGAircraftFacade.setDistanceToAirport(distanceToDestinationAirport);

		// Passes the height of whichever airport is nearer. On a tie, the destination height is
		// used.
		TGAircraft.aircraft.updateAltimeterCorrection(distanceToTakeoffAirport < distanceToDestinationAirport ? fromAirport.position.y: toAirport.position.y);
	}


	/// <summary>
	/// MaxValue blocks completion until the first altimeter update; terminouMissao makes completion
	/// fire only once.
	/// </summary>
	float distanceMissionComplete = float.MaxValue;
	bool terminouMissao = false;

	private void checkMissionComplete()
	{

		// Needs the wheels on the ground within 10000 units of the destination threshold. The end
		// call follows 5 s later.
		if (TGAircraft.aircraft.wheelsManager.isGrounded() && distanceMissionComplete < 10000 && !terminouMissao)
		{
			terminouMissao = true;
			Invoke("EndMissionComplete", 5);
		}
	}

	private void EndMissionComplete()
	{
		TGAircraftFacade.setMissionComplete();
	}

	/// <summary>
	/// Returns the midpoint between the first triangle's second and third vertices in world space.
	/// A MeshFilter without a shared mesh falls back to the object's position raised by 0.5.
	/// </summary>
	public static Vector3 GetQuadMiddle(GameObject quad)
	{
		var mesh = quad.GetComponent<MeshFilter>().sharedMesh;

		if (mesh == null)
		{
			return quad.transform.position + Vector3.up * 0.5f;
		}

		Vector3 worldPoint1 = quad.transform.TransformPoint(mesh.vertices[mesh.triangles[1]]);
		Vector3 worldPoint2 = quad.transform.TransformPoint(mesh.vertices[mesh.triangles[2]]);

		return Vector3.MoveTowards(worldPoint1, worldPoint2, Vector3.Distance(worldPoint1, worldPoint2)/2);

	}
}
