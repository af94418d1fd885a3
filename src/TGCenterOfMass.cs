/*
 * Moves the rigidbody's center of mass from slowSpeedCenter toward fastSpeedCenter as indicated
 * airspeed rises to maxIAS, through the child centerDummie, whose local position is copied to the
 * body. Only z is interpolated, stepping 0.1 a frame; x and y come from fastSpeedCenter.
 */
using UnityEngine;

public class TGCenterOfMass : MonoBehaviour
{
    public Vector3 slowSpeedCenter;
    public Vector3 fastSpeedCenter;

    public Transform centerDummie;
    Vector3 desloc;

    public float posZ;

    void Start()
    {
        posZ = slowSpeedCenter.z;
        centerDummie.transform.localPosition = slowSpeedCenter;
    }

    void Update()
    {
        if(TGAircraft.aircraft.myBody ==  null)return;

        // Above 1.2 times maxIAS the center stays where it last was.
        if(TGAircraft.aircraft.IAS < TGAircraft.aircraft.maxIAS*1.2f)
        {
            float perc = TGAircraft.aircraft.IAS / TGAircraft.aircraft.maxIAS;
            perc = TGStaticsAndTools.clamp(perc, 0, 1);
            float difZ = slowSpeedCenter.z - fastSpeedCenter.z;

            desloc.x = fastSpeedCenter.x;
            desloc.y = fastSpeedCenter.y;
            float vel = 0.1f;
            // For example, slow z 1, fast z -1 and IAS at half of maxIAS give difZ 2 and a target
            // z of 0.
            float desZ2 = slowSpeedCenter.z - (perc * difZ);
            posZ = (posZ < desZ2)?posZ+vel:posZ-vel;
            // Snapping within 0.2 stops posZ from flipping around the target by one step.
            posZ = (Mathf.Abs(posZ-desZ2) < (vel*2))?desZ2:posZ;
            desloc.z = posZ;
            centerDummie.localPosition = desloc;
            TGAircraft.aircraft.myBody.centerOfMass = centerDummie.localPosition;
        }
    }
}
