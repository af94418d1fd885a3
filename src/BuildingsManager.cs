/*
 * On quality level 2 or higher, this copies the airport world positions and the cut distance into
 * static fields, then polls every 0.2 s for a TGAircraft. Once one is found, polling stops and the
 * aircraft transform is published statically. It also creates a kinematic sphere collider of
 * radiusColisor on this object's layer, which follows the aircraft once per second.
 */
using UnityEngine;

public class BuildingsManager : MonoBehaviour {

	public float radiusColisor = 5000f;

	void Start () {

		int qLevel = QualitySettings.GetQualityLevel();

		if (qLevel >= 2) {
			airportsPositions = new Vector3[airportsPositionsPublic.Length];

			for(int i = 0 ; i < airportsPositionsPublic.Length ; i++) {
				airportsPositions[i] = airportsPositionsPublic[i].transform.position;
			}

			cutDistanceFromAirport = cutDistanceFromAirportPublic;

			InvokeRepeating ("findAircraft", 0.2f, 0.2f);
		}
	}

	void findAircraft () {
		if (aircraft == null) {
			aircraft = FindObjectOfType<TGAircraft>();

			if (aircraft != null) {
				aircraftTransform = aircraft.transform;
				// CancelInvoke with no argument cancels every pending invoke on this behaviour,
				// which ends the findAircraft polling. It must run before updateColisorPosition is
				// scheduled, or that would be cancelled too.
				CancelInvoke ();

				buildingColisor = new GameObject("Building Colisor");
				SphereCollider sphere = buildingColisor.AddComponent<SphereCollider>();
				sphere.radius = radiusColisor;
				buildingColisor.layer = gameObject.layer;

				InvokeRepeating ("updateColisorPosition", 1f, 1f);

				Rigidbody rigid = buildingColisor.AddComponent<Rigidbody>();
				rigid.useGravity = false;
				rigid.isKinematic = true;
			}
		}
	}

	void updateColisorPosition() {
		buildingColisor.transform.position = aircraft.gameObject.transform.position;
	}

	public static float cutDistanceFromAirport = 500f;

	TGAircraft aircraft;
	public static Transform aircraftTransform;
	GameObject buildingColisor;
	public static Vector3 [] airportsPositions;
	public GameObject [] airportsPositionsPublic;
	public float cutDistanceFromAirportPublic = 500f;
}
