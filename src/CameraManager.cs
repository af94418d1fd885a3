using UnityEngine;

/// <summary>
/// Holds the aircraft's camera views, in the order of TGAircraftFacade.Cameras, and puts the game
/// camera at the chosen one.
/// </summary>
public class CameraManager : MonoBehaviour {

	public Transform[] order;

	[HideInInspector] public int cameraIndex;

	private TGGameCamera gameCamera;

	void Start () {

		setMainCameraToCameraIndex (cameraIndex);
	}

	public void setMainCameraToCameraIndex (int index) {

		if (order == null || index < 0 || index >= order.Length || order [index] == null) {
			return;
		}

		if (gameCamera == null) {
			gameCamera = GetComponentInChildren<TGGameCamera> ();
		}

		if (gameCamera == null) {
			return;
		}

		cameraIndex = index;

		Transform cam = gameCamera.transform;
		cam.SetParent (order [index], false);
		cam.localPosition = Vector3.zero;
		cam.localRotation = Quaternion.identity;

		// The wing view looks out of a cabin window, as a passenger sees the flight.
		TGGameCamera.isCameraCockpit = index == (int) TGAircraftFacade.Cameras.cockpit;
		TGGameCamera.isCameraPassanger = index == (int) TGAircraftFacade.Cameras.wing;
		TGAircraftFacade.isCockpitCamera = TGGameCamera.isCameraCockpit;
	}
}
