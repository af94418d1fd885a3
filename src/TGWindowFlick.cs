/*
 * Starts a random countdown between minInterval and maxInterval, 20 to 60 seconds by default. When
 * it runs out, or when the static forceWindowNow is set, every window light goes off and comes
 * back on flickTime later through Invoke; then a new countdown begins.
 */
using UnityEngine;

/// <summary>
/// Now and then the cabin-window lights flick off for a moment; forceWindowNow flicks them at once.
/// </summary>
public class TGWindowFlick : MonoBehaviour {

	public static bool forceWindowNow;

	public GameObject[] windowLights;

	public float minInterval = 20f;
	public float maxInterval = 60f;
	public float flickTime = 0.15f;

	private float nextFlick;

	void Start () {

		nextFlick = Random.Range (minInterval, maxInterval);
	}

	void Update () {

		nextFlick -= Time.deltaTime;

		if (forceWindowNow || nextFlick <= 0) {

			forceWindowNow = false;
			nextFlick = Random.Range (minInterval, maxInterval);
			flick ();
		}
	}

	private void flick () {

		setLights (false);
		// A flick that comes while the lights are still off restarts the single pending timer, so
		// the lights come on once, flickTime after the latest flick.
		CancelInvoke ("lightsOn");
		Invoke ("lightsOn", flickTime);
	}

	private void lightsOn () {

		setLights (true);
	}

	private void setLights (bool on) {

		if (windowLights == null) {
			return;
		}

		for (int i = 0; i < windowLights.Length; i++) {
			windowLights [i].SetActive (on);
		}
	}
}
