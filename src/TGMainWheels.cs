/*
 * Records the gear legs' local positions at start, and returnToPositions restores them later;
 * calling savePositions again takes a new snapshot.
 */
using UnityEngine;

public class TGMainWheels : MonoBehaviour {

	public TGGearSusp[] gearSusp;

	Vector3[] firstPositions;

	// Use this for initialization
	void Start () 
	{
		firstPositions = new Vector3[gearSusp.Length];

		savePositions();
	}

	public void savePositions()
	{
		for (int i = 0; i < gearSusp.Length; i++) 
		{
			firstPositions[i] = gearSusp[i].transform.localPosition;
		}
	}

	public void returnToPositions()
	{
		// Skips the restore when Start has not yet filled the snapshot; gearSusp must still match
		// its length.
		if(firstPositions != null && firstPositions.Length > 0)
		{
			for (int i = 0; i < gearSusp.Length; i++) 
			{
				gearSusp[i].transform.localPosition = firstPositions[i];
			}
		}
	}
}
