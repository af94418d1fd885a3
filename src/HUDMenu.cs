/*
 * Toggle button that shows and pauses the pause menu when on, and only hides it when off.
 */
using UnityEngine;

public class HUDMenu : HUDButtonToggle
{
	public	HUDPause	pauseMenu;

	public	override	void	changeValue()
	{
	}

	public	override	void	onEnable()
	{
		this.pauseMenu.gameObject.SetActive(true);
		this.pauseMenu.pause();
	}

	public	override	void	onDisable()
	{
		this.pauseMenu.gameObject.SetActive(false);
	}
}
