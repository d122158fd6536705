using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The game as a player starts it: a fresh save folder, the program booted past the logo, and the
/// player's commands (example/Commands.cs). Tests of the jobs derive from it.
/// </summary>
[Collection("Engine")]
public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", data);
		Program.Boot();
		Host.Run(1.1f);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", null);
		if (Directory.Exists(data))
			Directory.Delete(data, true);
	}

	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command, TextWriter.Null);
	}

	/// <summary>A new player signs up, creates a role and enters the main scene; the game link's first exchanges follow.</summary>
	protected static Role EnterMainScene()
	{
		Play("click sign_in_box1", "type tester", "click sign_in_box2", "type secret1", "click Login_Btn", "wait 0.5",
			"click Server_Btn", "wait 0.2", "click Create_Role_Btn", "wait 0.5");
		Assert.Equal(Game_Scence_Info.MainScenceNum, Application.loadedLevel);
		return Program.Server.Roles.Single();
	}

	protected static string Text(string name) => Commands.Find(name, TextWriter.Null).GetComponent<TextMesh>().text;

	protected static string Tip() => ((ColorTextMain)GameObject.Find("System/System_Tip_Text").GetComponent("ColorTextMain")).Text;
}
