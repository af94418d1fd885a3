/*
 * Base for components that run aircraftOnScene once at Start if TGAircraft.aircraft exists, and
 * otherwise when the facade calls it.
 */
using UnityEngine;

public abstract class TGAircraftDependency : MonoBehaviour {
	public bool isStarted = false;
	
	// Use this for initialization
	void Start () {
		if(TGAircraft.aircraft != null){
			if(!isStarted){
				isStarted = true;
				aircraftOnScene();
			}
		}
	}
	
	public abstract void aircraftOnScene();
	
	public void confirmStarted(){
		isStarted = true;
	}
}
