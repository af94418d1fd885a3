using UnityEngine;

/// <summary>
/// Root of the flight HUD: shows the end of the mission and counts down to the menu.
/// </summary>
public class HUDControls : MonoBehaviour {

	public HUDMissionStatus missionStatus;

	public int countDownSeconds = 5;

	void Awake () {

		missionStatus.gameObject.SetActive (false);
	}

	public void setMissionStatus (bool complete) {

		missionStatus.gameObject.SetActive (true);
		missionStatus.transform.SetAsLastSibling ();

		missionStatus.title.text = complete ? "MISSION COMPLETE" : "MISSION FAILED";
		missionStatus.subtitle.text = complete ? "NEXT FLIGHT UNLOCKED" : "AIRCRAFT DESTROYED";

		missionStatus.startContadorParaMenu (countDownSeconds);
	}
}
