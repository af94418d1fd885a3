using UnityEngine;

/// <summary>
/// Takes the device's current tilt as the level position for the accelerometer controls.
/// </summary>
public static class CalibrationManager {

	public static void Calibrate () {

		Vector3 tilt = Input.acceleration;

		TGInputsManager.horizontalTilt = tilt.x;
		TGInputsManager.verticalTilt = tilt.y;
	}
}
