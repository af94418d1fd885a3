// The start: opens LoadingScene (which goes on to MenuScene), or the scene named as the argument
// (TGToolsTestScene, ScreenShotScene), runs frames, and reads typed
// commands from standard input, one a line, until `quit` or the end of input.
using System;

public static class Program
{
	public static void Main (string[] args)
	{
		GameHost.Start (args.Length > 0 ? args [0] : "LoadingScene");
		Console.WriteLine ("Commands: tap PATH | set PATH VALUE | drag PATH X Y | key NAME | run SECONDS | show [PATH] | quit");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "quit")
				break;
			string output = GameHost.Exec (line);
			if (output.Length > 0)
				Console.Write (output);
		}
	}
}
