/*
 * Polls buttons and dev keys each frame and sends them to the camera manager, aircraft facade,
 * gear, window flick, pilot visibility and time scale, then maps the throttle axis. Every button
 * and key check shares one 0.25 s cooldown. The first accepted input sets it, so later checks in
 * the same frame fail, and the throttle axis ignores the cooldown.
 */
using UnityEngine;

public class TGInputsManager : MonoBehaviour 
{

	//joystick inputs
	public static float verticalTilt;
	public static float horizontalTilt; 
	public static float sensivityJoystick; 
	/// <summary>
	/// Axis and button names passed to Input.GetAxis and Input.GetButton.
	/// </summary>
	public static string inputAileron = "aileron";
	public static string inputElevator = "elevator";

	//normal inputs
	public static string inputAileronJoystick = "aileron joystick"; 
	public static string inputElevatorJoystick = "elevator joystick"; 
	public static string inputRudderJoystick = "rudder joystick";
	public static string inputThrottleJoystick = "throttle joystick";
	public static string inputRudder = "rudder";

	public static string inputCamera = "Camera";
	public static string inputGear = "Gear";
	public static string inputFlapIncrease = "Increase Flap";
	public static string inputFlapDecrease = "Decrease Flap";
	public static string inputSpoiler = "Spoiler";
	public static string inputThrottleMax = "Throttle Max";
	public static string inputThrottleMin = "Throttle Min";
	public static string inputThrottleReverseMax = "Throttle Reverse Max";
	public static string inputSimulationTimeIncrease = "Simulation Time Increase";
	public static string inputSimulationTimeDecrease = "Simulation Time Decrease";
	public static string inputWindowFlickTest = "Window Flick Test";

	private CameraManager cameraManager;
	private int indiceCamera = 0;

	/// <summary>
	/// Counts down by deltaTime. Inputs are accepted only once it reaches 0 or below.
	/// </summary>
	private float time;
	private float nextTime = 0.25f;

	private void Start()
	{	  
		cameraManager = FindObjectOfType<CameraManager>();
	}

	private void Update()
	{
		time -= Time.deltaTime;

		if (checkButton(inputCamera))
		{
			// Wraps around the camera order: with 3 entries, index 2 goes back to 0.
			indiceCamera = indiceCamera + 1 >= cameraManager.order.Length? 0: indiceCamera + 1;
			cameraManager.setMainCameraToCameraIndex(indiceCamera);
		}
		if (checkButton(inputSpoiler))
		{
			TGAircraftFacade.changeSpoiler();
		}
		if (checkButton(inputGear))
		{
			TGAircraft.aircraft.gearManager.tryingToSetGear();
		}
		if (checkButton(inputFlapIncrease))
		{
			TGAircraftFacade.nextFlap();
		}
		if (checkButton(inputFlapDecrease))
		{
			TGAircraftFacade.previousFlap();
		}
		if (testInputDev("k"))
		{
			TGWindowFlick.forceWindowNow = !TGWindowFlick.forceWindowNow;
		}
		if (testInputDev("h"))
		{
			TGHidePilot.switchPilotVisualization();
		}
		if (checkButton(inputThrottleMax))
		{
			TGAircraftFacade.throttle = 1;
		}
		if (checkButton(inputThrottleMin))
		{
			TGAircraftFacade.throttle = 0;
		}
		if (checkButton(inputThrottleReverseMax))
		{
			TGAircraftFacade.throttle = TGAircraftFacade.MAX_POWER_REVERSE;
		}
		if (checkButton(inputSimulationTimeIncrease))
		{
			// Each accepted press doubles or halves the scale, for example 1, then 2, then 4.
			Time.timeScale *= 2f;
		}
		if (checkButton(inputSimulationTimeDecrease))
		{
			Time.timeScale /= 2f;
		}

		float setThrottleHere = Input.GetAxis(inputThrottleJoystick);
		// This maps axis -1..1 to throttle 1..0, so 0.5 gives 0.25. An exact 0 axis counts as no
		// joystick input (-1 here) and leaves the throttle alone.
		setThrottleHere = setThrottleHere == 0? -1 : (-setThrottleHere + 1)/2;

		if (setThrottleHere >= 0)
		{
			TGAircraftFacade.throttle = setThrottleHere;
		}
	}

	private bool testInputDev(string key)
	{
		// Fires on key release.
		bool state = Input.GetKeyUp(key) && time <= 0;
		time = state? nextTime: time;
		return state;
	}

	private bool checkButton(string button)
	{
		// GetButton is true while the button is held, so holding it repeats the action every 0.25
		// s.
		bool state = Input.GetButton(button) && time <= 0;
		time = state? nextTime: time;
		return state;
	}
}
