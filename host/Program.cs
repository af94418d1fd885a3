// The start: opens LoadingScene (which goes on to MenuScene), or the scene named as the argument
// (TGToolsTestScene, ScreenShotScene: no other, so no start passes the menu's purchase check), runs
// frames, and reads typed commands from standard input, one a line, until `quit` or the end of input;
// then closes the scene, as Unity does at quit, so each object's OnDestroy runs.
using System;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		if (args.Length > 0 && args [0] != "TGToolsTestScene" && args [0] != "ScreenShotScene") {
			Console.WriteLine ("Accepted scenes: TGToolsTestScene, ScreenShotScene (none: LoadingScene, then the menu)");
			return 2;
		}
		GameHost.Start (args.Length > 0 ? args [0] : "LoadingScene");
		Console.WriteLine ("Commands: tap PATH | set PATH VALUE | drag PATH X Y | key NAME | axis NAME VALUE | field PATH TYPE.FIELD VALUE | run SECONDS | show [PATH] | quit");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "quit")
				break;
			string output = GameHost.Exec (line);
			if (output.Length > 0)
				Console.Write (output);
		}
		Engine.Reset ();
		return 0;
	}
}
