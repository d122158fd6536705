/*
 * Boots the game: the logo is up at 0.5 seconds and gone by 1.1, with the loading scene and its
 * GUI loaded.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void TheLogoLeadsToTheLoginScene()
	{
		Program.Boot();
		Host.Run(0.5f);
		Assert.NotNull(GameObject.Find("Logo"));
		Host.Run(0.6f);
		Assert.Equal(Game_Scence_Info.LoadingScenceNum, Application.loadedLevel);
		Assert.Null(GameObject.Find("Logo"));
		Assert.NotNull(GameObject.Find("GUI"));
	}
}
