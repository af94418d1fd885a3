/*
 * Drives engine and wind audio from throttle, airspeed, camera angle and the number of engines
 * running. Start creates a pointer at the center of mass, parented to the aircraft, and starts
 * three audio sources. FixedUpdate aims the pointer at the game camera to find the listener's
 * angle around the aircraft, recounts running engines every 5 seconds and calls volumeControl.
 * volumeControl eases two stage rates toward throttle input and sets pitch and volume from them.
 * It then cuts one stage by the listener's side, scales both stages by the share of engines on,
 * and sets wind volume from the louder stage.
 */
using UnityEngine;

public class TGEnginesManager : MonoBehaviour {

    public TGTurbineManager[] engines;

    AudioSource audioState1;
    AudioSource audioState2;
    AudioSource audioWind;
    public GameObject cameras;

    Transform cameraPosition;
    [HideInInspector]
    public float ListenerAngle;

    Transform pointer;
    bool canUpdateVolume;

    [HideInInspector]
    public float volumeDivisorMinimo = 1;
    float engineOnMultiplierHasToBe = 1;

    public float volumeDivisorMotorLigado = 1;

    public float throttle;
    public float forcePower;

    float rateStage1;
    float rateStage2;
    public float volumeDuringStart;

    public float engineOnMultiplier = 1;

    float contadorMotoresLigados;

    public bool isAicraftDestroyed = false;

	// Use this for initialization
	void Start ()
    {
		TGAircraftCreator aircraft = TGAircraft.aircraft.aircraftCreator;
		pointer = (new GameObject("pointer")).transform;
		// Parenting with zero local position places the pointer at the center of mass; reparenting
		// keeps that world position, so the pointer then moves with the aircraft.
		pointer.parent = TGAircraft.aircraft.centerOfMass.transform;
		pointer.transform.localPosition = Vector3.zero;
		pointer.parent = TGAircraft.aircraftTransform;

		audioState1 = aircraft.soundStage1.GetComponent<AudioSource>();
		audioState2 = aircraft.soundStage2.GetComponent<AudioSource>();
		audioWind = aircraft.soundWindSounds.GetComponent<AudioSource>();

		audioWind.Play();
		audioState1.Play();
		audioState2.Play(); 

        // cameraPosition stays unset if no TGGameCamera with a Camera is found under cameras.
        if (cameras.GetComponentInChildren<TGGameCamera>())
        {
            Camera GameCamera = cameras.GetComponentInChildren<TGGameCamera>().GetComponent<Camera>();
            if (GameCamera)
            {
                cameraPosition = GameCamera.transform;
            }
        }
	}

    void FixedUpdate()
    {
        //cameras rotation
        canUpdateVolume = true;

        throttle = TGAircraftFacade.throttle;

        if(isAicraftDestroyed)
        {
            // When the aircraft is destroyed, both stage volumes are pinned low and volumeControl
            // is skipped.
            audioState1.volume = 0.05f;
            audioState2.volume = audioState1.volume;
        }
        else
        {
            if(canUpdateVolume)
            {
                pointer.LookAt(cameraPosition);

                ListenerAngle = pointer.localEulerAngles.y;
            }

            // Accumulates time, so the running-engine share is refreshed about every 5 seconds
            // rather than on every step.
            contadorMotoresLigados += Time.deltaTime;
            if(contadorMotoresLigados > 5)
            {
                contadorMotoresLigados = 0;

                int engineCount = engines.Length;
                int enginesOn = 0;

                for (int i = 0; i < engines.Length; i++)
                {
                    if(engines[i].isOn)
                    {
                        enginesOn ++;
                    }
                }

                // Gives the share of engines running; 3 of 4 gives 0.75, and the float cast avoids
                // integer division.
                engineOnMultiplierHasToBe = ((float)enginesOn/engineCount);
            }


            volumeControl();
        } 
    }
	
	void volumeControl()
    {
        float engOnMulVel = 0.01f;
        // Eases the multiplier 0.01 per step and snaps once within 0.02.
        engineOnMultiplier = (engineOnMultiplier < engineOnMultiplierHasToBe)?engineOnMultiplier+engOnMulVel:engineOnMultiplier-engOnMulVel;
        engineOnMultiplier = Mathf.Abs(engineOnMultiplierHasToBe-engineOnMultiplier) < engOnMulVel*2?engineOnMultiplierHasToBe:engineOnMultiplier;

        float vel = 0.001f;
        // Stage 2 follows more slowly as throttle input rises: 0.001 per step at zero input,
        // 0.0005 at full input.
        float vel2 = 0.001f - TGAircraft.aircraft.ThrottleInput*0.0005f;

        // Stepping instead of assigning makes the sound lag behind throttle changes; each rate
        // then hovers within one step of the input.
        rateStage1 += (TGAircraft.aircraft.ThrottleInput > rateStage1)?vel:-vel;
        rateStage2 += (TGAircraft.aircraft.ThrottleInput > rateStage2)?vel2:-vel2;

        float volume1 = 0.5f + (rateStage1*0.5f);
        float pitch1 = 0.6f + (rateStage1*0.6f);
        float volume2 = rateStage2;
        float pitch2 = 0.5f + (rateStage2*0.7f);
        // Pitch is lowered for the cockpit and passenger cameras.
        audioState1.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger)?pitch1*0.9f:pitch1;
        audioState2.pitch = (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger)?pitch2*0.8f:pitch2;
        

        //Atenuação
        float vetor = ListenerAngle+90;
        vetor = (vetor >= 360)?vetor-360:vetor;
        bool direic = (vetor >= 180 && vetor <= 360);
        vetor = (direic)?(vetor-180)/180:(vetor)/180;
        vetor = (vetor >= 0.5f)?1-vetor:vetor;


        // For example, ListenerAngle 0 takes 1.0 off stage 1, which is then floored at 0.2, while
        // ListenerAngle 180 takes 0.5 off stage 2.
        volume1 = (direic)?volume1:volume1-(vetor*2);
        volume2 = (direic)?volume2-(vetor*1):volume2;

        // The 0.2 floor is applied before the 0..1 clamp below.
        volume1 = volume1<=0.2f?0.2f:volume1;


        audioState1.volume = volume1;
        audioState2.volume = volume2;

        //uniformiza
        audioState1.volume = (audioState1.volume <= 0)?0:(audioState1.volume >= 1)?1:audioState1.volume;
        audioState2.volume = (audioState2.volume <= 0)?0:(audioState2.volume >= 1)?1:audioState2.volume;

        //verifica se o motor ta ligado
        audioState1.volume *= engineOnMultiplier;
        audioState2.volume *= engineOnMultiplier;

        volume1 = audioState1.volume;
        volume2 = audioState2.volume;

        float multIAS = TGAircraft.aircraft.IAS / 60;
        multIAS = (multIAS <= 0)?0:(multIAS >= 1)?1:multIAS;
        float greatComp = (volume1 > volume2)?volume1:volume2;
        // Wind gets louder as the engines get quieter, up to 0.2.
        audioWind.volume = (1-greatComp)*0.2f; 

        // This reads the destroyed state from TGDestroyAircraft, separately from the
        // isAicraftDestroyed field.
        if(TGAircraft.aircraft.destroyAircraft.isAirplaneDead)
        {
            //MaxAttenuation
            audioState1.volume = volume1*0.1f;
            audioState2.volume = volume2*0.1f;
            audioWind.volume = audioWind.volume*0.1f;
        }
    }
}
