using UnityEngine;

/// <summary>
/// References to the parts of an aircraft's model: the painted body, its window opacity meshes,
/// the particles, the lights and turbines, and the sound objects.
/// </summary>
public class TGAircraftCreator : MonoBehaviour {

	public GameObject airplane;
	public GameObject opacity;
	public GameObject opacityCargo;
	public GameObject particleShuriken;
	public Transform model;

	public GameObject[] lstLightsVetor;
	public GameObject[] lstTurbinesVetor;

	public GameObject soundExplosion;
	public GameObject soundStage1;
	public GameObject soundStage2;
	public GameObject soundWindSounds;
}
