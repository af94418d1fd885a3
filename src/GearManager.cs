using UnityEngine;

/// <summary>
/// Raises and lowers the gear legs (TGMainWheels) over a short animation, blocked while it runs.
/// Raised legs are put away, so the aircraft no longer stands on them.
/// </summary>
public class GearManager : MonoBehaviour {

	public const int GEAR_DOWN = 0;
	public const int GEAR_UP = 1;

	public int GEAR_STATE = GEAR_DOWN;
	public bool animating;

	float animationTime = 2;
	float elapsed;

	Transform[] legs;
	Vector3[] downPositions;
	float[] travel;

	public bool isBlocked() {
		return animating;
	}

	/// <summary>
	/// Starts moving the gear to its other state; nothing happens while it moves, on a fixed gear,
	/// or when raising it with the aircraft on its wheels.
	/// </summary>
	public void tryingToSetGear() {
		TGAircraft aircraft = TGAircraft.aircraft;

		if (animating || !aircraft.aircraftInfo.haveGear || aircraft.mainWheels == null) return;
		if (GEAR_STATE == GEAR_DOWN && aircraft.wheelsManager.isGrounded()) return;

		TGGearSusp[] gearSusp = aircraft.mainWheels.gearSusp;

		if (GEAR_STATE == GEAR_DOWN) {
			legs = new Transform[gearSusp.Length];
			downPositions = new Vector3[gearSusp.Length];
			travel = new float[gearSusp.Length];

			for (int i = 0; i < gearSusp.Length; i++) {
				legs[i] = gearSusp[i].transform;
				downPositions[i] = legs[i].localPosition;
				// A leg folds up by twice its wheel's radius.
				float radius = gearSusp[i].wheels.Length > 0 ? gearSusp[i].wheels[0].radius : 0;
				travel[i] = radius > 0 ? radius * 2 : 1;
			}
			GEAR_STATE = GEAR_UP;
		} else {
			for (int i = 0; i < legs.Length; i++) {
				legs[i].gameObject.SetActive(true);
			}
			GEAR_STATE = GEAR_DOWN;
		}

		elapsed = 0;
		animating = true;
	}

	void Update () {
		if (!animating) return;

		elapsed += Time.deltaTime;
		float done = Mathf.Clamp(elapsed / animationTime, 0, 1);
		float up = GEAR_STATE == GEAR_UP ? done : 1 - done;

		for (int i = 0; i < legs.Length; i++) {
			legs[i].localPosition = downPositions[i] + Vector3.up * (travel[i] * up);
		}

		if (done >= 1) {
			animating = false;

			if (GEAR_STATE == GEAR_UP) {
				for (int i = 0; i < legs.Length; i++) {
					legs[i].gameObject.SetActive(false);
				}
			} else {
				TGAircraft.aircraft.mainWheels.returnToPositions();
			}
		}
	}
}
