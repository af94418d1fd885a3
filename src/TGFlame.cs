/*
 * Scales the flame particle's start size and speed by aircraft size / 74, clamped to 0.1..1; size
 * 37 gives a size of 5 and a speed of 15.
 */
using UnityEngine;

public class TGFlame : MonoBehaviour {

    public ParticleSystem flameParticle;

	void Start () 
    {
		float conx = (TGAircraft.aircraft.aircraftInfo.aircraftSize/74);
		float cons2 = TGStaticsAndTools.clamp(conx, 0.1f, 1);

		TGStatics.SetEmissionSize(flameParticle, 10*cons2);
		TGStatics.SetEmissionSpeed(flameParticle, 30*cons2);
	}
	
}
