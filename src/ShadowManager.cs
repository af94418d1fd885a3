using UnityEngine;

/// <summary>
/// Finds the ground height under the aircraft with a downward ray, while the aircraft flies lower
/// than maxAltitudeForRaycast above it.
/// </summary>
public class ShadowManager : MonoBehaviour {

	public static float altitudeShadow;
	public static float maxAltitudeForRaycast = 1500f;

	private int layers;

	void Awake () {

		// The GPS mini map is not ground.
		layers = ~LayerMask.GetMask ("DUBAI_MAPA");
	}

	void Update () {

		Transform aircraft = TGAircraft.aircraftTransform;

		if (aircraft == null) {
			return;
		}

		Vector3 origin = aircraft.position;
		float range = maxAltitudeForRaycast;
		RaycastHit hit;

		// The aircraft's own colliders are passed through.
		for (int i = 0; i < 8 && range > 0; i++) {

			if (!Physics.Raycast (origin, Vector3.down, out hit, range, layers, QueryTriggerInteraction.Ignore)) {
				return;
			}

			if (hit.collider.transform.root != aircraft.root) {
				altitudeShadow = hit.point.y;
				return;
			}

			float down = hit.distance + 0.01f;
			origin += Vector3.down * down;
			range -= down;
		}
	}
}
