/*
 * Pause menu. pause saves the time scale, stops time and audio, and brings the menu to the front.
 * resume restores the saved scale and calls changeState on hudMenu, whose onDisable hides this
 * menu. Controls and weather panels swap in without resuming, so time stays stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDPause : MonoBehaviour {

	private	float		bkpTime;
	public	HUDMenu		hudMenu;

	public	GameObject	hudControl;
	public	GameObject	hudWeather;

	public	Slider		sliderSimulationRate;
	public	Image		barHorizontal;
	public	UIBitmapFont lblSimulationRate;

	public void onCalibrate() {

		CalibrationManager.Calibrate ();
		resume ();
	}

	public	void		OnControls()
	{
		this.hudControl.SetActive (true);
		base.gameObject.SetActive (false);
	}

	public	void		onWeatherTime()
	{
		this.hudWeather.SetActive (true);
		base.gameObject.SetActive (false);
	}

	public	void		onResume()
	{
		resume ();
	}
	public	void		onQuit()
	{
		TGAircraftFacade.returnT0MainMenu();
		AudioListener.pause = false;
	}

	public	void		pause()
	{
		this.bkpTime = Time.timeScale;
		Time.timeScale = 0;
		AudioListener.pause = true;

		transform.SetAsLastSibling ();
		transform.parent.SetAsLastSibling ();
	}

	private void		resume()
	{
		Time.timeScale = bkpTime;
		this.hudMenu.changeState();
		AudioListener.pause = false;
	}

	public void changeValueSimulationRate() {
		float slideValue = sliderSimulationRate.value;

		// Maps slider 0..1 to a rate of 1..6, e.g. 0 gives 1, 0.5 gives 3 and 1 gives 6; the rate
		// is stored in bkpTime, so it takes effect on resume.
		int value = (int) TGStaticsAndTools.clamp ((int)((slideValue + 0.10f) / 0.16f), 1f, 6f);

		lblSimulationRate.text = value + "x";
		barHorizontal.fillAmount =  sliderSimulationRate.value;

		bkpTime = value;
	}
}
