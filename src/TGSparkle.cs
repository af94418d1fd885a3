/*
 * Holds a spark effect's particles, collision quad and audio source, which TGDestroyAircraft
 * positions and plays.
 */
using UnityEngine;

public class TGSparkle : MonoBehaviour {

	public ParticleSystem sparklePoint;
	public ParticleSystem sparkleTail;
	public Transform colisionQuad;
	public AudioSource audioSource;

}
