/*
 * Toggle button that shows the lights object when on and hides it when off.
 */
using UnityEngine;

public class HUDLights : HUDButtonToggle
{
	public	GameObject	lights;

	public	override	void	changeValue()
	{
	}

	public	override	void	onEnable()
	{
		this.lights.SetActive(true);
	}

	public	override	void	onDisable()
	{
		this.lights.SetActive(false);
	}
}
