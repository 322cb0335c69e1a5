// The start: loads scene 0 of the build list and runs the typed commands, from the keyboard or from a file.
using System;
using System.IO;

public static class Program
{
	// Settings: --server URL (or GAME_SERVER), default http://127.0.0.1:8765; --prefs FILE (or GAME_PREFS), default playerprefs.prefs; then an optional command file.
	public static void Main(string[] args)
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? Scenes.server;
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.prefs";
		string file = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--server")
			{
				server = args[++i];
			}
			else if (args[i] == "--prefs")
			{
				prefs = args[++i];
			}
			else
			{
				file = args[i];
			}
		}
		Commands game = new Commands(server.TrimEnd('/'), prefs);
		TextReader input = file == null ? Console.In : File.OpenText(file);
		string line;
		while ((line = input.ReadLine()) != null && game.Run(line))
		{
		}
	}
}
