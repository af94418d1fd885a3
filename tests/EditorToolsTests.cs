using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Editor tools: each helper is added to an object, its boxes ticked as a level designer
// does (through the host's `field` command, the inspector, where a scene object is enough), and frames run.
public class EditorToolsTests : IDisposable
{
	/// <summary>
	/// A fresh Guid per instance gives every test its own temporary folder, so files written by one
	/// test are never read by another.
	/// </summary>
	readonly string dir = Path.Combine (Path.GetTempPath (), "flightgame-editor-" + Guid.NewGuid ().ToString ("N"));
	/// <summary>
	/// Captured before any test changes it so that Dispose can put it back, since the mesh test
	/// points Engine.ResourcesPath into the temporary folder.
	/// </summary>
	readonly string resources = Engine.ResourcesPath;

	public EditorToolsTests ()
	{
		Application.persistentDataPath = Path.Combine (dir, "data");
		Engine.Reset ();
		Debug.logged.Clear ();
	}

	public void Dispose ()
	{
		Engine.ResourcesPath = resources;
		// A test that wrote no files leaves no folder, and the DirectoryNotFoundException thrown
		// on deleting it is an IOException, so it is ignored here.
		try { Directory.Delete (dir, true); } catch (IOException) { }
	}

	/// <summary>
	/// Vectors count as equal when they are less than 0.001 apart, which absorbs float error in
	/// rotations and positions.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual) { Assert.True (Vector3.Distance (expected, actual) < 1e-3f, expected + " != " + actual); }

