/*
 * Sets up and animates the sky's time, date and cloud weather from stored preferences. On first
 * run Awake writes default settings, then reads them back into target values, applies them to the
 * sky at once, and copies the wind settings to TGAircraftFacade's static fields. When a sky is
 * found, updateSky runs every 0.1 s and eases the sky toward the public target fields, which can
 * be changed later; the static isToUpdateSky flag pauses it.
 */
using UnityEngine;

public class HUDWeatherChange : MonoBehaviour {

    /// <summary>
    /// Static, so one switch pauses updateSky on every instance.
    /// </summary>
    public static bool isToUpdateSky = true;
    public float hourHasToBe;
    public int monthHasToBe;
    public int yearHasToBe;
    public int dayHasToBe;
    public int weatherHasToBe;
    int weather;
    TOD_Sky sky;
    TOD_WeatherManager weatherManager;

    void Awake () {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the defaults below are written only
        // while the flag key is absent or zero.
        int virgem = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "VIRGIN");
        if (virgem == 0) {
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "HOUR", 12);
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "MINUTE", 0);
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "AMPM", 1);

            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "MONTH", 6);
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "DAY", 15);
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "YEAR", 2017);

            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WEATHER", 1);

            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "VISIBILITY", 50000); //50km
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_SPEED", 0);
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_DIRECTION", 180); // wind direciton
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_TEMPERATURE", 15); //15 Celsius
            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "WIND_TURBULENCE", 0);

            PlayerPrefs.Save();

            PlayerPrefs.SetInt(HUDWeaterTime.prefixWeather + "VIRGIN", 1); //ready must read playerprefs             
        }

        sky = FindObjectOfType<TOD_Sky>();

        if (sky != null) {
            weatherManager = sky.GetComponent<TOD_WeatherManager>();
            // Scheduled only when a sky exists, which is what lets updateSky use sky directly.
            InvokeRepeating("updateSky", 0.1f, 0.1f);
        }

        var hour = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "HOUR");
        var month = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "MONTH");
        var day = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "DAY");
        var year = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "YEAR");
        // Sentinel that differs from the weather codes 0-3 handled in updateSky, so its first call
        // applies the stored weather.
        weather = 999;
        var ap = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "AMPM");
        // Combines the stored hour with its AMPM flag: hour 3 with AMPM 0 gives 15, and hour 12
        // with AMPM 1 gives 0.
        hourHasToBe = hour % 12 + (ap == 1 ? 0 : 12);
        // Adds one to the stored month and wraps past 12: 6 becomes 7, and 12 becomes 1.
        monthHasToBe = month + 1 > 12 ? 1 : month + 1;
        dayHasToBe = day;
        yearHasToBe = year;
        weatherHasToBe = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WEATHER");

        if (sky != null) {
            // Set directly so the scene starts at the target; later target changes are eased in by
            // updateSky.
            sky.Cycle.Hour = hourHasToBe;
            sky.Cycle.Month = monthHasToBe;
            sky.Cycle.Day = dayHasToBe;
            sky.Cycle.Year = yearHasToBe;
        }

        TGAircraftFacade.windSpeed = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_SPEED");
        TGAircraftFacade.windDirection = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_DIRECTION");
        TGAircraftFacade.turbulence = PlayerPrefs.GetInt(HUDWeaterTime.prefixWeather + "WIND_TURBULENCE");
    }

    void updateSky() {

        if (!isToUpdateSky) return;

        // Weather is applied only when the target changes; the weatherManager check covers a sky
        // without that component.
        if (weather != weatherHasToBe && weatherManager != null) {
            weather = weatherHasToBe;
            // Reset first so that only code 3 ends as a storm; codes outside 0-3 keep a clear
            // atmosphere and leave the clouds unchanged.
            weatherManager.Atmosphere = TOD_WeatherManager.AtmosphereType.Clear;

            switch (weather) {
                case 0: weatherManager.Clouds = TOD_WeatherManager.CloudType.None; break;
                case 1: weatherManager.Clouds = TOD_WeatherManager.CloudType.Few; break;
                case 2: weatherManager.Clouds = TOD_WeatherManager.CloudType.Scattered; break;
                case 3:
                    weatherManager.Clouds = TOD_WeatherManager.CloudType.Overcast;
                    weatherManager.Atmosphere = TOD_WeatherManager.AtmosphereType.Storm;
                    break;
            }
        }

        // Steps a quarter hour per tick while at least an hour away, so it stops short: going from
        // 6 toward 15 takes 33 ticks (about 3.3 s) and rests at 14.25.
        if (Mathf.Abs(sky.Cycle.Hour - hourHasToBe) >= 1) {
            sky.Cycle.Hour = sky.Cycle.Hour < hourHasToBe ? sky.Cycle.Hour + 0.25f : sky.Cycle.Hour - 0.25f;
        }

        // Month, day and year move one unit per tick until they match.
        if (Mathf.Abs(sky.Cycle.Month - monthHasToBe) >= 1) {
            sky.Cycle.Month = sky.Cycle.Month < monthHasToBe ? sky.Cycle.Month + 1 : sky.Cycle.Month - 1;
        }

        if (Mathf.Abs(sky.Cycle.Day - dayHasToBe) >= 1) {
            sky.Cycle.Day = sky.Cycle.Day < dayHasToBe ? sky.Cycle.Day + 1 : sky.Cycle.Day - 1;
        }

        if (Mathf.Abs(sky.Cycle.Year - yearHasToBe) >= 1) {
            sky.Cycle.Year = sky.Cycle.Year < yearHasToBe ? sky.Cycle.Year + 1 : sky.Cycle.Year - 1;
        }

    }

}
