/*
 * Toggle button that switches the light chosen in luz on or off through the aircraft facade.
 */
using UnityEngine;

public class HUDLightsSet : HUDButtonToggle
{
	public	TGAircraftFacade.Lights	luz;

	public	override	void	changeValue()
	{
	}

	public	override	void	onEnable()
	{
		TGAircraftFacade.changeLight(this.luz, true);
	}

	public	override	void	onDisable()
	{
		TGAircraftFacade.changeLight(this.luz, false);
	}
}
