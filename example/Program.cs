// The start: registers the scenes, plays the named one (Preloader by default) and runs typed commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Engine.LoadScene(args.Length > 0 ? args[0] : "Preloader");
		string line;
		while (!Commands.Quit && (line = Console.ReadLine()) != null)
			Commands.Execute(line);
		if (!Commands.Quit)
			Commands.Execute("quit");
	}
}
