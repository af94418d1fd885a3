/*
 * Trim toggle that shows its slider while on. Moving the slider flips the orange bar's height,
 * labels the percentage and sends the trim to the facade.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDTrim : HUDButtonToggle
{
	public Slider sliderTrim;
	public RectTransform imageOrange;

	private	Vector3	desloc;

	public override void onEnable ()
	{
		sliderTrim.gameObject.SetActive (true);
	}

	public override void onDisable ()
	{
		sliderTrim.gameObject.SetActive (false);
	}

	public void onSlideChange () {

		this.changeValue ();
	}


	public	override void	changeValue()
	{
		float	value = this.sliderTrim.value;

		desloc = imageOrange.localScale;
		desloc.y = -value;
		imageOrange.localScale = desloc;

		// e.g. 0.25 gives 25% and -0.5 gives -50%.
		this.valueText.text = (value == 0) ? "0 %" : ((int) (value * 100))+"%";

		TGAircraftFacade.setTrim(value);
	}
}
