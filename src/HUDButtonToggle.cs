/*
 * Awake always calls disable before anything else, so each subclass's onDisable runs once at
 * start, followed by onEnable when startEnable is set. A click goes through changeState, which
 * flips the images and the flag, runs the matching hook, and only then calls changeValue.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On/off HUD button: the clicked image shows while enabled; subclasses act on the change.
/// </summary>
public abstract class HUDButtonToggle : MonoBehaviour {

	public bool startEnable;

	public Image clicked;
	public Image normal;

	public UIBitmapFont valueText;

	[HideInInspector] public bool isEnable;

	public bool isSwitch = true;



	private void Awake () {

		disable();

		if (startEnable) {
			enable ();
		}
	}


	public void onClick () {

		changeState ();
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

		// changeValue runs after isEnable already holds the new state, so a subclass reading it
		// there sees the value the click produced.
		changeValue ();
	}

	public abstract void onEnable ();

	public abstract void onDisable ();

	public abstract void changeValue ();
}
