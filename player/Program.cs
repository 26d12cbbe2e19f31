using System;
using System.IO;

// The player: starts the game at level 0 and reads commands, one a line, from standard input or --script FILE.
public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = Console.In;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--script" && i + 1 < args.Length) input = new StreamReader(args[++i]);
		Game.Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string output = Game.Run(line);
			if (output == null) break;
			if (output.Length > 0) Console.WriteLine(output);
			if (UnityEngine.Application.quitRequested) { Console.WriteLine("the game quit"); break; }
		}
		UnityEngine.PlayerPrefs.Save();
		return 0;
	}
}
