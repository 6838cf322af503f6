using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : Host
{
	/// <summary>Scene 0: the main menu's buttons under "Menuitems", the music and the click sound.</summary>
	static void MainMenu()
	{
		GameObject items = Make("Menuitems");
		foreach (var (name, texture) in new[] { ("play", "image_black"), ("exit", "image_black"), ("sound", "image_black"),
			("mmsoundoff", "ppg_main_menu_efx"), ("music", "image_black"), ("mmmusicoff", "ppg_main_menu_bg") })
			Button<MenuTouchManager>(name, texture, items, items.transform.GetChildCount() * 50);
		Sound(Make("bgmusic", tag: "music"), "music");
		Sound(Make("Buttonsounds"), "click");
		Frames();
	}

	[Fact]
	public void MainMenuPlaysAndTurnsSoundOff()
	{
		MainMenu();
		Click(Find("play").guiTexture);
		Assert.Equal(1, Application.levelRequested);
		Click(Find("sound").guiTexture);
		Assert.False(GameEventManager.sounds);
		Assert.False(Find("Menuitems").transform.Find("sound").gameObject.activeSelf);
		Assert.True(Find("mmsoundoff").activeSelf);
	}
}
