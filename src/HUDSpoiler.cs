/*
 * Spoiler toggle that writes ON or OFF to its label and sends the state to the facade.
 */
using System;
using UnityEngine;

public class HUDSpoiler : HUDButtonToggle
{
	public override void	onEnable()
	{
	}

	public override void	onDisable()
	{
	}

	public override	void	changeValue()
	{
		// When on for an aircraft without spoilers, shows a tip, calls onClick and returns without
		// touching the label or the facade.
		if (this.isEnable && ! TGAircraft.aircraft.aircraftInfo.haveSpoiler)
		{
			HUDTip.setText ("Unable to use SPOILERS.");
			this.onClick ();
			return;
		}

		this.valueText.text = "SPOILER" + Environment.NewLine + (this.isEnable ? "ON" : "OFF");

		TGAircraftFacade.setSpoiler(this.isEnable);
	}
}