	static GameObject At (string name, Vector3 position)
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		return go;
	}

	[Fact]
	public void AdjustForwardTurnsBothToFaceEachOtherAndRemovesItself ()
	{
		GameObject a = At ("A", new Vector3 (1, 2, 3)), b = At ("B", new Vector3 (4, 2, 7));
		HostTest.Do ("field A AdjustForward.other B");
		HostTest.Do ("field A AdjustForward.Execute true");
		// B − A is (3, 0, 4), of length 5, so A must face (0.6, 0, 0.8) and B must face the
		// opposite way.
		Near (new Vector3 (0.6f, 0, 0.8f), a.transform.forward);
		Near (new Vector3 (-0.6f, 0, -0.8f), b.transform.forward);
		Assert.Null (a.GetComponent<AdjustForward> ());
	}

	[Fact]
	public void CalculateDistanceRecordsDistanceAndDeltasUntilCleared ()
	{
		CalculateDistance tool = new GameObject ("Measure").AddComponent<CalculateDistance> ();
		tool.t1 = At ("P1", new Vector3 (-5, 1, 2)).transform;
		tool.t2 = At ("P2", new Vector3 (5, 4, 6)).transform;
		tool.Execute = true;
		Engine.Step ();
		// √(10² + 3² + 4²) = √125 ≈ 11.18. The expected deltas are 0 on x, and P1 minus P2 on y
		// and z (1 − 4 = −3, 2 − 6 = −4).
		Assert.Equal ((float)Math.Sqrt (125), tool.resultCache.Single (), 3);
		Assert.Equal (new[] { 0f, -3f, -4f }, new[] { tool.deltaX[0], tool.deltaY[0], tool.deltaZ[0] });
		tool.ClearCache = true;
		Engine.Step ();
		Assert.Empty (tool.resultCache.Concat (tool.deltaX).Concat (tool.deltaY).Concat (tool.deltaZ));
	}

	[Fact]
	public void RenameAllChildrenPrependsThenReplacesInDirectChildrenOnly ()
	{
		GameObject root = new GameObject ("Trees");
		foreach (string n in new[] { "Tree_01", "Tree_02" })
			new GameObject (n).transform.parent = root.transform;
		// Tree_03 is a grandchild of Trees, so neither pass may rename it.
		GameObject deep = new GameObject ("Tree_03");
		deep.transform.parent = root.transform.GetChild (0);
		RenameAllChildren tool = root.AddComponent<RenameAllChildren> ();
		tool.toWrite = "D_";
		tool.Execute = true;
		Engine.Step ();
		// Trace: the first pass turned Tree_01 into D_Tree_01, and this pass swaps D_Tree for
		// Palm, giving Palm_01.
		tool.toSearch = "D_Tree";
		tool.toWrite = "Palm";
		tool.Execute = true;
		Engine.Step ();
		Assert.Equal ("Palm_01 Palm_02 Tree_03", string.Join (" ", root.transform.GetChild (0).name, root.transform.GetChild (1).name, deep.name));
	}

	[Fact]
	public void SetTerrainTexturesGivesEachPrefabItsNamedMaterialElseWater ()
	{
		GameObject hills = Engine.NewPrefab ("Hills"), sea = Engine.NewPrefab ("Sea");
		hills.AddComponent<MeshRenderer> ();
		sea.AddComponent<MeshRenderer> ();
		Material water = new Material (Shader.Find ("Standard")) { name = "Water" };
		Material grass = new Material (Shader.Find ("Standard")) { name = "Hills" };
		SetTerrainTextures tool = new GameObject ("Terrain").AddComponent<SetTerrainTextures> ();
		tool.prefabs = new[] { hills, sea };
		// Materials are matched to prefabs by name. Hills finds the material named Hills, Sand
		// matches no prefab, and Sea, with no material of its name, must get water.
		tool.materials = new[] { new Material (Shader.Find ("Standard")) { name = "Sand" }, grass };
		tool.water = water;
		Engine.Step ();
		Assert.Same (grass, hills.GetComponent<MeshRenderer> ().sharedMaterial);
		Assert.Same (water, sea.GetComponent<MeshRenderer> ().sharedMaterial);
		Assert.False (tool.enabled);
	}

	[Fact]
	public void TestInstantiateKeepsOneRandomAirplaneAtZero ()
	{
		GameObject a320 = Engine.NewPrefab ("A320"), b737 = Engine.NewPrefab ("B737");
		a320.transform.position = b737.transform.position = new Vector3 (50, 5, -20);
		TestInstantiate tool = new GameObject ("Tester").AddComponent<TestInstantiate> ();
		tool.airplanePrefabs = new[] { a320, b737 };
		Engine.Step ();
		tool.InstantiateRandomAirplane ();
		Transform first = UnityEngine.Object.FindObjectsOfType<Transform> ().Single (t => t.name.EndsWith ("(Clone)"));
		tool.InstantiateRandomAirplane ();
		// Single fails unless exactly one clone exists, so the second call must have removed the
		// first.
		Transform second = UnityEngine.Object.FindObjectsOfType<Transform> ().Single (t => t.name.EndsWith ("(Clone)"));
		// The == of UnityEngine.Object treats a destroyed object as null, whereas Assert.Null
		// compares the bare reference.
		Assert.True (first == null);
		Assert.Contains (second.name, new[] { "A320(Clone)", "B737(Clone)" });
		Near (Vector3.zero, second.position);
	}

	[Fact]
	public void TesteMassesColoursAndTexts ()
	{
		GameObject box = GameObject.CreatePrimitive (PrimitiveType.Cube);
		box.name = "Box";
		box.transform.position = new Vector3 (7, 1, -3);
		box.transform.rotation = Quaternion.Euler (0, 30, 0);
		// A scale of 2 × 3 × 4 gives the volume 24 that the mass log must show, and the 30° turn
		// does not change it.
		box.transform.localScale = new Vector3 (2, 3, 4);
		GameObject go = new GameObject ("Teste");
		UIBitmapFont label = new GameObject ("Label").AddComponent<UIBitmapFont> ();
		label.transform.parent = go.transform;
		label.text = "FL 350";
		Teste tool = go.AddComponent<Teste> ();
		tool.toCalculateMass = new[] { box };
		tool.execute = true;
		Engine.Step ();
		Assert.False (tool.execute);
		// Running with execute set only clears the flag; the mass is logged only once
		// calcularAsMassas is called directly.
		Assert.DoesNotContain (Debug.logged, l => l.StartsWith ("[Log] Box"));
		tool.calcularAsMassas ();
		tool.mudarAsCores ();
		tool.recriarOsTextos ();
		// Substring(10) drops the 10 characters of "[Log] Box " and leaves the number.
		Assert.Equal (24f, float.Parse (Debug.logged.Single (l => l.StartsWith ("[Log] Box ")).Substring (10)), 3);
		Assert.Equal ((0f, 255f, 0f), (label.color.r, label.color.g, label.color.b));
		Assert.Equal ("FL 350", label.text);
	}

	[Fact]
	public void TxtEditorAddsFbxNameAfterTheNameLineOfEachTxt ()
	{
		string folder = Path.Combine (dir, "Assets/Flight-Aircraft/AircraftCreator/TODO_pro");
		Directory.CreateDirectory (folder);
		File.WriteAllText (Path.Combine (folder, "A320.txt"), "Company:Airbus\nName:A320-200\nSeats:180\n");
		File.WriteAllText (Path.Combine (folder, "B737.txt"), "Name:737-800\nCompany:Boeing\n");
		File.WriteAllText (Path.Combine (folder, "notes.md"), "Name:none\n");
		string cwd = Directory.GetCurrentDirectory ();
		// The tool finds its folder by a relative path, so the current directory is moved into the
		// temporary folder. It is restored in finally because the whole test process shares that
		// directory.
		Directory.SetCurrentDirectory (dir);
		try
		{
			Txt_Editor tool = new GameObject ("Txt").AddComponent<Txt_Editor> ();
			tool.Execute = true;
			Engine.Step ();
			Assert.False (tool.Execute);
		}
		finally { Directory.SetCurrentDirectory (cwd); }
		// FBX_NAME takes the file's name without .txt and goes right after the Name line, wherever
		// that line is; the .md file stays as it was.
		Assert.Equal ("Company:Airbus\nName:A320-200\nFBX_NAME:A320\nSeats:180\n", File.ReadAllText (Path.Combine (folder, "A320.txt")));
		Assert.Equal ("Name:737-800\nFBX_NAME:B737\nCompany:Boeing\n", File.ReadAllText (Path.Combine (folder, "B737.txt")));
		Assert.Equal ("Name:none\n", File.ReadAllText (Path.Combine (folder, "notes.md")));
	}

	[Fact]
	public void MeshCreatorMergesTilesMakesBinaryTilesAndBuildsCubes ()
	{
		Engine.ResourcesPath = Path.Combine (dir, "Resources");
		Directory.CreateDirectory (Engine.ResourcesPath);
		// Tile 3: 350 buildings over the five bands, volume growing with n, plus two 500 wide (the largest).
		string[] bands = { "00_10", "10_30", "30_50", "50_70", "70_100" };
		// 5 bands × 70 records, plus the 2 extra records in the last band, make 352 records for
		// tile 3, with n running from 0 to 349 across the bands.
		for (int b = 0; b < 5; b++)
			File.WriteAllLines (Path.Combine (Application.persistentDataPath, "OSM-3.xml_" + bands[b] + ".dat"), Enumerable.Range (b * 70, 70)
				.Select (n => new BuildingPersist (15, n, 2 * n, 10 + n, 20, 10).ToString ())
				.Concat (b == 4 ? new[] { new BuildingPersist (0, 1, 1, 600, 50, 10).ToString (), new BuildingPersist (0, 1, 1, 10, 50, 500).ToString () } : new string[0]));
		// The city lies below zero; its cubes stand on the ground (height 0) as PivotColision builds them.
		MeshCreator tool = At ("CITY", new Vector3 (0, -100, 0)).AddComponent<MeshCreator> ();
		Material concrete = new Material (Shader.Find ("Standard")) { name = "Concrete" };
		tool.listOfMaterials = new[] { concrete };

		HostTest.Do ("field CITY MeshCreator.createByArea true");
		Engine.Run (1.2f);
		ArrayList merged = new FileSerializableManager ("3.bytes").loadFile ();
		// Of the 352 records written, 300 are expected in the merged tile.
		Assert.Equal (300, merged.Count);
		Assert.Equal ((349f, 50f), (((BuildingPersist)merged[0]).x, ((BuildingPersist)merged[299]).x));
		// Only tile 3 had data, so no tile 0 file may appear.
		Assert.False (File.Exists (Path.Combine (Application.persistentDataPath, "0.bytes")));

		HostTest.Do ("field CITY MeshCreator.createDatFiles true");
		Engine.Run (1.2f);
		// createDatFiles must have put the tile under Resources/OSM, where loadFileFromResourses
		// reads it back with the same 300 records.
		FileSerializableManager tile = new FileSerializableManager ("OSM/3.bytes");
		Assert.True (tile.loadFileFromResourses ());
		Assert.Equal (300, tile.listOfData.Count);
		Assert.Equal (349f, ((BuildingPersist)tile.listOfData[0]).x);

		HostTest.Do ("field CITY MeshCreator.createMeshs true");
		Engine.Run (1.2f);
		Transform holder = tool.transform.Find ("3").GetChild (0);
		Assert.Equal ("OSM/3", holder.name);
		Assert.Equal (300, holder.childCount);
		Transform cube = holder.GetChild (0);
		Assert.Equal (" 3 a:20", cube.name);
		// Trace for n = 349: x is 349, and z is 3 × 2779.88 + 698, with 698 = 2 × 349. The width
		// is 359 = 10 + 349, the depth is 10 and the yaw is 345 = 360 − 15. y is 10, half the
		// height of about 20, so the cube stands on 0 although CITY is at −100.
		Near (new Vector3 (349, 10, 3 * 2779.88f + 698), cube.position);
		Assert.Equal ((359f, 10f), (cube.localScale.x, cube.localScale.z));
		Assert.InRange (cube.localScale.y, 19.5f, 21.5f);
		Assert.Equal (345f, cube.eulerAngles.y, 2);
		Assert.Same (concrete, cube.GetComponent<Renderer> ().sharedMaterial);
		Assert.Null (cube.GetComponent<BoxCollider> ());
	}
}
