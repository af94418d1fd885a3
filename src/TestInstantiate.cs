/*
 * InstantiateRandomAirplane destroys the previous airplane at once and spawns a random prefab at
 * zero with no parent.
 */
using UnityEngine;

public class TestInstantiate : MonoBehaviour 
{
	private GameObject instantiated;
	public GameObject[] airplanePrefabs;

	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void InstantiateRandomAirplane()
	{
		// The upper bound is exclusive, so every index is valid.
		int index = Random.Range(0, airplanePrefabs.Length);
		if (instantiated != null)
		{
			DestroyImmediate(instantiated);
		}
		instantiated = TGStaticsAndTools.InstantiateAtZero(airplanePrefabs[index], null);
	}

}
