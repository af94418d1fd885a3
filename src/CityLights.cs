/*
 * Holds inspector settings for city lights: one material, amber and white HDR colors, and a
 * spacing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CityLights : MonoBehaviour 
{
	public Material omnidirectionalCityLightsMat;
	[ColorUsageAttribute(true, true, 0.0f, 8.0f, 0.125f, 3.0f)]
	public Color amberColor; 

	[ColorUsageAttribute(true, true, 0.0f, 8.0f, 0.125f, 3.0f)]
	public Color whiteColor; 
	public float spacing = 30;
}
