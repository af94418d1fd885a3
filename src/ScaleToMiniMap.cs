/*
 * Mirrors the aircraft on a minimap, also in edit mode. Each frame the target position is divided
 * component-wise by scale and shifted by offset. The marker is then dropped onto the DUBAI_MAPA
 * surface below it, keeping a small height above that surface, and its heading follows the
 * target's yaw. ShowMiniMap and CloseMiniMap toggle the minimap camera, its listener and the
 * marker, and set or clear the target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleToMiniMap : MonoBehaviour {
	public Transform airplaneMiniMap;
	public Transform target;
	public Vector3 scale = new Vector3(502.3f,6.56f,450.7f);
	public Vector3 offset = new Vector3(-14.8f, 0, 110.3f);
	public Camera miniMapCamera;
	public AudioListener miniMapCameraListener;
	private int dubaimapalayer;

	void Awake () {
		// GetMask returns a bit mask, the form Physics.Raycast expects for its layer filter.
		dubaimapalayer = LayerMask.GetMask("DUBAI_MAPA");
	}

	// Update is called once per frame
	void Update () {
		UpdatePositionAndRotation();
	}
	
	public void UpdatePositionAndRotation () {

		if (target != null) {
			airplaneMiniMap.position = new Vector3(target.position.x / scale.x, target.position.y / scale.y, target.position.z/scale.z) + offset;

			// Example: a scaled marker height of 40 keeps the marker 0.5 above the hit point.
			float alturaEntreOPlaneAndOMinimapa = airplaneMiniMap.position.y/80f;

			RaycastHit hit = new RaycastHit();
			
			// Triggers are ignored, so only solid map geometry within 10000 units below the marker
			// counts; on a miss the scaled position is kept.
			if (Physics.Raycast(airplaneMiniMap.position, Vector3.down, out hit, 10000f, dubaimapalayer, QueryTriggerInteraction.Ignore)) {
				
				
				Vector3 mapHit = hit.point;
				mapHit.y = mapHit.y + alturaEntreOPlaneAndOMinimapa;
				
				airplaneMiniMap.position = mapHit;
			}
			// Tilts the marker 90 degrees about x and copies only the target's yaw.
			airplaneMiniMap.rotation = Quaternion.Euler(90f, target.rotation.eulerAngles.y, 0);
		}
	}

	public void ShowMiniMap()
	{
		miniMapCamera.enabled = true;
		miniMapCameraListener.enabled = true;
		airplaneMiniMap.gameObject.SetActive(true);
		target = TGAircraft.aircraftTransform;
	}

	public void CloseMiniMap()
	{
		airplaneMiniMap.gameObject.SetActive(false);
		miniMapCamera.enabled = false;
		miniMapCameraListener.enabled = false;
		target = null;
	}
}
