/*
 * Throttle slider running from the reverse limit up to full. Values within 0.08 of zero snap to 0.
 * It updates a fill bar that starts at 0 at the minimum, a percent or REV label, and the facade.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDThrottle : TGAircraftDependency
{
	public	Image				sliderBackground;
	public	Slider				slider;
	public	UIBitmapFont	valueText;

	public	override	void	aircraftOnScene()
	{
		slider.minValue = TGAircraftFacade.MAX_POWER_REVERSE;
	}

	public	void	onValueChange()
	{
		slider.value = Mathf.Abs (slider.value) < 0.08f ? 0 : slider.value;

		sliderBackground.fillAmount = slider.value + Mathf.Abs (TGAircraftFacade.MAX_POWER_REVERSE);

		int value = (int) (slider.value * 100);
		valueText.text = value < 0 ? "REV" : value+" %";

		TGAircraftFacade.changeThrottle(slider.value);
	}

}
