/*
 * Loads and shows the buildings of one grid tile while a collider is inside its trigger, reading
 * OSM/<tile name> from Resources on entry. If nothing loads, the tile destroys itself. With
 * ProceduralInstiate off, every building is built at once; with it on, SortBuildings orders a
 * share of them by distance from the aircraft over several frames, then InstantiateBuildings
 * builds one per frame, nearest first. Everything built is tracked in lstOBjs, which exit, destroy
 * and re-entry clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PivotColision : MonoBehaviour {
	/// <summary>
	/// Static, so it switches the mode for every tile at once.
	/// </summary>
	public static bool ProceduralInstiate = true;
	public Transform transform;

	private ArrayList lstOBjs = new ArrayList();

	public ArrayList bs;
	public Transform parentObj;

	private List<BuildingPersist> bsToInstantiate;
	private BuildingPersist _bp;

	int AmountToDestroy = 3;

	/// <summary>
	/// Keyed by squared distance, so values come out nearest first; a building whose key equals one
	/// already held is skipped.
	/// </summary>
	SortedList<float, BuildingPersist> sl = new SortedList<float, BuildingPersist>();
	public int SortAmount = 5;

	// Use this for initialization
	void Start () {
		transform = GetComponent<Transform> ();
	}

	void  OnTriggerEnter ( Collider other  )  {

		string name = "OSM/"+gameObject.name;
		FileSerializableManager fs = new FileSerializableManager(name);
		
		if (fs.loadFileFromResourses()) {
			ArrayList lst = fs.listOfData;
			GameObject parentTo = new GameObject(name);
			parentTo.layer = LayerMask.NameToLayer("Buildings");

			if(!ProceduralInstiate){
				parentTo.isStatic = true;
				forCreation(lst, parentTo);
			}

			parentTo.transform.parent = gameObject.transform;
			parentTo.transform.localPosition = Vector3.zero;
			lstOBjs.Add(parentTo);

			
			
			// PROCEDURAL CREATION
			if(ProceduralInstiate){
				bs = lst;
				parentObj = parentTo.transform;
				// Any running sort or build is stopped and the objects tracked so far are
				// destroyed before sorting starts over.
				StopAllCoroutines();
				DestroyBuildingsImmediate();
				StartCoroutine(SortBuildings());
			}

		} else {

			// Tiles without a resource file remove themselves and so never trigger again.
			Destroy(gameObject);

		}
	}
	
	void  OnTriggerExit ( Collider other  )  {
		// NO PROCEDURAL
		if(!ProceduralInstiate){
			foreach(GameObject go in lstOBjs){
				Destroy(go);
			}
			lstOBjs.Clear();
			System.GC.Collect();
		}
		
		// PROCEDURAL
		else {
			// Stopping the coroutines first ends any sort or build in progress; the tracked
			// buildings are then removed over several frames.
			StopAllCoroutines();
			StartCoroutine(DestroyBuildings());
		}
	}
	
	//Faz a remoção imediata caso este objeto seja destruido irrelevantemente aos triggers
	 void OnDestroy(){
		DestroyBuildingsImmediate ();
		StopAllCoroutines ();
	}
	
	private void DestroyBuildingsImmediate(){
		foreach(GameObject go in lstOBjs){
			Destroy(go);
		}
		lstOBjs.Clear();
		System.GC.Collect();
	}
	
	IEnumerator DestroyBuildings(){
		int i = 0;
		// Removes AmountToDestroy objects per frame: with 7 tracked, the frames destroy 3, 3 and
		// 1, then the list is cleared.
		while(i < lstOBjs.Count){
			
			for(int j = 0; j < AmountToDestroy; j++){
				if(i+j >= lstOBjs.Count){
					break;
				}
				
				Destroy( (GameObject)lstOBjs[i+j] );

			}
			i += AmountToDestroy;
			yield return null;
		}
		lstOBjs.Clear();
		
		System.GC.Collect();
	}

	// Faz a divisao de quantidade de buildings caso seja criado o container para prof. 4-32
	public int GetBuildingAmountByQuality(int total){
		
		float amount = 1;
		
		if(SystemInfo.processorCount > 2){
			amount = 1.5f;
		}else if(SystemInfo.processorCount == 2){
			amount = 2;
		}else{
			amount = 3;
		}
		
		// With 300 buildings this gives 200 on more than two cores, 150 on two and 100 on one.
		return (int)Mathf.Abs(total/amount);
	}

	private void forCreation(ArrayList lst, GameObject parentTo){

		int containerNumber = 0;
		// QUANDO FOR POR 4-32
		float amount = 1;
		
		if(SystemInfo.processorCount > 2){
			amount = 1.5f;
		}else if(SystemInfo.processorCount == 2){
			amount = 2;
		}else{
			amount = 3;
		}

		// The int count is divided by a float, so 300 buildings with amount 2 build indices 0 to
		// 149.
		for(int i = 0; i < lst.Count/amount; i++){
			BuildingPersist building = (BuildingPersist)lst[i];
			
			// Every 5000 buildings start a new container named after the previous one, e.g.
			// OSM/5_1 then OSM/5_1_2.
			if(i % 5000 == 0 && i != 0){
				containerNumber ++;
				parentTo = new GameObject(parentTo.name+"_"+containerNumber);
				parentTo.layer = LayerMask.NameToLayer("Buildings");
				lstOBjs.Add(parentTo);
			}
			
			createMesh(null, building, parentTo);
			
		}
		
	}
	
	IEnumerator InstantiateBuildings(){
		bsToInstantiate = new List<BuildingPersist> (sl.Values);
		int i = 0;
		while (i < bsToInstantiate.Count) {
			createMesh (null, bsToInstantiate [i], parentObj);
			yield return null;
			i++;
		}
	}
	
	IEnumerator SortBuildings(){
		int count = GetBuildingAmountByQuality(bs.Count);
		sl.Clear ();
		int i = 0;
		while (i < count) {
			for (int j = 0; j < SortAmount; j++) {
				// Without an aircraft transform no keys are added, but the loop still runs up to
				// the count.
				if(i+j >= count || BuildingsManager.aircraftTransform== null){
					break;
				}
				
				_bp = (BuildingPersist)bs[i+j];
				// The key is the squared distance from the aircraft to the building's point at
				// height zero, at the tile position plus the offset.
				float key = (BuildingsManager.aircraftTransform.position - new Vector3(transform.position.x+_bp.x, 0, transform.position.z+_bp.z)).sqrMagnitude;
				if(!sl.ContainsKey( key )){
					sl.Add( key, _bp);
				}
			}
			i += SortAmount;
			yield return null;
		}
		StartCoroutine (InstantiateBuildings ());
	}
	
	// essa funcao cria o cubo central da area
	void createMesh(GameObject obj, BuildingPersist building, GameObject parentToObj){
		Vector3 position = new Vector3(building.x,building.scaleY/2, building.z);
		
		Vector3 scale = new Vector3(building.scaleX, building.scaleY, building.scaleZ);
		
		bool shouldRender = true;
		
		Vector3 buildingPosition = new Vector3(gameObject.transform.position.x+building.x, 0, gameObject.transform.position.z+building.z);
		// Buildings closer than cutDistanceFromAirport to any airport position are not built.
		for (int i = 0; i < BuildingsManager.airportsPositions.Length; i++) {
			float distance = Vector3.Distance(buildingPosition, BuildingsManager.airportsPositions[i]);
			
			if(distance < BuildingsManager.cutDistanceFromAirport){
				shouldRender = false;
				break;
			}
		}
		
		if(shouldRender){
			
			CreateMesh.CreateCube(" "+gameObject.name+" a:"+building.scaleY, position, scale, parentToObj.transform, -building.angle, LayerMask.NameToLayer("Buildings"));
		}
	}
	
	void createMesh(GameObject obj, BuildingPersist building, Transform parentToObj){
		Vector3 scale = new Vector3(building.scaleX, building.scaleY, building.scaleZ);
		
		bool shouldRender = true;
		
		Vector3 buildingPosition = new Vector3(gameObject.transform.position.x+building.x, 0, gameObject.transform.position.z+building.z);
		
		for (int i = 0; i < BuildingsManager.airportsPositions.Length; i++) {
			float distance = Vector3.Distance(buildingPosition, BuildingsManager.airportsPositions[i]);
			
			if(distance < BuildingsManager.cutDistanceFromAirport){
				shouldRender = false;
				break;
			}
		}
		
		if(shouldRender){
			// This overload passes the tile's world position plus the offset, parents the cube to
			// the transform field and tracks the returned cube in lstOBjs.
			lstOBjs.Add(CreateMesh.CreateCube(" "+gameObject.name+" a:"+building.scaleY, buildingPosition+new Vector3(0, building.scaleY/2, 0), scale, this.transform, -building.angle, LayerMask.NameToLayer("Buildings")));
		}
		
	}
}
