using UnityEngine;

/// <summary>
/// The player's aircraft. It holds its parts, binds the facade on
/// Start and each frame works out IAS (km/h; the HUD shows IAS*0.53 as kts), the altitude above the
/// corrected ground and the eased throttle, and publishes them to the facade.
/// </summary>
public class TGAircraft : MonoBehaviour {

	public static TGAircraft aircraft;
	public static Transform aircraftTransform;

	public Rigidbody myBody;
	public float IAS;
	public float maxIAS = 300;
	public float magnitudeRigidbody;
	public float ThrottleInput;
	public Transform centerOfMass;

	public TGAircraftInfo aircraftInfo;
	public TGAircraftCreator aircraftCreator;
	public AirplaneController airplaneController;
	public GearManager gearManager;
	public FlapManager flapManager;
	public ReverseManager reverseManager;
	public WheelsManager wheelsManager;
	public CameraManager cameraManager;
	public TGEnginesManager engineManager;
	public TGAutoPilot autoPilot;
	public TGDestroyAircraft destroyAircraft;
	public TGMainWheels mainWheels;

	float altimeterCorrection;

	// The engines take two seconds from idle to full power.
	float throttleRate = 0.5f;

	void Awake () {
		aircraft = this;
		aircraftTransform = transform;
	}

	void Start () {
		myBody.centerOfMass = centerOfMass.localPosition;
		FindObjectOfType<TGAircraftFacade>().initFacade();
	}

	/// <summary>
	/// The altimeter reads from this height (the nearer airport's).
	/// </summary>
	public void updateAltimeterCorrection(float groundHeight) {
		altimeterCorrection = groundHeight;
	}

	void Update () {
		Vector3 velocity = myBody.velocity;

		magnitudeRigidbody = velocity.magnitude;
		IAS = magnitudeRigidbody * 3.6f;

		// A destroyed aircraft's engines wind down.
		float target = (destroyAircraft != null && destroyAircraft.isAirplaneDead) ? 0 : TGAircraftFacade.throttle;
		float step = throttleRate * Time.deltaTime;
		ThrottleInput += Mathf.Clamp(target - ThrottleInput, -step, step);

		TGAircraftFacade.IAS = IAS;
		TGAircraftFacade.magnitudeRigidBody = magnitudeRigidbody;
		TGAircraftFacade.altimeterAltitude = transform.position.y - altimeterCorrection;
		// Per minute, in the altimeter's units.
		TGAircraftFacade.verticalSpeed = velocity.y * 60;
	}
}
