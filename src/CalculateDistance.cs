/*
 * Editor tool that takes one measurement between t1 and t2 each time Execute is ticked. It appends
 * the distance and the per-axis deltas to four lists, and ClearCache empties all four together.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CalculateDistance : MonoBehaviour {

	public Transform t1;
	public Transform t2;
	public bool Execute;
	
	public List<float> resultCache;
	public List<float> deltaX;
	public List<float> deltaY;
	public List<float> deltaZ;
	
	public bool ClearCache;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Execute) {
			Execute = false;
			
			if(t1 != null && t2 != null){
				resultCache.Add(Vector3.Distance(t1.position, t2.position));
				
				// Deltas compare absolute coordinates: y values of -5 and 3 give 5 - 3 = 2, not
				// -8.
				deltaY.Add(Mathf.Abs(t1.position.y) - Mathf.Abs(t2.position.y));
				deltaZ.Add(Mathf.Abs(t1.position.z) - Mathf.Abs(t2.position.z));
				deltaX.Add(Mathf.Abs(t1.position.x) - Mathf.Abs(t2.position.x));
			}
		}
		
		if (ClearCache) {
			ClearCache = false;
			
			resultCache.Clear();
			
			deltaX.Clear();
			
			deltaY.Clear();
			
			deltaZ.Clear();
		}
	}
}
