/*
 * Static entry point through which other code reads and drives the aircraft. Control methods
 * forward to managers on TGAircraft.aircraft, so that object must be set, and shared statics hold
 * flight values, limits and the HUD. Start either builds a kinematic Rigidbody object named
 * Aircraft, which Update reads for altitude and IAS, or leaves the fields to initFacade, which
 * copies them from the real aircraft. Both paths end by calling aircraftOnScene on every
 * TGAircraftDependency in the scene, after the statics are set.
 */
using UnityEngine;

#region ................. Usage .................

//  To use this class, first drag the prefab with this script attached against the player aircraft. This script will try to 
//  connect to its managers and also will try to talk with TGAircraft to get its IAS and other variables from it. After configured,
//  use this Facade as the only connection with the aircraft, when needing to get informations from it.
 
#endregion




public class TGAircraftFacade : MonoBehaviour {
	
	public enum AircraftPadrao {Cessna, Fighter, Jato, WW2};
	public enum Lights {Landing, SeatBelt, Navigation, Transponder, Strobe, NoSmoke};	
    public AircraftPadrao typeAircraft;

	/// <summary>
	/// Values are cast to int to pick a camera index, so reordering them changes which index each
	/// name selects.
	/// </summary>
	public enum Cameras{clear, cockpit, orbit, rudder,gear, cinematics, turbine, wing, tower};
	
	    
    #region ------ public Variables -------
    

	public bool simulateAircraft = true;
	
	public static AircraftPadrao aircraftType = AircraftPadrao.Cessna;
    public HUDControls myHudControl;
    public static HUDControls hudControls;
    public static bool isCockpitCamera;
    
    public static float MAX_POWER_REVERSE;  
	public static float magnitudeRigidBody;

    private static int[] flaps; // the flaps this airplane has
    public static float throttle;
    
    
    public static Transform aircraftTransform;
	public static float verticalSpeed;
	public static Rigidbody aircraftRigidBody; // the airplane rigidbody component
	public static float IAS;
    public static float altimeterAltitude;
    public static bool tiresBrake;
    public static bool clickAbleToOrbit;
    public static int[] autoPilotMinMaxAltitude;
    public static int[] autoPilotMinMaxSpeed;
    public static int[] autoPilotMinMaxVerticalSpeed;
    public static float distanceToAirport;

	public static float windDirection;
	public static float windSpeed;
	public static float turbulence;
	

    #endregion
    
    #region ------ private Variables -------
    
    private static bool missionCompleted = false;
    
    #endregion
    
    /// <summary>
    /// Returns the array itself, so a caller that changes it changes the facade's flaps.
    /// </summary>
    public static int[] getFlaps(){
    	return flaps;
    }
    
    #region ------ public Functions ---------
	//flaps
	public static void setFlap(int value) {
		TGAircraft.aircraft.flapManager.setFlap(value);
	}
	public static void nextFlap() {
		TGAircraft.aircraft.flapManager.nextFlap();
	}
	public static void previousFlap() {
		TGAircraft.aircraft.flapManager.previousFlap();          
	}
	// gear
	public static bool isGearBlocked(){
		return TGAircraft.aircraft.gearManager.isBlocked();
	}
	public static void setGearDown() {
		TGAircraft.aircraft.gearManager.tryingToSetGear();
	}
	// spoiler
	public static void changeSpoiler() {
        // Toggles by passing the negation of the current spoilersON.
        TGAircraft.aircraft.airplaneController.setSpoilerOn(!TGAircraft.aircraft.airplaneController.spoilersON);
    }
	// spoiler
	public static void setSpoiler(bool state) {
		TGAircraft.aircraft.airplaneController.setSpoilerOn(state);
	}
    // camera
	public static void changeCamera(Cameras cameraToChange) {
		TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex((int) cameraToChange);
	}
	// lights
	public static void changeLight(Lights lightToChange, bool isOn){

		// Every light whose lightGroup matches is switched; the others are left as they are.
		for(int i = 0; i < TGAircraft.aircraft.aircraftCreator.lstLightsVetor.Length; i++){
			TGLight tgLight = TGAircraft.aircraft.aircraftCreator.lstLightsVetor[i].GetComponent<TGLight>();
			
			if(tgLight.lightGroup == lightToChange){
				tgLight.turnLightOnOff(isOn);
			}
		}
	}
	// throttle
	public static void changeThrottle(float value) {
		throttle = value;
		
		// Any negative value turns reverse on; zero or more turns it off.
		if (throttle < 0) {
			TGAircraft.aircraft.reverseManager.setReverseStatus(true);
		} else {
			TGAircraft.aircraft.reverseManager.setReverseStatus(false);
		}
	}
	// trim
	public static void setTrim(float value){
		TGAircraft.aircraft.airplaneController.hudElevatorTrim = value;
	}
	// rudder
	public static void setRudderInput(float value){
		// Adds the rudder trim before clamping: an input of 0.9 with a trim of 0.3 gives 1.2,
		// which is clamped to 1.
		value = TGStaticsAndTools.clamp((value + TGAircraft.aircraft.airplaneController.hudRudderAxisTrim), -1f, 1f);
		
		TGAircraft.aircraft.airplaneController.inputRudder = value;
	}
	// aileron
	public static void setAileronInput(float value){
		// Aileron input is stored as given, with no trim or clamp.
		TGAircraft.aircraft.airplaneController.inputAileron = value;
	}
	
