using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes, loads the menu and runs typed
/// commands until the input ends. An optional argument names the save file.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		if (args.Length > 0) {
			PlayerPrefs.Open(args[0]);
		}
		Scenes.Register();
		Engine.Load("Menu");
		Engine.Step(Terminal.FrameTime);
		Console.WriteLine("Commands: click NAME, key Escape, press X Z, release, wait SECONDS, screen");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Terminal.Run(line);
		}
	}
}
