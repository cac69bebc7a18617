/*
 * Boots the game to the home screen and checks the game-wide state it sets up: nine sprites
 * including BackBtn, English with 49 language lines, and no settings or games panel; loading the
 * home screen again keeps the first GameController rather than replacing it.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void G1_home_screen_boots_with_the_game_wide_sprites_and_the_store_ready()
	{
		Play.Boot();
		Assert.Equal("HomeScene", Application.loadedLevelName);
		Assert.Equal(9, GameController.controller.getGameSprites().Length);
		Assert.NotNull(GameController.controller.getGameSprite("BackBtn"));
		Assert.False(Play.Shown("SettingBtn"));
		Assert.False(Play.Shown("GamesPanel"));
		Assert.Equal("English", GameController.controller.currentlanguage);
		Assert.Equal(49, GameController.controller.LanguageColumn.Count);
		Play.NoErrors();
	}

	[Fact]
	public void G1_home_screen_loaded_again_keeps_the_first_controller()
	{
		Play.Boot();
		GameController first = GameController.controller;
		// Loading HomeScene a second time would make another controller; Assert.Same shows the
		// first one is kept.
		UnityStandIn.Engine.LoadScene("HomeScene");
		Play.Wait(0.2f);
		Assert.Same(first, GameController.controller);
		Play.NoErrors();
	}
}
