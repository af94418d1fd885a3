// Stand-in for Time of Day's clock: while ProgressTime, moves the sky's hour on (a day lasts 30 minutes of game time).
using System;
using UnityEngine;

public class TOD_Time : MonoBehaviour
{
	public bool ProgressTime = true;

	private const float dayLengthInMinutes = 30f;

	void Update()
	{
		if (!ProgressTime) return;
		TOD_Sky sky = GetComponent<TOD_Sky>();
		if (sky == null) sky = TOD_Sky.Instance;
		if (sky == null) return;
		TOD_CycleParameters c = sky.Cycle;
		c.Hour += Time.deltaTime * 24f / (dayLengthInMinutes * 60f);
		while (c.Hour >= 24f)
		{
			c.Hour -= 24f;
			if (++c.Day > DateTime.DaysInMonth(c.Year, Math.Clamp(c.Month, 1, 12)))
			{
				c.Day = 1;
				if (++c.Month > 12)
				{
					c.Month = 1;
					c.Year++;
				}
			}
		}
	}
}
