/*
 * In the editor, when Execute is ticked, rewrites every .txt file in one folder so that a line
 * "FBX_NAME:" plus the file's name without ".txt" follows its "Name:" line, then unticks Execute.
 */
using UnityEngine;
using System;
using System.IO;

[ExecuteInEditMode]
public class Txt_Editor : MonoBehaviour 
{
	public bool Execute;

	private void Start () 
	{
	}

	private void Update () 
	{
		if (Execute)
		{
			DirectoryInfo dirInfo = new DirectoryInfo("./Assets/Flight-Aircraft/AircraftCreator/TODO_pro/");
			FileInfo[] files = dirInfo.GetFiles("*.txt");
			for (int i = 0; i < files.Length; i++)
			{				
				StreamReader strReader = files[i].OpenText();
				string readText = strReader.ReadToEnd();

				int length = readText.Length;
				int indexPosition = readText.IndexOf("Name:");
				// A file without the name marker is left as it is.
				if (indexPosition < 0)
				{
					strReader.Close();
					continue;
				}
				string toOperate = readText.Substring(indexPosition, length - indexPosition );
				int indexScape = toOperate.IndexOf('\n');

				// Length indexScape + 1 keeps the line's newline, so the inserted line starts on
				// its own line.
				string nameString = readText.Substring(readText.IndexOf("Name:"), indexScape + 1);

				string newText = readText.Substring(0, readText.IndexOf("Name:")) + nameString;	
				// For "wing.txt" this adds "FBX_NAME:wing".
				newText += "FBX_NAME:" + files[i].Name.Replace(".txt", string.Empty) + '\n';

				newText += readText.Substring(readText.IndexOf(nameString) + nameString.Length, readText.Length - readText.IndexOf(nameString) - nameString.Length);

				strReader.Close();

				StreamWriter strWriter = new StreamWriter(files[i].FullName);
				strWriter.Write(newText);
				strWriter.Close();
			}

			// Clearing the flag makes each tick run the batch once rather than every frame.
			Execute = false;
		}
	}

}
