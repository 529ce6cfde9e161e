using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: starts at the launcher scene, runs frames, and reads one command a
/// line from standard input. Saved data goes to the folder given by --data (./data by default).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.GetFullPath(args.Length == 2 && args[0] == "--data" ? args[1] : "data");
		Engine.Output += Console.WriteLine;
		Scenes.Start(data);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string error = Commands.Run(line);
			if (error != null) Console.WriteLine(error);
		}
		return 0;
	}
}
