using UnityEngine;

/// <summary>
/// The camera the player flies with; CameraManager moves it between the aircraft's views.
/// </summary>
public class TGGameCamera : MonoBehaviour {

	public static bool isCameraCockpit;
	public static bool isCameraPassanger;

	public Camera gameCamera;

	void Awake () {

		if (gameCamera == null) {
			gameCamera = GetComponent<Camera> ();
		}
	}
}
