/*
 * Single on-screen tip label reached through the static tip set in Start; each new text restarts a
 * fade counted in frames.
 */
using UnityEngine;

public class	HUDTip : MonoBehaviour
{
	public static HUDTip	tip;

	public	UIBitmapFont	label;

	private	int				ctd;

	private	void	Start()
	{
		this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, 0f);
		tip = this;
		// A large starting count keeps the label transparent until the first changeText.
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

	private void	Update()
	{
		this.ctd++;
		int	fadeInFrames = 12;
		int	fadeOutFrames = 50;
		int	fadeOutStart = 100;

		// Frames 1 to 10 fade in by ctd/12 and frame 11 jumps to full alpha. The label then holds
		// until frame 100 and fades over frames 101 to 150, reaching 0 at 149.
		if (this.ctd < fadeInFrames)
		{
			float	fade = ((float) this.ctd) / fadeInFrames;
			fade = ((this.ctd <= (fadeInFrames - 2)) ? fade : 1f);
			this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, fade);
		}

		int	fadeOutEnd = fadeOutStart + fadeOutFrames;

		if (this.ctd > fadeOutStart && this.ctd <= fadeOutEnd)
		{
			float	fadeOut = ((float) (fadeOutEnd - this.ctd)) / fadeOutFrames;
			fadeOut = ((this.ctd <= (fadeOutEnd - 2)) ? fadeOut : 0f);
			this.label.color = new Color(this.label.color.r, this.label.color.g, this.label.color.b, fadeOut);
		}
	}
}
