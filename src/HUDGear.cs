/*
 * Gear button that swaps its clicked and normal images. Clicks are rejected on fixed gear or while
 * grounded, and a blocked gear flashes the label red. Otherwise the button toggles and rewrites
 * the label before calling the facade.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HUDGear : MonoBehaviour {

	public bool startEnable;

	public Image clicked;
	public Image normal;

	public UIBitmapFont valueText;

	[HideInInspector] public bool isEnable;

	public bool isSwitch = true;



	private void Awake () {

		// disable runs first so both images start in a known state before startEnable may switch
		// them on.
		disable();

		if (startEnable) {
			enable ();
		}
	}


	private void Start () {
		
	}


	public void onClick () {

		if ( ! TGAircraft.aircraft.aircraftInfo.haveGear) {
			HUDTip.setText ("This is a fixed GEAR");
			return;
		}

		if (TGAircraft.aircraft.wheelsManager.isGrounded ()) {
			return;
		}

		if ( ! TGAircraftFacade.isGearBlocked ()) {
			
			changeState ();

		} else {

			valueText.color = Color.red;
			// Invoke runs on scaled time, so while the game is paused the label stays red until
			// time moves again.
			Invoke ("returnToWhite", 0.1f);
		}
	}

	private void returnToWhite() {
		valueText.color = Color.white;
	}

	public void enable () {

		clicked.enabled = true;
		normal.enabled = false;
		isEnable = true;

		onEnable ();
	}

	public void disable () {

		clicked.enabled = false;
		normal.enabled = true;
		isEnable = false;

		onDisable ();
	}

	public void changeState () {

		if (isEnable) {
			disable ();
		} else {
			enable ();
		}

		changeValue ();
	}

	public void onEnable () {

	}

	public void onDisable () {

	}

	public void changeValue () {

		valueText.text = "GEAR"+ System.Environment.NewLine+ (isEnable ? "UP" : "DOWN");

		TGAircraftFacade.setGearDown ();
	}
}
