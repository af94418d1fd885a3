// Stand-in for Time of Day's date and time of the sky (TOD_Sky.Cycle).
using System;

[Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
	public int Day = 15;
	public int Month = 6;
	public int Year = 2017;
}
