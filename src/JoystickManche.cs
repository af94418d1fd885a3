using UnityEngine;

/// <summary>
/// Feeds the aileron and elevator each frame through the facade: from the "aileron"/"elevator"
/// axes when they move, else from the device tilt against its calibration (accelerometer mode),
/// else from the HUD's on-screen joystick, pulled down to climb. The autopilot flies alone.
/// </summary>
public class JoystickManche : MonoBehaviour {

	bool usingAcelerometer;
	HUDJoystick joystick;
	TGAircraft aircraft;

	void Awake () {
		aircraft = GetComponent<TGAircraft>();
	}

	/// <summary>
	/// true: steer by tilting the device, and the on-screen joystick is hidden.
	/// </summary>
	public void setJoystickOnScreen(bool acelerometer) {
		usingAcelerometer = acelerometer;

		if (joystick == null) {
			joystick = FindObjectOfType<HUDJoystick>();
		}
		if (joystick != null) {
			joystick.gameObject.SetActive(!acelerometer);
		}
	}

	void Update () {
		// The hangar's copy is not flown.
		if (aircraft == null || !aircraft.enabled) return;
		if (aircraft.autoPilot != null && aircraft.autoPilot.autoPilotOn) return;

		float aileron = Input.GetAxis(TGInputsManager.inputAileron);
		float elevator = Input.GetAxis(TGInputsManager.inputElevator);

		if (aileron == 0 && elevator == 0) {
			if (usingAcelerometer) {
				Vector3 tilt = Input.acceleration;
				float gain = 2 * (1 + TGInputsManager.sensivityJoystick);

				aileron = Mathf.Clamp((tilt.x - TGInputsManager.horizontalTilt) * gain, -1, 1);
				elevator = Mathf.Clamp((tilt.y - TGInputsManager.verticalTilt) * gain, -1, 1);
			} else {
				if (joystick == null) {
					joystick = FindObjectOfType<HUDJoystick>();
				}
				if (joystick != null) {
					aileron = joystick.inputX;
					elevator = -joystick.inputY;
				}
			}
		}

		TGAircraftFacade.setAileronInput(aileron);
		TGAircraftFacade.setElevatorInput(elevator);

		// The HUD's rudder slider sets the rudder itself; the axis only when it moves.
		float rudder = Input.GetAxis(TGInputsManager.inputRudder);
		if (rudder != 0) {
			TGAircraftFacade.setRudderInput(rudder);
		}
	}
}
