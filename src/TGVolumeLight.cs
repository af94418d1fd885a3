using UnityEngine;

/// <summary>
/// A light beam drawn as a flat volume: it keeps its direction and turns round it to show its
/// broad side to the camera (the game camera unless one is given).
/// </summary>
public class TGVolumeLight : MonoBehaviour {

	public Transform cameraTransform;

	void LateUpdate () {
		if (cameraTransform == null) {
			TGGameCamera gameCamera = FindObjectOfType<TGGameCamera>();
			if (gameCamera != null) {
				cameraTransform = gameCamera.transform;
			}
			return;
		}

		Vector3 beam = transform.forward;
		Vector3 toCamera = cameraTransform.position - transform.position;
		// The camera's direction square to the beam becomes the volume's up.
		Vector3 side = toCamera - beam * Vector3.Dot(toCamera, beam);

		if (side.sqrMagnitude > 0.0001f) {
			transform.LookAt(transform.position + beam, side);
		}
	}
}
