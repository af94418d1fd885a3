using UnityEngine;

/// <summary>
/// One aircraft light of a group (TGAircraftFacade.Lights): its children are the lamp, switched on
/// and off together, and it keeps facing the camera (the game camera unless one is given).
/// </summary>
public class TGLight : MonoBehaviour {

	public TGAircraftFacade.Lights lightGroup;
	public Transform cameraTransform;

	public void turnLightOnOff(bool isOn) {
		foreach (Transform child in transform) {
			child.gameObject.SetActive(isOn);
		}
	}

	void LateUpdate () {
		if (cameraTransform == null) {
			TGGameCamera gameCamera = FindObjectOfType<TGGameCamera>();
			if (gameCamera != null) {
				cameraTransform = gameCamera.transform;
			}
			return;
		}

		transform.LookAt(cameraTransform);
	}
}
