/*
 * Weather and time panel. Values load from PlayerPrefs under the WEATHER_ prefix and are shown
 * through sliders, steppers and four weather buttons. On resume they are saved and handed to the
 * weather change target, and the pause menu is resumed. Each slider callback turns the slider's
 * position into an integer and updates its label and fill bar. The date steppers chain year to
 * month to day so the day stays valid.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HUDWeaterTime : MonoBehaviour {

	public HUDPause hudPause;


	public Slider sliderVisibility;
	public Slider sliderWindSpeed;
	public Slider sliderWindDirection;
	public Slider sliderTurbulence;
	public Slider sliderTemperature;

	public Image barVisibility;
	public Image barWindSpeed;
	public Image barWindDirection;
	public Image barTurbulence;
	public Image barTemperature;

	public Image clearNormal;
	public Image clearSelected;

	public Image fewNormal;
	public Image fewSelected;

	public Image scatteredNormal;
	public Image scatteredSelected;

	public Image stormNormal;
	public Image stormSelected;


	/// <summary>
	/// Selected weather: 0 clear, 1 few, 2 scattered, 3 storm, as set by setWeather.
	/// </summary>
	[HideInInspector]
	public int weather;

	/// <summary>
	/// hour cycles 1..12 and minute 0..59; amPm is 1 for AM and -1 for PM; month is 0-based, 0..11,
	/// and indexes monthNames.
	/// </summary>
	[HideInInspector]
	public int hour;
	[HideInInspector]
	public int minute;
	[HideInInspector]
	public int amPm;
	[HideInInspector]
	public int month;
	[HideInInspector]
	public int day;
	[HideInInspector]
	public int year;

	[HideInInspector]
	public int valueVisibility;
	[HideInInspector]
	public int valueWindSpeed;
	[HideInInspector]
	public int valueWindDirection;
	[HideInInspector]
	public int valueTurbulence;
	[HideInInspector]
	public int valueTemperature;

	public UIBitmapFont textHour;
	public UIBitmapFont textMinute;
	public UIBitmapFont textAmPm;
	public UIBitmapFont textMonth;
	public UIBitmapFont textDay;
	public UIBitmapFont textYear;

	public UIBitmapFont textValueVisibility;
	public UIBitmapFont textValueWindSpeed;
	public UIBitmapFont textValueWindDirection;
	public UIBitmapFont textValueTurbulence;
	public UIBitmapFont textValueTemperature;

	public HUDWeatherChange weatherChange;

	public static string prefixWeather = "WEATHER_";

	private string[] monthNames = {"JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY", "JUNE", "JULY", "AUGUST", "SEPTEMBER", "OCTOBER", "NOVEMBER", "DECEMBER"};
	private string[] turbulenceNames = {"None", "Light", "Moderate", "Severe", "Extreme"};


	void Start () {

		loadAll ();
		print ("Setou valores");
	

		// Each change call with 0 keeps its value and only formats the label. changeYear already
		// runs changeMonth and changeDay, and DateTime.DaysInMonth needs a year in 1..9999.
		changeYear (0);
		changeMonth (0);
		changeDay (0);
		changeAMPM (0);
		changeHour (0);
		changeMinute (0);

		// Stored values go back to slider positions using the same ranges as the callbacks: 50000
		// m, 45 kts, 360 degrees and 70 C.
		sliderVisibility.value = valueVisibility / 50000f;
		sliderWindSpeed.value = valueWindSpeed / 45f;
		sliderWindDirection.value = valueWindDirection / 360f;
		// Turbulence is stored as an index, while the slider maps 0..1 across the five names.
		sliderTurbulence.value = valueTurbulence / (float) turbulenceNames.Length;
		sliderTemperature.value = (valueTemperature) / 70f;

		// The callbacks then re-derive the integer values and refresh labels and bars from those
		// positions.
		onChangeVisibility();
		onChangeWindSpeed();
		onChangeWindDirection();
		onChangeTurbulence();
		onChangeTemperature();

		// A stored weather outside 0..3 leaves every button unselected and makes weather 3.
		setWeather (weather == 0, weather == 1, weather == 2, weather == 3);


	}


	/// <summary>
	/// Temperature and turbulence use WIND_ keys that loadAll reads back, so the two lists must
	/// change together. Only wind speed, wind direction and turbulence are also pushed to the
	/// facade.
	/// </summary>
	public void saveAll() {

		PlayerPrefs.SetInt (prefixWeather + "HOUR", hour);
		PlayerPrefs.SetInt (prefixWeather + "MINUTE", minute);
		PlayerPrefs.SetInt (prefixWeather + "AMPM", amPm);
		PlayerPrefs.SetInt (prefixWeather + "MONTH", month);
		PlayerPrefs.SetInt (prefixWeather + "DAY", day);
		PlayerPrefs.SetInt (prefixWeather + "YEAR", year);

		PlayerPrefs.SetInt (prefixWeather + "WEATHER", weather);
		PlayerPrefs.SetInt (prefixWeather + "VISIBILITY", valueVisibility);
		PlayerPrefs.SetInt (prefixWeather + "WIND_SPEED", valueWindSpeed);
		PlayerPrefs.SetInt (prefixWeather + "WIND_DIRECTION", valueWindDirection);
		PlayerPrefs.SetInt (prefixWeather + "WIND_TEMPERATURE", valueTemperature);
		PlayerPrefs.SetInt (prefixWeather + "WIND_TURBULENCE", valueTurbulence);

		PlayerPrefs.Save();

		TGAircraftFacade.windSpeed = valueWindSpeed;
		TGAircraftFacade.windDirection = valueWindDirection;
		TGAircraftFacade.turbulence = valueTurbulence;

	}

	public void loadAll() {
		hour = PlayerPrefs.GetInt (prefixWeather + "HOUR");
		minute = PlayerPrefs.GetInt (prefixWeather + "MINUTE");
		amPm = PlayerPrefs.GetInt (prefixWeather + "AMPM");
		month = PlayerPrefs.GetInt (prefixWeather + "MONTH");
		day = PlayerPrefs.GetInt (prefixWeather + "DAY");
		year = PlayerPrefs.GetInt (prefixWeather + "YEAR");

		weather = PlayerPrefs.GetInt (prefixWeather + "WEATHER");
		valueVisibility = PlayerPrefs.GetInt (prefixWeather + "VISIBILITY");
		valueWindSpeed = PlayerPrefs.GetInt (prefixWeather + "WIND_SPEED");
		valueWindDirection = PlayerPrefs.GetInt (prefixWeather + "WIND_DIRECTION");
		valueTemperature = PlayerPrefs.GetInt (prefixWeather + "WIND_TEMPERATURE");
		valueTurbulence = PlayerPrefs.GetInt (prefixWeather + "WIND_TURBULENCE");
	}

	public void onChangeVisibility() {
		// The value is truncated, e.g. slider 0.5 gives 25000 m.
		valueVisibility = (int) (sliderVisibility.value * 50000f);
		textValueVisibility.text = valueVisibility +" m";
		barVisibility.fillAmount = sliderVisibility.value;
	}


	public void onChangeWindSpeed() {
		valueWindSpeed = (int) (sliderWindSpeed.value * 45f);
		textValueWindSpeed.text = valueWindSpeed + " kts";
		barWindSpeed.fillAmount = sliderWindSpeed.value;
	}

	public void onChangeWindDirection() {
		valueWindDirection = (int) (sliderWindDirection.value * 360f);
		textValueWindDirection.text = ""+ valueWindDirection;
		barWindDirection.fillAmount = sliderWindDirection.value;

	}

	public void onChangeTurbulence() {
		// The five names split the slider into fifths, e.g. 0.5 gives 2, Moderate; 1 gives 5,
		// which is clamped to 4, Extreme.
		valueTurbulence = (int) (turbulenceNames.Length * sliderTurbulence.value);
		valueTurbulence = valueTurbulence >= turbulenceNames.Length ? turbulenceNames.Length - 1 : valueTurbulence <= 0 ? 0 : valueTurbulence;

		textValueTurbulence.text = turbulenceNames[valueTurbulence];
		barTurbulence.fillAmount = sliderTurbulence.value;
	}

	public void onChangeTemperature() {
		valueTemperature = (int) (sliderTemperature.value * 70);
		textValueTemperature.text =valueTemperature +" C";
		barTemperature.fillAmount = sliderTemperature.value;
	}

	/// <summary>
	/// Returns to the pause panel without saving.
	/// </summary>
	public void onBack() {

		if (hudPause != null) {
			hudPause.gameObject.SetActive (true);
		}

		gameObject.SetActive (false);
	}

	public void onResume() {

		// Hour 12 counts as 0; amPm 1 is AM and adds nothing, any other value adds 12, e.g. 3:30 PM
		// gives 15.5 and 12 AM gives 0.
		weatherChange.hourHasToBe = hour % 12 + (amPm == 1 ? 0 : 12) + (minute / 60f);
		// month is 0-based, so adding 1 gives a month in 1..12.
		weatherChange.monthHasToBe = (month + 1) > 12 ? 1 : (month + 1);
		weatherChange.yearHasToBe = year;
		weatherChange.dayHasToBe = day;
		weatherChange.weatherHasToBe = weather;

		// Values are saved before the panel hides and the pause menu resumes, which restores time.
		saveAll ();
		gameObject.SetActive (false);


		if (hudPause != null) {
			hudPause.onResume();
		}
	}

	public void changeWeaterToClear() {
		setWeather (true, false, false, false);
	}

	public void changeWeaterToFew() {
		setWeather (false, true, false, false);
	}

	public void changeWeaterToScattered() {
		setWeather (false, false, true, false);
	}

	public void changeWeaterToStorm() {
		setWeather (false, false, false, true);
	}

	/// <summary>
	/// Each pair shows the selected image for the chosen weather and the normal image for the rest;
	/// the first true flag decides the index.
	/// </summary>
	private void setWeather(bool clear, bool few, bool scattered, bool storm) {

		clearNormal.enabled = clear ? false : true;
		clearSelected.enabled = clear ? true : false;

		fewNormal.enabled = few ? false : true;
		fewSelected.enabled = few ? true : false;

		scatteredNormal.enabled = scattered ? false : true;
		scatteredSelected.enabled = scattered ? true : false;

		stormNormal.enabled = storm ? false : true;
		stormSelected.enabled = storm ? true : false;

		this.weather = clear ? 0 : few ? 1 : scattered ? 2 : 3;
	}

	public void changeHour(int value) {

		// Only the sign of value matters: positive steps up with 12 wrapping to 1, negative steps
		// down with 1 wrapping to 12, and zero keeps the hour.
		hour =  value > 0 ? hour + 1 > 12 ? 1 : hour + 1 :
			value < 0 ? hour - 1 < 1 ? 12 : hour - 1 : hour;

		textHour.text = "" + hour;
	}

	public void changeMinute(int value) {

		minute = value > 0 ? minute + 1 >= 60 ? 0 : minute + 1 :
			value < 0 ? minute - 1 < 0 ? 59 : minute - 1 : minute;

		// Zero-padded, e.g. 5 shows 05.
		textMinute.text = minute < 10 ? "0"+ minute : ""+ minute;
	}

	public void changeAMPM(int value) {

		// 0 keeps the current value; the label shows AM for anything but -1.
		amPm = value == 0 ? amPm : value;
		textAmPm.text = amPm == 1 ? "AM" : amPm == -1 ? "PM" : "AM";
	}

	public void changeYear(int value) {

		// +1 increments without a limit; -1 that would go below 1990 jumps to the current year
		// instead.
		year =  value == 1 ? year + 1 : value == -1 ? year - 1 < 1990 ? DateTime.Today.Year : year - 1 : year;

		textYear.text = ""+ year;

		// Re-clamps the day for the new year, e.g. February 29 becomes 28 in a non-leap year.
		changeMonth (0);
	}


	public void changeMonth(int value) {

		month = value == 1 ? month + 1 >= 12 ? 0 : month + 1 : value == -1 ? month - 1 < 0 ? 11 : month - 1 : month;

		textMonth.text = monthNames[month];

		changeDay (0);
	}

	public void changeDay(int value) {

		// month is 0-based, so 1 is added for DaysInMonth.
		int dias = DateTime.DaysInMonth(year, month +1);

		// Stepping wraps between 1 and the month's length. With zero, a day past the end is pulled
		// back, e.g. 31 becomes 30 in April, while smaller values stay as they are.
		day = value > 0 ? day + 1 > dias ? 1 : day + 1 :
			value < 0 ? day - 1 < 1 ? dias : day - 1 : day > dias ? dias : day;

		textDay.text = ""+ day;
	}
}