	// elevator
	public static void setElevatorInput(float value){
		// Adds hudElevatorTrim, the value setTrim stores, then clamps: -0.8 with a trim of -0.4
		// gives -1.
		value = TGStaticsAndTools.clamp((value + TGAircraft.aircraft.airplaneController.hudElevatorTrim), -1f, 1f);
		
		TGAircraft.aircraft.airplaneController.inputElevator = value;
	}
	
	
	public static float getAileronInput(){
		return TGAircraft.aircraft.airplaneController.inputAileron;
	}
	public static float getElevatorInput(){
		return TGAircraft.aircraft.airplaneController.inputElevator;
	}
	public static float getRudderInput(){
		return TGAircraft.aircraft.airplaneController.inputRudder;
	}
	
	// Calculo do clamp
	public static float clamp(float value, float min, float max){
		// Bounds are inclusive: a value equal to min or max returns that bound.
		value = (value <= min) ? min : (value >= max) ? max : value;
		
		return value;
	}
	
	
	// auto Pilot
	public static void turnAutoPilotOn(bool isOn) {
		TGAircraft.aircraft.autoPilot.autoPilotOn = isOn;
	}
	public static void setAutoSpeed(float value) {
		TGAircraft.aircraft.autoPilot.updateAutoSpeed(value);
	}
	public static void setAutoAltitude(float value) {
		TGAircraft.aircraft.autoPilot.updateAutoAltitude(value);
	}
	public static void setAutoHeading(float value) {
		TGAircraft.aircraft.autoPilot.updateAutoHeading(value);
	}
	public static void setAutoVerticalSpeed(float value) {
		TGAircraft.aircraft.autoPilot.updateAutoVerticalSpeed(value);
	}
	
	//mobile methods
	
	public static void setUsingAcelerometer(bool acelerometer){
		// Forwards the flag to the aircraft's JoystickManche component.
		TGAircraft.aircraft.GetComponent<JoystickManche>().setJoystickOnScreen(acelerometer);
	}
	
	public static void setHorizontalTilt(float value){
		TGInputsManager.horizontalTilt = value;
	}
	public static void setVerticalTilt(float value){
		TGInputsManager.verticalTilt = value;
	}
	public static void setSensivityJoystick(float value){
		TGInputsManager.sensivityJoystick = value;
	}
	
	public static float getVerticalTilt(){
		return TGInputsManager.verticalTilt;
	}
	public static float getHorizontalTilt(){
		return TGInputsManager.horizontalTilt;
	}
	public static float getSensivityJoystick(){
		return TGInputsManager.sensivityJoystick;
	}
	
	public static void returnT0MainMenu(){
		// The time scale goes back to normal and the aircraft is destroyed before MenuScene loads.
		Time.timeScale = 1;
		Destroy(TGAircraft.aircraft.gameObject);
		TGTools.LoadScene("MenuScene");
	}
	
	public static void setMissionComplete(){
		missionCompleted = true;
		
		// For plane P on mission 3 this stores MISSION_STATUS_P_3 = 2 and MISSION_STATUS_P_4 = 1,
		// then saves.
		string planeSelected = PlayerPrefs.GetString("MENU_MISSION_SELECTED_AIRPLANE");
		int missionNumber = PlayerPrefs.GetInt("MENU_MISSION_SELECTED_NUMBER");
		
		PlayerPrefs.SetInt("MISSION_STATUS_"+planeSelected+"_"+missionNumber, 2);
		
		missionNumber++;
		
		PlayerPrefs.SetInt("MISSION_STATUS_"+planeSelected+"_"+missionNumber, 1);
		
		PlayerPrefs.Save();
		
		hudControls.setMissionStatus( true );
	}
	
	public static void setMissionFailed(){
		// A failure reported after completion is ignored until Start clears missionCompleted.
		if(!missionCompleted){
			hudControls.setMissionStatus( false );
		}
	}
	
	public static void setDistanceToAirport(float distance){
		distanceToAirport = distance ;
	}
	
	public static int getDistanceToAirport(){
		int distance = (int) distanceToAirport;
		// Integer division by 1000 truncates, so 12750 gives 12, and any negative value ends at 0
		// after clamping.
		distance = (int) TGStaticsAndTools.clamp(distance/1000, 0, 99999);
		
		return distance;
	}
	
