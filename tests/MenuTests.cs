/*
 * Drives the splash and menu scenes through Play and checks the splash delay, New Game with and
 * without a save, the scene each menu button loads, the quit box, mute and the website link. Each
 * test starts from a fresh engine with Play.Load, so a save exists only when MenuWithSave writes
 * the prefs and then reloads the menu through its HomeScrren button, letting the menu read them as
 * it starts. Printed lines, caught by Play.Log, show ad order, open commands and how the command
 * runner reports bad input.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	// The menu scene as a returning player sees it: a save made, then the menu loaded again.
	static void MenuWithSave()
	{
		Play.Load(1);
		PlayerPrefs.SetInt("LatestLevel", 6);
		PlayerPrefs.SetInt("LevelHighestScore5", 90);
		PlayerPrefs.SetInt("AttchivedTropy5", 2);
		Play.Do("click", "HomeScrren");
	}

	[Fact]
	public void SplashLoadsTheMenuAfterItsDurationAndNotBefore()
	{
		Play.Load(0);
		float duration = Play.Get<SplashScript>("Splash").SplashDuration;
		// One frame short of the splash duration at 60 frames a second the splash must still be
		// up; a 3 s splash means 179 frames, and the 180th loads the menu.
		Play.Frames((int)(duration * 60) - 1);
		Assert.Equal(0, Application.loadedLevel);
		Play.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Scenes.Get("HomeScreen").GetComponent<HomeScreen>());
	}

	[Fact]
	public void NewGameWithoutASaveStartsTheFirstLevel()
	{
		string log = Play.Log(() => Play.Load(1));
		// The interstitial has to be loaded before it is shown.
		Assert.True(log.IndexOf("interstitial loaded") < log.IndexOf("interstitial shown"));
		Assert.False(Play.Shown("ContinueButton"));
		Assert.False(Play.Shown("LevelsButton"));
		Assert.True(Play.Shown("NewGameText"));
		// A hidden button is refused with a printed line and the scene stays the menu.
		Assert.Equal("ContinueButton is hidden", Play.Log(() => Play.Do("click", "Continue")).Trim());
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("no button calls Foo", Play.Log(() => Play.Do("click", "Foo")).Trim());
		// Arguments that should be numbers are rejected with a printed line rather than an
		// exception.
		Assert.Contains("not a number", Play.Log(() => Play.Do("frames", "x")));
		Assert.Contains("not a number", Play.Log(() => Play.Do("axis", "Horizontal x")));
		Play.Do("click", "NewGame");
		Assert.Equal(4, Application.loadedLevel);
		// A new game without a save goes straight to level 4 and saves four skulls and level 4 as
		// the furthest level.
		Assert.Equal(4, PlayerPrefs.GetInt("SkullNumber"));
		Assert.Equal(4, PlayerPrefs.GetInt("LatestLevel"));
	}

	[Fact]
	public void NewGameWithASaveAsksFirstAndYesClearsTheLevels()
	{
		MenuWithSave();
		Assert.True(Play.Shown("ContinueButton"));
		Assert.False(Play.Shown("NewGameText"));
		Play.Do("click", "NewGame");
		Assert.True(Play.Shown("NewGame_MessageBox"));
		Assert.Equal(1, Application.loadedLevel);
		Play.Do("click", "NewGame_No");
		Assert.False(Play.Shown("NewGame_MessageBox"));
		Play.Do("click", "NewGame");
		Play.Do("click", "NewGame_Yes");
		Assert.Equal(4, Application.loadedLevel);
		// Yes deletes the saved level's score and trophy, puts the furthest level back to 4 and
		// clears the checkpoint flag.
		Assert.False(PlayerPrefs.HasKey("LevelHighestScore5"));
		Assert.False(PlayerPrefs.HasKey("AttchivedTropy5"));
		Assert.Equal(4, PlayerPrefs.GetInt("LatestLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint_Active"));
	}

	[Theory]
	[InlineData("Continue", 6)]
	[InlineData("Levels", 2)]
	[InlineData("Credits", 3)]
	[InlineData("HomeScrren", 1)]
	public void MenuButtonsLoadTheirScenes(string button, int level)
	{
		MenuWithSave();
		// Levels is clicked first in every case, so the Levels case clicks it twice; Continue
		// loads the saved level 6.
		Play.Do("click", "Levels");
		Play.Do("click", button);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void QuitAsksAndOnlyYesQuits()
	{
		Play.Load(1);
		Play.Do("click", "Quit");
		Assert.True(Play.Shown("Quit_MessageBox"));
		Play.Do("click", "Quit_No");
		Assert.False(Play.Shown("Quit_MessageBox"));
		Assert.False(Application.quitRequested);
		Play.Do("click", "Quit_Yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MuteFlipsBothWaysAndTheWebsiteOpens()
	{
		Play.Load(1);
		Image button = Play.Get<Image>("MuteButton");
		Assert.Equal("UnMute", button.sprite.name);
		Play.Do("click", "Mute");
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Assert.True(AudioListener.pause);
		// Muting pauses the listener, sets volume to 0, saves the choice as 1 and swaps the button
		// sprite; a second click undoes all four.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Mute", button.sprite.name);
		Play.Do("click", "Mute");
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("UnMute", button.sprite.name);
		Assert.Contains("open https://", Play.Log(() => Play.Do("click", "PELMEREN_Website")));
	}
}
