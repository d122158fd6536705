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

	/// <summary>The main scene, its new-feature panel closed.</summary>
	protected static Role MainMenu()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		return role;
	}

	/// <summary>The main scene of a role created at the level given (GAME_ROLE_LEVEL; its level gifts taken, as the server keeps them), its new-feature panel closed.</summary>
	protected static Role MainMenu(int level)
	{
		Environment.SetEnvironmentVariable("GAME_ROLE_LEVEL", level.ToString());
		Role role;
		try { role = EnterMainScene(); }
		finally { Environment.SetEnvironmentVariable("GAME_ROLE_LEVEL", null); }
		role.pointGifts.UnionWith(Enumerable.Range(1, level));
		Play("click Game_New_Close", "wait 0.4");
		return role;
	}

	/// <summary>Another role of the same area, as another account that played would have left it.</summary>
	protected static Role Other(Role like, string name, int level = 20)
	{
		Role other = new Role { id = like.id + 100 + Program.Server.Roles.Count, user_id = like.user_id + 100 + Program.Server.Roles.Count, area = like.area, openid = "other", nickname = name, level = level };
		Program.Server.Roles.Add(other);
		return other;
	}

	/// <summary>Presses and releases a button, then lets the game run for wait seconds.</summary>
	protected static void Click(GameObject button, float wait = 0.3f)
	{
		Host.Press(button);
		Host.Frame();
		Host.Release();
		Host.Frame();
		Host.Run(wait);
	}

	/// <summary>The main menu's button of window id.</summary>
	protected static void Menu(int winId) => Click(Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).First(b => b != null && b.Win_id == winId).Viewer.gameObject);

	protected static GameObject Live(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

	protected static string Text(string name) => Commands.Find(name, TextWriter.Null).GetComponent<TextMesh>().text;

	/// <summary>A text in colour markup.</summary>
	protected static string Colour(string name) => ((ColorTextMain)GameObject.Find(name).GetComponent("ColorTextMain")).Text;

	protected static string Tip() => Colour("System/System_Tip_Text");
}
