using UnityEngine;

/// <summary>
/// HUD marker of one airport: its name, and for the mission's destination the animated mission
/// marker with its pointer arrow.
/// </summary>
public class HUDAirport : MonoBehaviour {

	public UIBitmapFont label;

	// The plain marker shown for other airports.
	public GameObject normalMarker;

	public HUDMissionMarker missionMarker;

	[HideInInspector] public bool isDestination;

	public void setName (string airportName, Transform airportTransform) {

		UIBitmapFont font = isDestination && missionMarker.bitmapFont != null ? missionMarker.bitmapFont : label;

		if (font != null) {
			font.text = airportName;
		}
	}

	public void setIsDestination () {

		isDestination = true;

		if (normalMarker != null) {
			normalMarker.SetActive (false);
		}

		missionMarker.gameObject.SetActive (true);
	}

	public void setPointerArrow (bool isBehindAirplane, bool left) {

		if (isDestination) {
			missionMarker.setArrowMarker (isBehindAirplane, left);
		}
	}
}
