// The Unity player's part: starts at the scene "Initial" and plays typed commands, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Commands.Start ();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.TrimStart ().StartsWith ("#"))
				continue;
			// Typed-in lines echo themselves; piped ones are echoed so a transcript reads well.
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line.Trim ());
			Commands.Run (line);
		}
	}
}
