// The host's part: plays Unity's role. It builds the scenes the code loads, runs frames, and reads
// the player's commands on standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>The server stand-in the game's links point at (GAME_SERVER).</summary>
	public static GameServer.Server Server;

	public static void Main(string[] args)
	{
		Boot();
		Console.WriteLine("ready");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Commands.Run(line, Console.Out))
				break;
		}
	}

	/// <summary>Starts the game as the player's device does, against a fresh server stand-in: the first scene of the build, then its first frame.</summary>
	public static void Boot()
	{
		Server?.Stop();
		Server = GameServer.Server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", Server.BaseUrl);
		Host.Reset();
		Host.ResourcesPath = FindResources();
		Host.SceneBuilder = Scenes.Build;
		Scenes.Build(0);
		Host.Frame();
	}

	static string FindResources()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "Resources")))
			dir = Path.GetDirectoryName(dir);
		return dir == null ? "Resources" : Path.Combine(dir, "Resources");
	}
}
