/*
 * Tilts a wheel about x when the altimeter reads below 10. While the gear is grounded it records
 * the wheel's height and sets x to 0. When the wheel rises above that height, x goes to -35
 * degrees times rise / 1.5, reaching -35 at a rise of 1.5; a rise of 0.75 gives -17.5, and a drop
 * below that height gives 0.
 */
using UnityEngine;

public class TGRotateWheelInc : MonoBehaviour
{
	public TGGearSusp gearSusp;
	
	Vector3 desloc;
	
	float minY;
	float angle = -35;
	float altitudeMax = 1.5f;
	
	void Update ()
	{
		if(TGAircraftFacade.altimeterAltitude < 10)
		{
			if(gearSusp.grounded)
			{
				minY = transform.position.y;
				
				desloc = transform.localEulerAngles;
				desloc.x = 0;
				transform.localEulerAngles = desloc;
			}
			else
			{
				float alt = transform.position.y - minY;
				alt = (alt >= altitudeMax)?altitudeMax:alt;

				float angulo = (alt*angle)/altitudeMax;
				
				desloc = transform.localEulerAngles;
				desloc.x = angulo;
				desloc.x = desloc.x >= 0?0:desloc.x;
				transform.localEulerAngles = desloc;
			}
		}
	}
}
