/*
 * Lays out a 20 by 20 grid of trigger tiles, each carrying PivotColision, and offers editor steps
 * that build the per-tile building lists. createFileByArea merges each tile's five .dat files into
 * one sorted, capped <tile>.bytes list. createMeshsFromFile and createDatFilesFromFiles then read
 * those lists: the first builds cubes in the scene, the second writes them under Resources/OSM.
 * Each step runs once, one second after its flag is ticked, and the static
 * CreateMesh.listOfMaterials is set before any cubes are made.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

public class MeshCreator : MonoBehaviour {

	public Material[] listOfMaterials;

	public bool createDatFiles;
	public bool createMeshs;
	public bool createRealFileName;
	public bool createByArea;

	private FileInfo[] info;
	public float offsetX;
	public float offsetY;

	// Use this for initialization
	void Start () {

		int myQuality = QualitySettings.GetQualityLevel();
		
		// At quality levels below 2 this component creates no tiles and sets no materials.
		if(myQuality >= 2){
			Invoke("addMeshColiderToPivot", 1);
			CreateMesh.listOfMaterials = listOfMaterials;
		}
	}

	private void addMeshColiderToPivot(){
		
		float totalX = 0, totalZ = 0;
		
		for (int i = 0; i < 400; i++) {
			
			// Tiles are named by index alone, which PivotColision uses to load OSM/<index>; tile
			// 45 sits at column 2, row 5, at local (8423.6, 0, 13899.4).
			GameObject go = new GameObject (string.Empty + i);
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = new Vector3 (totalX, 0, totalZ);
			
			BoxCollider bc = go.AddComponent<BoxCollider>();
			// The box is flat, with zero height, and spans one tile, widened or shrunk by the
			// offsets.
			bc.size = new Vector3(4211.8f + offsetX, 0, 2779.88f + offsetY);
			bc.isTrigger = true;
			go.layer = gameObject.layer;
			go.AddComponent<PivotColision>();
			
			totalZ += 2779.88f;
			
			// Each column holds 20 tiles: tile i stands in column i / 20, row i % 20.
			if(i % 20 == 19){
				totalX += 4211.8f;
				totalZ = 0;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each flag is cleared right away, so one tick causes one delayed run.
		if(createMeshs){
			Invoke ("createMeshsFromFile", 1);
			createMeshs = false;
		}

		if (createDatFiles) {
			Invoke("createDatFilesFromFiles", 1);
			createDatFiles = false;
		}

		if (createRealFileName) {
			Invoke("changeForRealNames", 1);
			createRealFileName = false;
		}

		if (createByArea) {
			Invoke("createFileByArea", 1);
			createByArea = false;
		}
	}

	private void createFileByArea(){
		for (int i = 0; i < 400; i++) {

		string _00 = "OSM-"+i+".xml_00_10.dat";
		string _10 = "OSM-"+i+".xml_10_30.dat";
		string _30 = "OSM-"+i+".xml_30_50.dat";
		string _50 = "OSM-"+i+".xml_50_70.dat";
		string _70 = "OSM-"+i+".xml_70_100.dat";
		string[] mats= {
						_00,
						_10,
						_30,
						_50,
						_70
		};

			ArrayList lstTotal = new ArrayList();
			bool temAreas = false;
			
			for (int j = 0; j < mats.Length; j++) {
				FileSerializableManager fsm = new FileSerializableManager(mats[j]);
				ArrayList buildingsList = fsm.loadFile ();
				
				if(buildingsList.Count > 0){
					temAreas = true;
					
					for (int k = 0; k < buildingsList.Count; k++) {
						
						BuildingPersist building = (BuildingPersist)buildingsList[k];
						// Buildings 500 or wider on x or z are dropped before sorting.
						if(building.scaleX < 500 &&  building.scaleZ < 500){
							lstTotal.Add(building);
						}
						
					}
				}
				
			}
			
			// A tile whose five files all load empty gets no .bytes file.
			if(temAreas){
				ComparadorDeArea comparador = new ComparadorDeArea();
				
				lstTotal.Sort(comparador);
				
				// Keeps the first 300 after sorting: with 450 candidates, RemoveRange(300, 150)
				// drops the last 150.
				int amount = 300;
				if(lstTotal.Count >  amount){
					lstTotal.RemoveRange(amount, lstTotal.Count-amount);
				}
				
				FileSerializableManager fsmT = new FileSerializableManager(i+".bytes");
				fsmT.saveFile(lstTotal);
				
			}
			
		}

		Debug.Log("Terminou");
	}

	/// <summary>
	/// Builds the cubes of each tile's "&lt;tile&gt;.bytes" list (written by createFileByArea) under
	/// that tile, placed as PivotColision places them.
	/// </summary>
	private void createMeshsFromFile(){
		CreateMesh.listOfMaterials = listOfMaterials;
		// Tile pivots are created first if child 0 is missing, since the containers below are
		// parented to them by name.
		if(transform.Find("0") == null){
			addMeshColiderToPivot();
		}

		for (int i = 0; i < 400; i++) {
			FileSerializableManager fsm = new FileSerializableManager(i+".bytes");
			ArrayList buildingsList = fsm.loadFile ();

			if(buildingsList.Count > 0){
				GameObject parentTo = new GameObject("OSM/"+i);
				parentTo.layer = LayerMask.NameToLayer("Buildings");
				parentTo.isStatic = true;
				parentTo.transform.parent = transform.Find(string.Empty + i);
				parentTo.transform.localPosition = Vector3.zero;
				Vector3 tile = parentTo.transform.position;

				for (int k = 0; k < buildingsList.Count; k++) {
					BuildingPersist building = (BuildingPersist)buildingsList[k];
					// Passes y as half the building height, with x and z at the tile's world
					// position plus the building offset; the angle is negated.
					CreateMesh.CreateCube(" "+i+" a:"+building.scaleY, new Vector3(tile.x+building.x, building.scaleY/2, tile.z+building.z), new Vector3(building.scaleX, building.scaleY, building.scaleZ), parentTo.transform, -building.angle, LayerMask.NameToLayer("Buildings"));
				}
			}
		}

		Debug.Log("Terminou");
	}

	/// <summary>
	/// Turns each tile's "&lt;tile&gt;.bytes" list into the binary list (an ArrayList of
	/// BuildingPersist) that PivotColision loads from Resources/OSM/&lt;tile&gt;.bytes.
	/// </summary>
	private void createDatFilesFromFiles(){
		string folder = Application.dataPath + "/Resources/OSM/";
		// Creating a directory that already exists does nothing, so a rerun overwrites the files.
		Directory.CreateDirectory(folder);

		for (int i = 0; i < 400; i++) {
			FileSerializableManager fsm = new FileSerializableManager(i+".bytes");
			ArrayList buildingsList = fsm.loadFile ();

			if(buildingsList.Count > 0){
				using (FileStream file = File.Create(folder + i + ".bytes")) {
					new BinaryFormatter().Serialize(file, buildingsList);
				}
			}
		}

		Debug.Log("Terminou");
	}

	public class ComparadorDeArea : IComparer { 
		int IComparer.Compare( object x, object y )  { 
			BuildingPersist a = (BuildingPersist)x;
			BuildingPersist b = (BuildingPersist)y;
			// Buildings are ordered by the product of all three scales; returning -1 when x is
			// larger sorts the largest first.
			float areaA = a.scaleX * a.scaleY * a.scaleZ;
			float areaB = b.scaleX * b.scaleY * b.scaleZ;

			return( areaA > areaB ? -1 : ( areaA < areaB ? 1 : 0 ) );
		}
	}
	
}
