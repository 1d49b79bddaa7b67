// Starts `ball` or `meter` and reads commands from standard input until its end (see README).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || (args[0] != "ball" && args[0] != "meter")) {
			Console.Error.WriteLine("usage: dotnet run --project example -- ball|meter");
			return 2;
		}
		Host.Start(args[0], Path.Combine(Application.persistentDataPath, args[0]));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			Host.Execute(line);
		}
		// As Unity does on quit.
		PlayerPrefs.Save();
		return 0;
	}
}
