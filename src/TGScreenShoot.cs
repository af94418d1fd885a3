/*
 * Sets up a fixed scene for screenshots. It writes preset runway choices to PlayerPrefs and uses
 * the aircraft and HUD already in the scene. It builds airport markers much like the mission
 * manager, but without bots or mission completion. It also stops sky updates and time of day. Each
 * frame it pushes fieldOfView to three cameras and sumDistance to the aircraft's orbit scripts,
 * then positions the markers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TGScreenShoot : MonoBehaviour {

	public Transform airports;

	private Transform fromAirport;
	private Transform toAirport;
	private Camera gameCamera;
	private Transform[] lstAirports;
	private RectTransform[] lstAirportsOnHud;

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

	private int indiceMissionObjective;
	private HUDAirport hudAirportMission;

	//camera
	public float fieldOfView = 30.0f;
	public float sumDistance;
	private Camera[] cameras;
	private TGMouseOrbit[] mouseOrbits;

	private void Start () {
		// These values are written first and then read back, so the runway pair is always the
		// same.
		PlayerPrefs.SetString("AIRCRAFT_TO_LOAD", "a380_800");
		PlayerPrefs.SetString("HUD_TO_LOAD", "HUD-PRO");	
		PlayerPrefs.SetString("RUNWAY_FROM", "Runway_OMDB_30L_Threshold");
		PlayerPrefs.SetString("RUNWAY_TO", "Runway_OMRK_16_Threshold");

		string missionFromAirport = PlayerPrefs.GetString("RUNWAY_FROM");
		string missionToAirport = PlayerPrefs.GetString("RUNWAY_TO");

		// The second '_' token is the airport code, here "OMRK".
		string icao = missionToAirport.Split('_')[1];

		// Reuses the aircraft and HUD already in the scene rather than loading them.
		GameObject aircraft = FindObjectOfType<TGAircraft>().gameObject;
		GameObject hud = FindObjectOfType<HUDControls>().gameObject;	

		GameObject fromAirportObj = GameObject.Find(missionFromAirport);
		GameObject toAirportObj  = GameObject.Find(missionToAirport);

		fromAirport = fromAirportObj.transform;
		toAirport = toAirportObj.transform;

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
			for (int j = 0; j < airportNames.Length; j++)
			{
				// The first airportNames entry containing the child's name wins; otherwise
				// "Unknown".
				if (airportNames[j].IndexOf(lstAirports[n].name) >= 0)
				{
					name = airportNames[j];
					break;
				}
			}

			//check if airport is the mission objective airport;
			if (lstAirports[n].name.IndexOf(icao) >= 0)
			{				
				// Unlike the mission manager, the list keeps the airport child, so the destination
				// marker tracks the airport object.
				hudAirport.setIsDestination();
				lstAirportsOnHud[n].localScale = scaleAirportHud * 1.5f;
				indiceMissionObjective = n;
				hudAirportMission = hudAirport;

			}

			hudAirport.setName(name, airports.GetChild(n));


		}


		CanvasScaler canvasScaler = hud.GetComponent<CanvasScaler>();
		// Used in Update to turn screen pixels into anchored positions on the canvas.
		canvasScalerResolution = canvasScaler.referenceResolution;
		gameCamera = FindObjectOfType<TGGameCamera>().GetComponent<Camera>();

		// Together with the next steps, this freezes sky and time of day and sets the shadow
		// raycast ceiling.
		HUDWeatherChange.isToUpdateSky = false;

		TOD_Time tod = FindObjectOfType<TOD_Time>();
		tod.ProgressTime = false;

		ShadowManager.maxAltitudeForRaycast = 5000;

		cameras = new Camera[3];
		cameras[0] = gameCamera;
		cameras[1] = gameCamera.transform.GetChild(0).GetComponent<Camera>();
		// Needs at least two children under the game camera.
		cameras[2] = gameCamera.transform.GetChild(1).GetComponent<Camera>();

		//set focus
		mouseOrbits = aircraft.GetComponentsInChildren<TGMouseOrbit>();		

		//updates
		InvokeRepeating("updateAltimeterCorrection", 0.01f, 1.0f);		
		// Runs every second from 0.01 s, together with the altimeter update above.
		InvokeRepeating("updateAirportsVisibilityOnHud", 0.01f, 1.0f);
	}

	/// <summary>
	/// Once a second, hides markers within about 7071 units (squared distance 5e7) and shows all
	/// farther ones, with no GPS toggle.
	/// </summary>
	private void updateAirportsVisibilityOnHud()
	{
		for (int i = 0; i < lstAirports.Length; i++)
		{			
			float distance = (lstAirports[i].position - TGAircraft.aircraftTransform.position).sqrMagnitude;
			if (distance < (1000f * 1000f) * 50f)
			{
				lstAirportsOnHud[i].gameObject.SetActive(false);
			}
			else
			{
				lstAirportsOnHud[i].gameObject.SetActive(true);
			}

		}
	}

	private void Update () 
	{

		for (int i = 0; i < cameras.Length; i++)
		{
			// Applied every frame, so inspector edits show up at once.
			cameras[i].fieldOfView = fieldOfView;
		}

		for (int i = 0; i < mouseOrbits.Length; i++)
		{
			mouseOrbits[i].sumFirstDistance = sumDistance;
		}


		if (lstAirports != null)
		{
			//set airports Visibility
			for (int i = 0; i < lstAirports.Length; i++)
			{
				RectTransform airportRectTransform = lstAirportsOnHud[i];

				Vector3 posScreen = gameCamera.WorldToScreenPoint(lstAirports[i].position);

				// The destination is drawn even behind the camera. Other airports need z > 0.
				bool state = posScreen.z > 0 || i == indiceMissionObjective;

				if (state)
				{				
					airportRectTransform.localScale = indiceMissionObjective == i? scaleAirportHud * 1.5f: scaleAirportHud;
					posScreen.x = posScreen.x/Screen.width;
					posScreen.y = posScreen.y/Screen.height;

					//check if its the objective airport
					if (i == indiceMissionObjective)						
					{							
						posScreen.x = posScreen.x <= 0.05f? 0.05f: posScreen.x >= 0.95f? 0.95f: posScreen.x;						
						posScreen.y = posScreen.y <= -0.1f? -0.1f: posScreen.y >= 0.95f? 0.95f: posScreen.y;						
						// After clamping, a position behind the camera or on a side edge is sent
						// to an edge with an arrow.
						if (posScreen.z < 0 || posScreen.x == 0.05f || posScreen.x == 0.95f)
						{								
							posScreen.x = posScreen.z < 0? posScreen.x == 0.05f? 0.95f: 0.05f : posScreen.x;
							// Behind-camera or edge y is fixed at 0.7 here.
							posScreen.y = 0.7f;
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
	/// Sends the destination distance and the height of the nearer airport; a tie uses the
	/// destination.
	/// </summary>
	private void updateAltimeterCorrection()
	{
		//updates altimeter correction in real time
		float distanceToTakeoffAirport = Vector3.Distance(fromAirport.position, TGAircraft.aircraftTransform.position);
		float distanceToDestinationAirport = Vector3.Distance(toAirport.position, TGAircraft.aircraftTransform.position);

		TGAircraftFacade.setDistanceToAirport(distanceToDestinationAirport);

		TGAircraft.aircraft.updateAltimeterCorrection(distanceToTakeoffAirport < distanceToDestinationAirport ? fromAirport.position.y: toAirport.position.y);
	}

	/// <summary>
	/// Returns the midpoint of the first triangle's second and third vertices in world space.
	/// </summary>
	public static Vector3 GetQuadMiddle(GameObject quad)
	{
		var mesh = quad.GetComponent<MeshFilter>().sharedMesh;
		Vector3 worldPoint1 = quad.transform.TransformPoint(mesh.vertices[mesh.triangles[1]]);
		Vector3 worldPoint2 = quad.transform.TransformPoint(mesh.vertices[mesh.triangles[2]]);

		return Vector3.MoveTowards(worldPoint1, worldPoint2, Vector3.Distance(worldPoint1, worldPoint2)/2);

	}
}
