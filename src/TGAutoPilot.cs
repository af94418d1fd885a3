/*
 * Holds autopilot targets for speed, heading, altitude and vertical speed, which are set through
 * the update methods, and while autoPilotOn is set it nudges the aircraft toward them on every
 * frame. Speed is held by switching the throttle fully on or off and adding a small push along the
 * nose. Heading and altitude are held by setting control inputs and by writing the transform's
 * Euler angles and position directly. Yaw, bank and pitch changes build up in one copy of the
 * Euler angles, which is written back once at the end of Update.
 */
using UnityEngine;

public class TGAutoPilot : MonoBehaviour 
{	
	public bool autoPilotOn = false;

	//valores do autopiloto
	private float autoSpeed;
	private float autoHeading;
	private float autoVerticalSpeed;
	private float autoAltitude;

	private float newSpeed;

	public Vector3 autoInput = Vector3.zero;

	void Start()
	{
		// Gives the body a small starting velocity along world Z.
		TGAircraft.aircraft.myBody.velocity = new Vector3(0, 0, 1.0f);
	}

	void Update()
	{
		if(!autoPilotOn) return;

		//velocidade
		if(TGAircraft.aircraft.IAS > autoSpeed)
		{
			newSpeed = -0.01f;
			TGAircraftFacade.changeThrottle(0);
		}
		else
		{
			newSpeed = 0.01f;
			TGAircraftFacade.changeThrottle(1);
		}

		// Inside a 1-unit band around the target no push is added, so speed does not swing by 0.01
		// each frame; for example, IAS 200.5 against a target of 200 gives 0. The throttle is
		// still set above.
		newSpeed = (Mathf.Abs(TGAircraft.aircraft.IAS-autoSpeed) <= 1)?0:newSpeed;
		TGAircraft.aircraft.myBody.velocity += (TGAircraft.aircraftTransform.forward*newSpeed);

		//heading
		float velAngle = 1;
		float differenceRight = 0;
		float differenceLeft = 0;

		// The turns going each way round the compass always add up to 360. For example, heading
		// 350 with target 10 gives differenceRight 20 and differenceLeft 340, so the right branch
		// below is taken.
		if(autoHeading > TGAircraft.aircraftTransform.eulerAngles.y)
		{
			differenceRight = (autoHeading - TGAircraft.aircraftTransform.eulerAngles.y);
			differenceLeft = 360 - differenceRight; 
		}
		else
		{
			differenceLeft = (TGAircraft.aircraftTransform.eulerAngles.y - autoHeading);
			differenceRight = 360 - differenceLeft; 
		}

		Vector3 desloc = TGAircraft.aircraftTransform.eulerAngles;
		float roolDifference = 0.1f;
		float angDiff = Mathf.Abs(desloc.y - autoHeading);
		// Capping the error at 30 degrees limits both the bank target and the aileron input, which
		// ranges from 0 to 0.5.
		float angDiffFinal = (angDiff >= 30)?30:angDiff;
		float ruddStrength = angDiffFinal/60;
		// Euler z comes in 0..360; moving values above 180 to negative lets bank be compared with
		// ±angDiffFinal.
		desloc.z = desloc.z > 180?desloc.z-360:desloc.z;
		ruddStrength = ruddStrength > 1?1:ruddStrength;

		if(differenceRight < differenceLeft)
		{
			TGAircraftFacade.setAileronInput(ruddStrength);
			// Banks toward -angDiffFinal by 0.1 degree a frame and holds once within 0.2 of it;
			// the heading then steps 0.1 degree a frame.
			desloc.z = (Mathf.Abs(desloc.z + angDiffFinal) < 2*roolDifference)?desloc.z:(desloc.z < -angDiffFinal)?desloc.z + roolDifference:desloc.z - roolDifference;
			velAngle = roolDifference;
		}
		else
		{
			TGAircraftFacade.setAileronInput(-ruddStrength);
			desloc.z = (Mathf.Abs(desloc.z - angDiffFinal) < 2*roolDifference)?desloc.z:(desloc.z < angDiffFinal)?desloc.z + roolDifference:desloc.z - roolDifference;
			velAngle = -roolDifference;
		}

		// The heading stops stepping once it is within 1 degree of the target.
		desloc.y = (Mathf.Abs(angDiff) < 1)?desloc.y:desloc.y + velAngle;

		//Altitude
		float newVelocity = 0.1f;
		float altDiffAbs = Mathf.Abs(TGAircraftFacade.altimeterAltitude - autoAltitude);
		// Elevator input grows with the altitude error and saturates at 100 units; 50 units off
		// gives 0.5.
		float altDiff = (altDiffAbs/100);
		altDiff = altDiff>1?1:altDiff;

		desloc.x = (desloc.x > 180)?desloc.x-360:desloc.x;
		// The per-frame climb step grows with target vertical speed; 1000 gives (2.5 + 5) *
		// deltaTime.
		float velocitySpeed = (2.5f+(autoVerticalSpeed/200))*Time.deltaTime;

		if(TGAircraftFacade.altimeterAltitude < autoAltitude)
		{
			newVelocity = velocitySpeed;
		}
		else
		{
			altDiff = -altDiff;
			newVelocity = -velocitySpeed;
		}

		TGAircraftFacade.setTrim(0);
		TGAircraftFacade.setElevatorInput(altDiff);

		// Desired pitch is altDiff times -15, so -15 at full climb input and +15 at full descent.
		// Pitch steps 0.008 degree a frame toward it and snaps to it once within 0.016.
		float desloc_x = altDiff * -15;
		float vel_x = 0.008f;
		desloc.x = (desloc.x < desloc_x)?desloc.x+vel_x:desloc.x-vel_x;
		desloc.x = (Mathf.Abs(desloc.x-desloc_x) < vel_x*2)?desloc_x:desloc.x;

		// Within 1 unit the height is set straight to the target, which ends the climb or descent.
		if(altDiffAbs <= 1)
		{
			TGAircraft.aircraftTransform.position = new Vector3(TGAircraft.aircraftTransform.position.x,autoAltitude,TGAircraft.aircraftTransform.position.z);
		}
		else
		{
			// Translate works in local space, so with pitch or bank the step is not purely
			// vertical.
			TGAircraft.aircraftTransform.Translate(0, newVelocity, 0);
		}

		TGAircraft.aircraftTransform.eulerAngles = desloc;
	}

	/// <summary>
	/// Sets all four targets in one call; the methods below change one target each.
	/// </summary>
	public void updateAircraftPilot(float speed, float altitude, float heading, float verticalSpeed)
	{
		autoSpeed = speed;
		autoHeading = heading;
		autoVerticalSpeed = verticalSpeed;
		autoAltitude = altitude;
	}
	
	public void updateAutoSpeed(float value)
	{
		autoSpeed = value;
	}

	public void updateAutoAltitude(float value)
	{
		autoAltitude = value;
	}

	public void updateAutoHeading(float value)
	{
		autoHeading = value;
	}

	public void updateAutoVerticalSpeed(float value)
	{
		autoVerticalSpeed = value;
	}
}
