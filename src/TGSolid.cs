/*
 * Data for one part of the body: mass, area, a density that defaults to 1, and a Surface kind for
 * other code to read.
 */
using UnityEngine;

public class TGSolid : MonoBehaviour
{
    public float mass;
    public float area;

    public float density = 1.0f;
    public Surface surface;

    public enum Surface
    {
        NonLift,
        Wing,
        Elevator,
        Rudder
    }
}
