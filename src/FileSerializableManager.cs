using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary; 

 
public class FileSerializableManager {
	public ArrayList listOfData;
	public string filename = "dados";

	public FileSerializableManager(string filename_) {
		this.filename = filename_;
		listOfData = new ArrayList();
	}
 	
 	public void saveFile(ArrayList dataToSave) {
 		string path = Application.persistentDataPath + "/" + filename;
		foreach(BuildingPersist b in dataToSave) {
			File.AppendAllText(path, b.ToString() + "\r");
 		}
 		
 		Debug.Log("Saving... " + Application.persistentDataPath + "/" + filename + ".dat done! Size: " + dataToSave.Count);
 	}
 	
 	public ArrayList loadFile() {
 		string path = Application.persistentDataPath + "/" + filename;

 		if (File.Exists(path))  {
			#if UNITY_EDITOR || UNITY_STANDALONE_WIN || UNITY_STANDALONE_OSX || UNITY_STANDALONE_LINUX
			string[] lines = File.ReadAllLines(path);
			
			listOfData = null;
			listOfData = new ArrayList();
			foreach(string line in lines ) {
				BuildingPersist persist = new BuildingPersist ();
				persist.FromString (line);
				listOfData.Add (persist);
			}
			
			return listOfData;

			#else
			string[] lines = File.ReadAllLines(path);
			
			listOfData = null;
			listOfData = new ArrayList();
			foreach(string line in lines ) {
				BuildingPersist persist = new BuildingPersist ();
				persist.FromString (line);
				listOfData.Add (persist);
			}

			return listOfData;

			#endif
 			


 		}

 		return listOfData;
 	}
	
	public bool loadFileFromResourses()
	{
		string filenameNoExtension = filename.IndexOf(".bytes") >= 0 ? filename.Substring(0, filename.IndexOf (".bytes")) : filename;

		TextAsset binaryAsset = Resources.Load(filenameNoExtension) as TextAsset;
		
		// this asset is in the Resources folder with the name ".bytes" in the name.
		if (binaryAsset != null && binaryAsset.bytes.Length > 0) {
			// obtain a stream for the binary data:
			MemoryStream ms = new MemoryStream(binaryAsset.bytes);
			
			// use the binary formatter to get the building data out of the asset:
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new BuildingDataBinder();
			listOfData = (ArrayList)bf.Deserialize(ms);
			
			ms.Close();
			
			if (listOfData.Count > 0)
				return true;
			else
				return false;
			
		} else {
			return false;
		}
	}

	private class BuildingDataBinder : SerializationBinder {
		public override System.Type BindToType(string assemblyName, string typeName) {
			if (typeName == typeof(ArrayList).FullName)
				return typeof(ArrayList);
			if (typeName == typeof(BuildingPersist).FullName)
				return typeof(BuildingPersist);
			if (typeName == typeof(object[]).FullName)
				return typeof(object[]);

			throw new SerializationException("Unexpected type in building data: " + typeName);
		}
	}
 }
