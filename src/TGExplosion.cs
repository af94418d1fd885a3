/*
 * Sizes an explosion effect to the aircraft and removes its GameObject after 200 frames. Smoke
 * size is 25 times size / 74, clamped to 0.1..1; ring size steps through 1, 2, 3 and 5 at size
 * thresholds 10, 20 and 50.
 */
using UnityEngine;

public class TGExplosion : MonoBehaviour
{
    public ParticleSystem fireSmoke;
    public ParticleSystem ring;

    int ctdDestroy = 0;
	// Use this for initialization
	void Start () 
    {
		float conx = (TGAircraft.aircraft.aircraftInfo.aircraftSize/74);
		float cons2 = TGStaticsAndTools.clamp(conx, 0.1f, 1);

		TGStatics.SetEmissionSize(fireSmoke, 25*cons2);
		TGStatics.SetEmissionSize(ring, (TGAircraft.aircraft.aircraftInfo.aircraftSize < 10)?1: (TGAircraft.aircraft.aircraftInfo.aircraftSize < 20)?2: (TGAircraft.aircraft.aircraftInfo.aircraftSize < 50)?3:5);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Counts frames, not seconds, so the explosion's lifetime depends on frame rate.
        ctdDestroy ++;
        if(ctdDestroy == 200)
        {
            Destroy(this.gameObject);
        }
	}
}
