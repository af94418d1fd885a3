/*
 * Emits exhaust from one shared emitter at every turbine, moving the emitter to each turbine in
 * turn and emitting two particles there each frame. Every tenth frame the start size is set to
 * throttle times aircraft size / 20, with a floor of 1. For Helicopter and WW2 types the emitter
 * is destroyed and the component disabled at start.
 */
using UnityEngine;

public class TGParticleTurbine : MonoBehaviour
{
    public ParticleSystem emiter;
    int ctd = 0;
    Transform emiterTransform;
    Transform[] turbines;

    float maxSize = 3;

    // Use this for initialization
    void Start()
    {
        GameObject[] lstTurbines = TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor;
        turbines = new Transform[lstTurbines.Length];
        emiterTransform = emiter.transform;

        for (int i = 0; i < turbines.Length; i++)
        {
            turbines[i] = lstTurbines[i].transform;
        }

        // For example, size 60 gives maxSize 3, so a throttle of 0.5 gives a start size of 1.5.
        maxSize = TGAircraft.aircraft.aircraftInfo.aircraftSize/20;

		if(TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter ||
			TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.WW2)
		{
			Destroy(emiter);
			this.enabled = false;
		}
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's equality check reports a destroyed component as null, so this stops Update once
        // the emitter has been removed.
        if(emiter == null)return;
        ctd++;

        for (int i = 0; i < turbines.Length; i++)
        {
            emiterTransform.position = turbines[i].position;
            emiter.Emit(2);
        }

        if(ctd%10==0)
        {
            float entrada = TGAircraft.aircraft.engineManager.throttle;

            if(emiter != null)
            {
                float total = entrada*maxSize;
                total = total <= 1?1:total;
                TGStatics.SetEmissionSize(emiter, total);
            }
        }
    }
}
