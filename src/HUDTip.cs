using UnityEngine;

public class	HUDTip : MonoBehaviour
{
	/// <summary>
	/// Single static instance set in Start; setText before Start has run has no instance to use.
	/// </summary>
	public static HUDTip	tip;

	public	UIBitmapFont	label;

	private	int				ctd;

	private	void	Start()
	{
		this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, (float) 0);
		tip = this;
		// A large count starts the tip past its fade-out so nothing shows before the first
		// message.
		this.ctd = 9999;
	}

	public static void setText (string texto)
	{
		HUDTip.tip.changeText (texto);
	}

	public void	changeText(string texto)
	{
		this.label.text = texto;
		this.ctd = 0;
	}

	/// <summary>
	/// Counts frames, not seconds: fade in over 12 frames, hold until 100, fade out over the next
	/// 50.
	/// </summary>
	private void	Update()
	{
		this.ctd++;
		int	time1 = 12;
		int	time2 = 50;
		int	time3 = 100;

		if (this.ctd < time1)
		{
			float	fade = ((float) this.ctd) / ((float) time1);
			// The last two frames of each fade jump straight to full or zero alpha.
			fade = ((this.ctd <= (time1 - 2)) ? fade : ((float) 1));
			this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, fade);
		}

		int	num4 = time3 + time2;

		if (this.ctd > time3 && this.ctd <= num4)
		{
			float	fade2 = ((float) (num4 - this.ctd)) / ((float) time2);
			fade2 = ((this.ctd <= (num4 - 2)) ? fade2 : ((float) 0));
			this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, fade2);
		}
	}
}
