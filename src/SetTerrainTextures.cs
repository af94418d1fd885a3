/*
 * Runs once, in edit mode too. It gives each prefab's MeshRenderer the water material, then any
 * material whose name equals the prefab's name, and then disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetTerrainTextures : MonoBehaviour {

	public GameObject[] prefabs;
	public Material[] materials;
	public Material water;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (prefabs != null)
		{
			foreach(GameObject go in prefabs)
			{
				go.GetComponent<MeshRenderer>().sharedMaterial = water;
				if (materials != null)
				{
					foreach (Material m in materials)
					{						
						if (m.name == go.name)
						{
							go.GetComponent<MeshRenderer>().sharedMaterial = m;
						}
					}
				}
			}
		}

		enabled = false;
	}
}