	public static string getETA(){
		
		float speed = TGAircraft.aircraft.IAS;
		// Speed is held at 0.1 or more so the division below never divides by zero.
		float speedHour = TGStaticsAndTools.clamp(speed, 0.1f, 9999);
		
		float distance = getDistanceToAirport();
		
		float result = distance/speedHour;
		result = TGStaticsAndTools.clamp(result, 0, 999);
		
		int h = (int) result;
		// Hours are the whole part and minutes the fraction times 60: distance 12 at IAS 8 gives
		// 1.5, shown as 1:30, and 0.1 shows as 0:06.
		int m = (int) ( (result - (int)result ) * 60 );
		
		// More than 23 hours shows ---; minutes under 10 get a leading zero.
		string str = (h > 23) ? "---" : h + ":" + ( (m < 10) ? ( "0" + m ) : m+"" );
		
		return str;
	}
	
	#endregion
	
	
	
	#region ------ private/protected Functions ------
	
	// Use this for initialization
	void Start () {
		
		// Stored statically so the static mission methods can reach the HUD.
		hudControls = myHudControl;
		// Each flight starts undecided and at idle: an earlier flight's completion and throttle must not carry over.
		missionCompleted = false;
		throttle = 0;
		
		if (simulateAircraft) {
			GameObject go = new GameObject("Aircraft");
			Rigidbody rigidbody = go.AddComponent<Rigidbody>();
			
			rigidbody.isKinematic = true;
			
			aircraftTransform = go.transform;
			
			aircraftRigidBody = rigidbody;
			
			// Default flap steps used when no real aircraft supplies them.
			flaps = new int[4] {1, 15, 30, 45};
			
			aircraftType = typeAircraft;

			// Dependencies are notified only after the statics above are set, so they can read
			// them.
			TGAircraftDependency[] dependendOfAircraft = FindObjectsOfType<TGAircraftDependency> ();

			foreach (TGAircraftDependency dependency in dependendOfAircraft) {
				dependency.aircraftOnScene();
				dependency.confirmStarted();
			}
		}
	}

    public void initFacade(){
		simulateAircraft = false;

		aircraftTransform = TGAircraft.aircraftTransform;
			
		aircraftRigidBody = TGAircraft.aircraft.myBody;

        isCockpitCamera = false;
        
        // The aircraft's type value is cast straight into AircraftPadrao, so both must use the
        // same numbering.
        aircraftType = (AircraftPadrao) TGAircraft.aircraft.aircraftInfo.aircraftType;

		// Cessna and WW2 get no reverse power and the lower autopilot limits; all other
		// types get -0.2 reverse and the higher limits.
		MAX_POWER_REVERSE = (aircraftType == AircraftPadrao.Cessna || aircraftType == AircraftPadrao.WW2) ? 0 : -0.2f;
		
		autoPilotMinMaxAltitude = new int[2];
		autoPilotMinMaxSpeed = new int[2];
		autoPilotMinMaxVerticalSpeed = new int[2];
		
		// Cessna and WW2 cap altitude at 1400, speed at 350 and vertical speed at ±800; other
		// types use 3000, 800 and ±2800.
		autoPilotMinMaxAltitude[0] = 0;
		autoPilotMinMaxAltitude[1] = (aircraftType == AircraftPadrao.Cessna || aircraftType == AircraftPadrao.WW2) ? 1400 : 3000;
		
		autoPilotMinMaxSpeed[0] = 0;
		autoPilotMinMaxSpeed[1] = (aircraftType == AircraftPadrao.Cessna || aircraftType == AircraftPadrao.WW2) ? 350 : 800;
		
		autoPilotMinMaxVerticalSpeed[0] = (aircraftType == AircraftPadrao.Cessna || aircraftType == AircraftPadrao.WW2) ? -800 : -2800;
		autoPilotMinMaxVerticalSpeed[1] = (aircraftType == AircraftPadrao.Cessna || aircraftType == AircraftPadrao.WW2) ? 800 : 2800;
		
		// Copies the flap manager's settings into a new array of the same length, casting each
		// value to int.
		flaps = new int[TGAircraft.aircraft.flapManager.flaps.Length];
		
		for (int i = 0; i < flaps.Length; ++i) {
				flaps[i] = (int)TGAircraft.aircraft.flapManager.flaps[i];
		}

		TGAircraftDependency[] dependendOfAircraft = FindObjectsOfType<TGAircraftDependency> ();

		foreach (TGAircraftDependency dependency in dependendOfAircraft) {
			dependency.aircraftOnScene();
			dependency.confirmStarted();
		}

    }
    
	// Update is called once per frame
	void Update () {

		// After initFacade sets simulateAircraft to false, Update no longer writes altitude or
		// IAS.
		if (simulateAircraft) {
			// altimeter
			altimeterAltitude = aircraftTransform.position.y;
				
			// calculate the IAS (the speed in streight line)
			IAS = aircraftRigidBody.velocity.magnitude;
		}
	}
	
	#endregion
}
