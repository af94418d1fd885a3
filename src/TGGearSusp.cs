/*
 * Keeps a landing-gear leg's height in range as its wheels leave and touch the ground. A Pivot
 * object made at start records where the leg sits. While any wheel is airborne, drops smaller than
 * maxDesloc are snapped back to the last grounded height, and the leg is never allowed below that
 * height. Once the aircraft is first grounded, setPosition creates a marker under the main wheels.
 * From then on, with gear down and not animating, the leg is never allowed above the marker.
 */
using UnityEngine;

public class TGGearSusp : MonoBehaviour 
{
	public TGNovaWheel[] wheels;
	
	public TGAircraft aircraft;
	Transform firstPivot;
	
	public bool grounded;
	public bool isFrontWheel;
	
	float maxDesloc = 0.25f;
	float lastYGrounded;

	Transform higherPosition;
	Transform myTransform;

	void Start () 
	{
		//create dummie 
		GameObject goFirstPivot = new GameObject("Pivot");
		goFirstPivot.transform.parent = transform;
		goFirstPivot.transform.localPosition = Vector3.zero;
		goFirstPivot.transform.localEulerAngles = Vector3.zero;
		// Reparenting keeps world position, so the pivot stays at the leg's start pose but no
		// longer moves with the leg itself.
		goFirstPivot.transform.parent = transform.parent;

		firstPivot = goFirstPivot.transform;

		// The drift tolerance becomes the first wheel's radius, so wheels must not be empty.
		maxDesloc = wheels[0].radius;

		higherPosition = null;
		myTransform = transform;

		InvokeRepeating("setPosition", 0.5f, 0.5f);
	}
	
	void Update ()
	{
		// The leg counts as grounded only when every wheel reports ground; an empty array counts
		// as grounded.
		grounded = true;
		
		for (int i = 0; i < wheels.Length; i++) 
		{
			if(!wheels[i].isGrounded) grounded = false;
		}

		//reset position
		if(grounded)
		{
			lastYGrounded = firstPivot.position.y;
		}
		else
		{
			float deslocamento = Mathf.Abs(lastYGrounded - firstPivot.position.y);

			// For example, with radius 0.4 and the pivot 0.3 away from the last grounded height,
			// the leg snaps back to that height.
			if(deslocamento < maxDesloc)
			{
				myTransform.position = new Vector3(
					myTransform.position.x, 
					lastYGrounded, 
					myTransform.position.z);
			}

			if(myTransform.position.y < lastYGrounded)
			{
				myTransform.position = new Vector3(
					myTransform.position.x, 
					lastYGrounded, 
					myTransform.position.z);
			}
		}
			
		// higherPosition stays null until setPosition finds the aircraft on the ground.
		if(higherPosition == null) return;

		if(!TGAircraft.aircraft.gearManager.animating && TGAircraft.aircraft.gearManager.GEAR_STATE == GearManager.GEAR_DOWN)
		{
			if(myTransform.position.y > higherPosition.position.y)
			{
				myTransform.position = new Vector3(
					myTransform.position.x, 
					higherPosition.position.y, 
					myTransform.position.z);
			}
		}
	}

	void setPosition()
	{
		if(TGAircraft.aircraft.wheelsManager.isGrounded())
		{
			GameObject instance = new GameObject("DummieHigherPosition");
			higherPosition = instance.transform;
			higherPosition.parent = transform;
			higherPosition.localPosition = Vector3.zero;
			higherPosition.localEulerAngles = Vector3.zero;
			// The marker keeps the leg's pose from that moment and then follows the main wheels.
			higherPosition.parent = TGAircraft.aircraft.mainWheels.transform; 

			// Polling every 0.5 s stops after the first marker, so only one marker is made.
			CancelInvoke("setPosition");
		}
	}
}
