using UnityEngine;

/// <summary>
/// What an aircraft is: its kind, its size (length and wingspan, in metres), whether it retracts
/// its gear and has spoilers, and the airline liveries it comes in (none for a cargo aircraft).
/// </summary>
public class TGAircraftInfo : MonoBehaviour {

	public bool haveGear = true;
	public bool haveSpoiler = true;

	public TGAircraftBuilder.AircraftPadrao aircraftType = TGAircraftBuilder.AircraftPadrao.Cessna;

	public float aircraftSize = 10;
	public float aircraftSizeWings = 11;

	public string[] liveryAirlines = new string[0];
}
