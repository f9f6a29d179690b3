// Starts the game and reads the user's actions from standard input, one a line.
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			SystemInfo.graphicsDeviceName = "llvmpipe (software renderer)";
			// Only the first line of each logged message is printed, marked with "!".
			Engine.LogHandler = message => Console.WriteLine("  ! " + message.Split('\n')[0]);
			Host.Start();
			Console.WriteLine("Save: " + Application.persistentDataPath);
			string scene = Engine.LoadedScene;
			Console.WriteLine("== " + scene);
			// Reads actions until input ends or the game asks to quit.
			for (string line; !Engine.QuitRequested && (line = Console.ReadLine()) != null;)
			{
				// Blank lines and lines starting with "#" are not echoed; Run also returns null
				// for them.
				if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) Console.WriteLine("> " + line.Trim());
				string output = Host.Run(line);
				if (output != null) Console.WriteLine(output);
				// Announces the scene each time an action has loaded another one.
				if (scene != Engine.LoadedScene) Console.WriteLine("== " + (scene = Engine.LoadedScene));
			}
			if (Engine.QuitRequested) Console.WriteLine("(quit)");
		}
	}
}
