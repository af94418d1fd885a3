// Stand-in for Time of Day's weather manager: the clouds and atmosphere the sky shows.
using UnityEngine;

public class TOD_WeatherManager : MonoBehaviour
{
	public enum CloudType { None, Few, Scattered, Overcast }

	public enum AtmosphereType { Clear, Storm }

	public CloudType Clouds = CloudType.None;
	public AtmosphereType Atmosphere = AtmosphereType.Clear;
}
