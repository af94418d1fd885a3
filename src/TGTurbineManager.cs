using UnityEngine;

/// <summary>
/// A turbine fan or propeller: while on it spins round axis, from idle up to full speed with the
/// throttle; it stops when the aircraft is destroyed.
/// </summary>
public class TGTurbineManager : MonoBehaviour {

	public bool isOn = true;
	public Vector3 axis = Vector3.forward;

	float idle = 0.3f;
	float degreesPerSecond = 1080;

	void Update () {
		TGAircraft aircraft = TGAircraft.aircraft;

		if (aircraft != null && aircraft.destroyAircraft != null && aircraft.destroyAircraft.isAirplaneDead) {
			isOn = false;
		}
		if (!isOn) return;

		// The hangar's copy has no running aircraft and idles.
		float throttle = (aircraft != null && aircraft.enabled) ? Mathf.Abs(aircraft.ThrottleInput) : 0;

		transform.Rotate(axis * ((idle + throttle) * degreesPerSecond * Time.deltaTime));
	}
}
