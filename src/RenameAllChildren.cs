/*
 * Editor tool that renames this object's direct children once per Execute tick, replacing toSearch
 * with toWrite in each name.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RenameAllChildren : MonoBehaviour {
	public bool Execute;
	public string toSearch;
	public string toWrite;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Execute) {
			Execute = false;

			if(toSearch.Length >0){
				foreach (Transform trans in transform) {
					trans.gameObject.name = trans.gameObject.name.Replace(toSearch, toWrite);
				}
			}else{
				// With an empty toSearch, toWrite becomes a prefix: Tile and 0 give Tile0.
				foreach (Transform trans in transform) {
					trans.gameObject.name = toWrite + trans.gameObject.name;
				}
			}
			
		}
	}
}
