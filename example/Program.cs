// The start: registers the scenes, sets the build's platform if named, plays the named scene (Preloader by default) and runs typed commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		if (args.Length > 1 && !Scenes.SetPlatform(args[1], args.Length > 2 ? args[2] : "simple")) {
			Console.WriteLine("usage: dotnet run --project example -- [Scene [Android|Amazon|iOS|Web [cobrand]]]");
			return;
		}
		Engine.LoadScene(args.Length > 0 ? args[0] : "Preloader");
		string line;
		while (!Commands.Quit && (line = Console.ReadLine()) != null)
			Commands.Execute(line);
		if (!Commands.Quit)
			Commands.Execute("quit");
	}
}
