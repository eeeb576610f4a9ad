// Stands in for the Unity player's start: `dotnet run` is the Google Play build, `dotnet run -- Amazon` the Amazon build.
// The player's input comes as typed commands on standard input, one a line; the end of input quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		var platform = args.Length > 0 ? Enum.Parse<App.androidPlatform> (args [0], true) : App.androidPlatform.GooglePlay;
		Scene.Load (platform);
		var host = new Host ();
		Console.WriteLine ("Roseistry, " + platform + " build. Commands: " + Host.COMMANDS);
		string line;
		while ((line = Console.ReadLine ()) != null && host.Execute (line)) {
		}
		if (!Engine.QuitRequested) {
			Application.Quit ();
		}
	}
}
