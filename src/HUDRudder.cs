/*
 * Sends the rudder slider to the facade and, while stabilizing, decays the slider toward zero each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDRudder : MonoBehaviour {

	public Slider sliderRudder;

	private bool isToStabilizeRudder;

	public void changeValue () {

		float value = sliderRudder.value;

		TGAircraftFacade.setRudderInput (value);
	}

	public void doNotStabilizeRudder () {

		isToStabilizeRudder = false;
	}

	public void stabilizeRudder () {

		isToStabilizeRudder = true;
	}

	private void Update () 
	{
		if (isToStabilizeRudder) {
			
			float value = sliderRudder.value;
			// Each frame keeps 80% and snaps anything under 0.1 to 0, so 1 reaches 0 on the
			// eleventh frame.
			value *= 0.8f;
			value = Mathf.Abs (value) < 0.1f ? 0 : value;

			sliderRudder.value = value;
		}
	}
}
