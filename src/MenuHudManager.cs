/*
 * Runs the hangar menu: it spawns the aircraft chosen in the menu scroll into the hangar, aims the
 * orbit camera at it or at a standing pilot, switches between the hangar view and the Earth
 * mission view, and slides the HUD panels in and out. A menu selection event reaches
 * MenuItemToSelect, which destroys the previous aircraft and starts CreateAirplaneOnMenu. That
 * coroutine spawns and strips the prefab, then schedules CreateMirror about one frame later. The
 * play event works in two steps: a press in the hangar view switches to the Earth view, and a
 * press in the Earth view loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;


public class MenuHudManager : MonoBehaviour
{
	public Transform spawnPoint;
	public GameObject hud3Person;
	public GameObject pilotMale;
	public RectTransform hudDescriptionAircraft;
	public RectTransform hudMissions;
	public RectTransform hudBottonAircrafts;
	public RectTransform hudHeaderAircrafts;
	public RectTransform hudOptions;
	public Image selectedAirplane;
	/// <summary>
	/// Starting HUD offsets captured in Start and used as resting bounds in Update: index 0 is the
	/// header y, 1 the bottom bar y, 2 the description x, 3 the missions x and 4 the options x.
	/// </summary>
	float[] firstPosition;

	/// <summary>
	/// The explicit values keep every member unique across 0 to 10: LEARJET_75_BLACK_VIP is 7,
	/// BARON_G85 restarts the count at 3 so A380, A319 and A321 take 4, 5 and 6, and BOEING_757
	/// resumes at 8.
	/// </summary>
	public enum Aircrafts
	{
		CESSNA,
		A318,
		LEARJET_60xl,
		LEARJET_75_BLACK_VIP = 7,
		BARON_G85 = 3,
		A380,
		A319,
		A321,
		BOEING_757 = 8,
		EMBRAER_170,
		BOEING_747_VC25}
	;

	/// <summary>
	/// Static, so it is shared by every instance; Start resets it to false and button3PersonClick
	/// flips it.
	/// </summary>
	public static bool is3PersonActive = false;

	GameObject aircraft;
	MenuCameraOrbit orbitCam;
	TextAsset listaAvioes;
	TGAircraftInfo info;
	MenuDescription menuDescription;
	public MenuScroll scroll;
	public GameObject hangar;
	public GameObject hangarCamera;
	public Camera earthCamera;
	public GameObject layoutDescription;
	public GameObject layoutMission;
	public GameObject hangarBackButton;
	public GameObject thirdPersonButton;
	public Image backgroundFade;
	public Cubemap cubemapHangar;
	public Cubemap cubemapDay;
	public Cubemap cubemapNight;
	TGAircraftCreator creator;
	public MenuMissions menuMissions;
	/// <summary>
	/// Physics step saved in Awake, before MenuItemToSelect sets it to 1, and written back by
	/// CreateMirror.
	/// </summary>
	float oldFixedDelta;
	Vector2 desloc = Vector2.zero;

	// Use this for initialization
	void Awake ()
	{
		oldFixedDelta = Time.fixedDeltaTime;
	}
	void Start ()
	{
		glows = FindObjectsOfType<MenuGlowLookAt> ();
		// Starts in the hangar view, with the hangar camera on and the Earth camera and its
		// listener off.
		HangarPressed ();
		TGMenuItemButton.onMenuItemSelected += MenuItemToSelect;
		TGMenuBuyButton.onPlayPressed += PlayPressed;


		firstPosition = new float[5];
		firstPosition [0] = hudHeaderAircrafts.anchoredPosition.y;
		firstPosition [1] = hudBottonAircrafts.anchoredPosition.y;
		firstPosition [2] = hudDescriptionAircraft.anchoredPosition.x;
		firstPosition [3] = hudMissions.anchoredPosition.x;
		firstPosition [4] = hudOptions.anchoredPosition.x;

		menuDescription = GetComponentInChildren<MenuDescription> ();
		readAirplanes ();

		orbitCam = FindObjectOfType<MenuCameraOrbit> ();
		is3PersonActive = false;
	}

	/// <summary>
	/// The events are static, so they are unsubscribed here to stop them calling into a destroyed
	/// manager.
	/// </summary>
	void OnDestroy ()
	{
		TGMenuItemButton.onMenuItemSelected -= MenuItemToSelect;
		TGMenuBuyButton.onPlayPressed -= PlayPressed;
	}

	public void PlayPressed (string bundle)
	{
		// Second stage: the Earth view is already active, so the current aircraft gets the day and
		// night cubemaps in place of the hangar one before the game scene loads.
		if (earthCamera.enabled) {

			creator.airplane.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeDay", cubemapDay);
			creator.airplane.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeNight", cubemapNight);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeDay", cubemapDay);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeNight", cubemapNight);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetFloat ("_ShadowIntensity", 0);

		
			TGTools.LoadScene ("GameScene");


		} else {
			
			// First stage: the reverse of HangarPressed, showing the mission list and route view
			// and hiding the third-person controls.
			hangarCamera.SetActive (false);
			earthCamera.enabled = true;
			earthCamera.GetComponent<AudioListener> ().enabled = true;
			layoutDescription.SetActive (false);
			layoutMission.SetActive (true);
			hangarBackButton.SetActive (true);
			thirdPersonButton.SetActive (false);
			hud3Person.SetActive (false);
			hudOptions.gameObject.SetActive (true);
			selectedAirplane.gameObject.SetActive (true);
			MenuGlowLookAt.execute = false;
		}
	}

	public void HangarPressed ()
	{
		hangarCamera.SetActive (true);
		earthCamera.enabled = false;
		earthCamera.GetComponent<AudioListener> ().enabled = false;
		layoutDescription.SetActive (true);
		layoutMission.SetActive (false);
		hangarBackButton.SetActive (false);
		thirdPersonButton.SetActive (true);
		hud3Person.SetActive (is3PersonActive);
		hudOptions.gameObject.SetActive (false);
		selectedAirplane.gameObject.SetActive (false);
	}

	public void MenuItemToSelect (string bundle)
	{
		// Glow look-at updates in Update stop while the aircraft is replaced.
		MenuGlowLookAt.execute = false;
		// The fixed step is stretched to one second while the aircraft spawns, and CreateMirror
		// restores the value saved in Awake.
		Time.fixedDeltaTime = 1;
		// update3PersonState may parent the orbit camera under this aircraft, so the camera and
		// its dummie are detached first, or Destroy would take them down with it.
		if (aircraft != null) {
			orbitCam.transform.parent = null;
			orbitCam.dummie.parent = null;
			Destroy (aircraft);
		}


		if (orbitCam == null) {
			orbitCam = FindObjectOfType<MenuCameraOrbit> ();
		}
		aircraft = null;
		// Cancels a creation still pending from an earlier selection (and its mirror) so two
		// aircraft are never spawned.
		StopAllCoroutines ();
		CancelInvoke ("CreateMirror");
		StartCoroutine (CreateAirplaneOnMenu (bundle));
	}

	IEnumerator CreateAirplaneOnMenu (string bundle)
	{
		// The collection runs between two end-of-frame waits, after the aircraft destroyed in
		// MenuItemToSelect is gone.
		yield return new WaitForEndOfFrame ();
		System.GC.Collect ();
		yield return new WaitForEndOfFrame ();

		// If no prefab matches the bundle under Resources/Aircraft, nothing is spawned, no mirror
		// is scheduled and the description is left as it was.
		GameObject prefabAircraft = Resources.Load ("Aircraft/" + bundle) as GameObject;

		if (prefabAircraft != null) {
			aircraft = TGStaticsAndTools.InstantiateAtZero (prefabAircraft, hangar.transform);
			// The flight behaviour, rigidbody motion, onboard cameras and destroy handler are
			// switched off or removed so the aircraft stands still as a display model.
			aircraft.GetComponent<TGAircraft> ().enabled = false;
			aircraft.name = bundle;
			aircraft.transform.position = spawnPoint.position;

			// Lights and volume lights are pointed at the orbit camera so they track the menu
			// view.
			TGLight[] lights = aircraft.GetComponentsInChildren<TGLight> ();
			for (int i = 0; i < lights.Length; i++) {
				lights [i].cameraTransform = orbitCam.transform;
			}

			TGVolumeLight[] volumeLights = aircraft.GetComponentsInChildren<TGVolumeLight> ();
			for (int i = 0; i < volumeLights.Length; i++) {
				volumeLights [i].cameraTransform = orbitCam.transform;
			}

			Transform cameras = aircraft.transform.Find ("CAMERAS");
			Destroy (cameras.gameObject);
		
			info = aircraft.GetComponent<TGAircraftInfo> ();

			aircraft.GetComponent<Rigidbody> ().isKinematic = true;

			creator = aircraft.GetComponent<TGAircraftCreator> ();
			creator.particleShuriken.SetActive (false);
			// Both reflection slots use the hangar cubemap while in the menu; PlayPressed swaps in
			// day and night before play.
			creator.airplane.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeDay", cubemapHangar);
			creator.airplane.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeNight", cubemapHangar);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeDay", cubemapHangar);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetTexture ("_CubeNight", cubemapHangar);
			creator.opacity.GetComponent<SkinnedMeshRenderer> ().material.SetFloat ("_ShadowIntensity", 0);
			// With aircraft, info and creator now set, the camera can be placed for the current
			// view mode.
			update3PersonState ();

			// An aircraft with no airline liveries shows its cargo opacity object, when it has
			// one, in place of the regular one.
			if (info.liveryAirlines.Length <= 0) {
				creator.opacity.SetActive (false);
				if (creator.opacityCargo != null)
					creator.opacityCargo.SetActive (true);
			} else {
				creator.opacity.SetActive (true);
				if (creator.opacityCargo != null)
					creator.opacityCargo.SetActive (false);
			}

			TGDestroyAircraft destroyAircraft = aircraft.GetComponentInChildren<TGDestroyAircraft> ();
			Destroy (destroyAircraft);

			menuDescription.selectAircraft (TGInApps.getTGInAppPurchase (bundle));

		
			// The fade image is reset to opaque black to cover the swap, and CreateMirror fades it
			// out.
			backgroundFade.gameObject.SetActive (false);
			backgroundFade.gameObject.SetActive (true);
			backgroundFade.color = new Color (0, 0, 0, 1);
			// CreateMirror is delayed by one frame's duration, so it runs roughly a frame after
			// the aircraft is set up.
			Invoke ("CreateMirror", Time.deltaTime);

		}
		yield return null;

	}

	void CreateMirror ()
	{

		// Removes wheels, colliders and rigidbody to leave a static model; the Find calls expect
		// WHEELS and COLLIDERS children on every aircraft prefab.
		Destroy (aircraft.transform.Find ("WHEELS").gameObject);
		Destroy (aircraft.transform.Find ("COLLIDERS").gameObject);
		Destroy (aircraft.GetComponent<Rigidbody> ());
		Time.fixedDeltaTime = oldFixedDelta;
		TGAircraftCreator aircraftCreator = aircraft.GetComponent<TGAircraftCreator> ();

		// A clone of the model is parented under the aircraft at its position and given its own
		// name, and TGMirror on the clone turns on the mirror effect.
		GameObject mirror = GameObject.Instantiate (aircraftCreator.model.gameObject, aircraft.transform.position, Quaternion.identity, aircraft.transform);
		mirror.name = "Model(mirror)";
		TGMirror mi = mirror.GetComponent<TGMirror> ();
		mi.activateMirrors ();
		// Fades the black overlay from opaque to clear over one second, following time scale.
		backgroundFade.CrossFadeAlpha (0, 1, false);
	}

	/// <summary>
	/// Returns the first material of the skinned mesh renderer, or of the mesh renderer when there
	/// is no skinned one.
	/// </summary>
	Material getMaterial (GameObject obj)
	{
		Material mat = null;

		SkinnedMeshRenderer sM = obj.GetComponent<SkinnedMeshRenderer> ();

		if (sM == null) {
			MeshRenderer mR = obj.GetComponent<MeshRenderer> ();
			mat = mR.materials [0];
		} else {
			mat = sM.materials [0];
		}

		return mat;
	}

	/// <summary>
	/// Collects the aircraft entries from TGInApps.INAPPS, orders them by ascending
	/// customData.posicao and hands them to the scroll, which builds one button each.
	/// </summary>
	void readAirplanes ()
	{
		scroll = GetComponentInChildren<MenuScroll> ();
		List<TGInAppPurchase> airplanes = new List<TGInAppPurchase> ();

		for (int i = 0; i < TGInApps.INAPPS.Length; i++) {
			if (TGInApps.INAPPS [i].customData.isAircraft)
				airplanes.Add (TGInApps.INAPPS [i]);
		}

		airplanes.Sort ((x, y) => x.customData.posicao.CompareTo (y.customData.posicao));

		scroll.createButtons (airplanes.ToArray ());
	}

	public void button3PersonClick ()
	{
		// Flips the mode and applies it at once, which also moves the pilot and camera if an
		// aircraft is spawned.
		is3PersonActive = !is3PersonActive;
		update3PersonState ();
	}

	bool moverHudPraFora;
	bool mover;
	int max;
	float speed;
	MenuGlowLookAt[] glows;
	/// <summary>
	/// Each frame, every HUD panel moves one step toward its off-screen limit while third person is
	/// on or MenuClickOnUI.clickOnAir is set, and otherwise back toward its resting position from
	/// firstPosition, clamped at both ends.
	/// </summary>
	void Update ()
	{


		if (MenuGlowLookAt.execute) {
			for (int i = 0; i < glows.Length; i++) {
				glows [i].LookUpdate ();
			}
		}

		max = 500;
		// The step is 1200 units per second; at 60 frames per second that is 20 per frame, and the
		// missions panel moves 1.5 times as fast, 30 per frame.
		speed = 1200 * Time.deltaTime;

		moverHudPraFora = MenuClickOnUI.clickOnAir;
		mover = is3PersonActive || moverHudPraFora;
		// Missions panel: slides left down to -700 and back up to its resting x.
		max = 700;
		speed *= 1.5f;
		desloc = hudMissions.anchoredPosition;
		desloc.x += mover ? -speed : speed;
		desloc.x = desloc.x >= firstPosition [3] ? firstPosition [3] : desloc.x;
		desloc.x = desloc.x <= -max ? -max : desloc.x;
		hudMissions.anchoredPosition = desloc;
		speed /= 1.5f;
	
		// Options panel moves the other way, right up to 1200 when hiding and down to its resting
		// x when returning.
		max = 1200;
		desloc = hudOptions.anchoredPosition;
		desloc.x -= mover ? -speed : speed;
		desloc.x = desloc.x <= firstPosition [4] ? firstPosition [4] : desloc.x;
		desloc.x = desloc.x >= max ? max : desloc.x;
		hudOptions.anchoredPosition = desloc;
	
		// Description and bottom bar share the 500 limit, hiding left to -500 and down to -500.
		max = 500;
		desloc = hudDescriptionAircraft.anchoredPosition;
		desloc.x += mover ? -speed : speed;
		desloc.x = desloc.x >= firstPosition [2] ? firstPosition [2] : desloc.x;
		desloc.x = desloc.x <= -max ? -max : desloc.x;
		hudDescriptionAircraft.anchoredPosition = desloc;



		desloc = hudBottonAircrafts.anchoredPosition;
		desloc.y += mover ? -speed : speed;
		desloc.y = desloc.y >= firstPosition [1] ? firstPosition [1] : desloc.y;
		desloc.y = desloc.y <= -max ? -max : desloc.y;
		hudBottonAircrafts.anchoredPosition = desloc;

		// Header mirrors the bottom bar, rising to 500 when hidden.
		desloc = hudHeaderAircrafts.anchoredPosition;
		desloc.y -= mover ? -speed : speed;
		desloc.y = desloc.y <= firstPosition [0] ? firstPosition [0] : desloc.y;
		desloc.y = desloc.y >= max ? max : desloc.y;
		hudHeaderAircrafts.anchoredPosition = desloc;
	}

	/// <summary>
	/// Shows the third-person HUD and pilot to match is3PersonActive, then rebuilds the orbit
	/// camera rig; the camera is disabled during setup and re-enabled after resetCamera.
	/// </summary>
	public void update3PersonState ()
	{
		hud3Person.SetActive (is3PersonActive);
		pilotMale.SetActive (is3PersonActive);
		// Until the aircraft is spawned there is nothing to place; its spawn calls this again.
		if (aircraft == null)
			return;
		orbitCam.enabled = false;
		
		if (is3PersonActive) {

			// The pilot stands off the aircraft by distances scaled to the wingspan, along world
			// axes because its rotation is zeroed first: with aircraftSizeWings 40 that is 30
			// forward and 10 right, then it turns to face the aircraft.
			pilotMale.transform.position = aircraft.transform.position;
			pilotMale.transform.eulerAngles = Vector3.zero;
			pilotMale.transform.position += pilotMale.transform.forward * (info.aircraftSizeWings * 0.75f);
			pilotMale.transform.position += pilotMale.transform.right * (info.aircraftSizeWings / 4);
			pilotMale.transform.LookAt (aircraft.transform);
			// The camera is placed relative to the pilot's Cog child, 5 back and 3 up, then
			// retargeted at TargetCamera while Cog stays its parent.
			orbitCam.target = pilotMale.transform.FindChild ("Cog");
		
			orbitCam.transform.parent = orbitCam.target;
			orbitCam.transform.localPosition = Vector3.zero;
			orbitCam.transform.position += orbitCam.target.forward * -5;
			orbitCam.transform.position += orbitCam.target.up * 3;
		
			orbitCam.target = pilotMale.transform.FindChild ("TargetCamera");

			// Third person allows a pitch range from -20 to 30, while the aircraft view keeps a
			// minimum of 1.
			orbitCam.minY = -20;
			orbitCam.maxY = 30;

			orbitCam.isOn3Person = true; 

			orbitCam.transform.LookAt (orbitCam.target);

		} else {
		
			// The camera is parented to CenterOfMass and offset by the wingspan: with
			// aircraftSizeWings 40 that is 40 forward, 10 right and about 6.7 up.
			orbitCam.target = aircraft.transform.FindChild ("CenterOfMass");
		
			orbitCam.transform.parent = orbitCam.target;
			orbitCam.transform.localPosition = Vector3.zero;
			orbitCam.transform.position += orbitCam.target.forward * info.aircraftSizeWings;
			orbitCam.transform.position += orbitCam.target.right * info.aircraftSizeWings / 4;
			orbitCam.transform.position += orbitCam.target.up * info.aircraftSizeWings / 6;
			orbitCam.minY = 1;
			orbitCam.maxY = 30;
			orbitCam.isOn3Person = false;
			orbitCam.transform.LookAt (orbitCam.target);
		}
	
		orbitCam.resetCamera ();
		orbitCam.enabled = true;
	}
		
}
