/*
 * Exposes a reference to the cockpit Light for other code to use.
 */
using UnityEngine;

public class TGCockpitLight : MonoBehaviour {

	public Light cockpitLight;
}
