/*
 * Switches the HUD into a paused map view. Entering hides the flight camera and every root child
 * except Layout, then shows the earth camera and info panel. It also places the mini airplane,
 * draws the route between the two airports and pauses the game. Leaving unpauses, brings back the
 * flight camera and the saved hud item states, and turns the earth camera off. Scene objects are
 * found with FindObjectOfType and cached in the private fields.
 */
using UnityEngine;

public class HUDGPS : HUDButtonToggle {

	public GameObject infos;

	private TGGameManager gameManager;

	public GameObject[] hudItems;
	/// <summary>
	/// Snapshot of each hud item's activeSelf, in the same order as hudItems; it is filled by
	/// onEnable and set back to null by onDisable, which skips the restore while it is null.
	/// </summary>
	private bool[] hudItemsEnabled;

	private TGGameCamera gameCamera;

	private ScaleToMiniMap miniAirplaneScript;
	private TGDrawRoute routeScript;

	private Transform toAirport;
	private Transform fromAirport;
	private GameObject miniAirplane;

	public override void changeValue() {

		gameManager.earthCamera.enabled = true;

	}

	public override void onEnable() {		

		hudItemsEnabled = new bool[hudItems.Length];

		if (gameCamera == null) {
			gameCamera = FindObjectOfType<TGGameCamera>();
		}

		if (gameCamera != null) {
			gameCamera.gameObject.SetActive(false);
		}

		for (int i = 0; i < hudItems.Length; i++) {

			// The state is read before the item is hidden; reading it afterwards would restore
			// every item as inactive.
			hudItemsEnabled[i]	= hudItems[i].gameObject.activeSelf;
			hudItems[i].gameObject.SetActive(false);
		}

		// All direct children of the root except one named Layout are hidden; onDisable
		// reactivates every one of them, since no earlier state is kept for these.
		foreach (Transform hudItem in transform.root) {

			if (hudItem.name != "Layout") {

				hudItem.gameObject.SetActive(false);
			}
		}

		if (gameManager == null) {
			gameManager = FindObjectOfType<TGGameManager>();
		}

		if (gameManager != null) {
			
			gameManager.earthCamera.transform.parent.gameObject.SetActive(true);
			gameManager.earthCamera.enabled = true;
			gameManager.earthCamera.GetComponent<AudioListener>().enabled = true;
			gameManager.gpsState = true;
		}

		infos.gameObject.SetActive(true);

		// miniAirplane doubles as an initialized flag, so the lookups, route setup and airport
		// resolution run only on the first enable.
		if (miniAirplane == null) {

			miniAirplaneScript = FindObjectOfType<ScaleToMiniMap>();
			miniAirplane = miniAirplaneScript.gameObject.transform.GetChild(0).GetChild(0).gameObject;
			miniAirplane.SetActive(true);
			miniAirplaneScript.target = FindObjectOfType<TGAircraft>().gameObject.transform;

			routeScript = FindObjectOfType<TGDrawRoute>();
			routeScript.Initialize();

			toAirport = FindObjectOfType<TGGameManager>().toAirport;
			fromAirport = FindObjectOfType<TGGameManager>().fromAirport;

			// The second underscore-separated segment of each airport name picks the matching
			// object under the earth menu; a name with no underscore throws, and a missing object
			// gives a null reference.
			toAirport = GameObject.Find("EarthMenu/DUBAI_AIRPORTS/"+toAirport.name.Split(new char[]{'_'})[1]).transform;
			fromAirport = GameObject.Find("EarthMenu/DUBAI_AIRPORTS/"+fromAirport.name.Split(new char[]{'_'})[1]).transform;

		}

		miniAirplaneScript.UpdatePositionAndRotation();
		routeScript.UpdateRoute(fromAirport, toAirport, miniAirplane.transform);

		TGTools.PauseGame(true);
	}

	private void EnableCamera() {
		gameManager.earthCamera.enabled = true;
		gameManager.earthCamera.GetComponent<AudioListener>().enabled = true;
	}

	public override void onDisable() {

		TGTools.PauseGame(false);

		if (gameCamera == null) {
			gameCamera = FindObjectOfType<TGGameCamera>();
		}

		if (gameCamera != null) {
			gameCamera.gameObject.SetActive(true);
		}

		if (hudItemsEnabled != null) {
		
			for (int i = 0; i < hudItems.Length; i++) {

				hudItems[i].gameObject.SetActive(hudItemsEnabled[i]);
			}
		}

		foreach (Transform hudItem in transform.root) {
			hudItem.gameObject.SetActive(true);
		}

		if (gameManager == null) {
			gameManager = FindObjectOfType<TGGameManager>();
		}

		if (gameManager != null) {
			gameManager.earthCamera.GetComponent<AudioListener>().enabled = false;
			gameManager.earthCamera.enabled = false;
			gameManager.earthCamera.transform.parent.gameObject.SetActive(false);
			gameManager.gpsState = false;
		}

		hudItemsEnabled = null;
		infos.gameObject.SetActive(true);
	}
}
