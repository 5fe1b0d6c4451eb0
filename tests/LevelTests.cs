/*
 * Plays level 4, reached through the menu's New Game, and checks its HUD, clock, skull count,
 * pause and help panels, pause-menu buttons, banner and interstitial calls and the finish panel
 * with its trophies. Every test starts from a fresh engine through Play.NewGame, and only
 * Play.Reload carries the saved prefs into a new run of the level. Ad and quit actions are checked
 * through the lines the game prints, caught by Play.Log, and panels by whether their objects are
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void LevelStartRestoresSkullsStartsMusicAndAdsAndTheHudFollows()
	{
		// The whole path from the menu into the level runs inside Play.Log, so the ad load lines
		// printed on the way are caught.
		string log = Play.Log(Play.NewGame);
		Assert.Contains("banner loaded", log);
		Assert.Contains("interstitial loaded", log);
		// Four skulls is what New Game saves, so the counter shows the saved value as the level
		// starts.
		Assert.Equal("X 4", Master.Sulls_NumberText.text);
		AudioSource music = Master.GetComponent<AudioSource>();
		Assert.Same(Master.BackgroundMusic, music.clip);
		Assert.True(music.loop);
		Play.Seconds(2);
		Assert.True(music.isPlaying);
		Master.Score = 7;
		float before = Master.LevelTime;
		// Sixty frames at the 1/60 s step that Play.Seconds assumes take one second off the clock,
		// checked to three decimals.
		Play.Frames(60);
		Assert.Equal("score  7", Master.PointsText.text);
		Assert.Equal(before - 1, Master.LevelTime, 3);
		Assert.Equal("Time  " + Master.RoundedLevelTime, Master.TimeText.text);
		Assert.Equal("ADDED " + Master.ClockValue, Master.AddTimeText.text);
		Assert.Same(Play.Get<HUD>("HUD").HeartsSprites[Player.CurrentHealth], Play.Get<Image>("Hearts").sprite);
		// The hearts image is checked again after spike damage lowers health, so it has to follow
		// the new value.
		Play.Do("touch", "Spikes");
		Assert.Same(Play.Get<HUD>("HUD").HeartsSprites[Player.CurrentHealth], Play.Get<Image>("Hearts").sprite);
	}

	[Theory]
	[InlineData(2.5f, "Time  2")]
	[InlineData(3.5f, "Time  4")]
	public void TimeRoundsHalvesToEven(float time, string text)
	{
		Play.NewGame();
		// With time stopped the frame redraws the text without lowering the clock: 2.5 shows 2 and
		// 3.5 shows 4, halves going to the even number.
		Time.timeScale = 0;
		Master.LevelTime = time;
		Play.Frames(1);
		Assert.Equal(text, Master.TimeText.text);
	}

	[Fact]
	public void OnlyAddingASkullSavesItAndResetPutsTheLevelsNumberBack()
	{
		Play.NewGame();
		Master.AddOneSkull();
		Assert.Equal("X 5", Master.Sulls_NumberText.text);
		// Adding a skull saves the new count at once; the two removals below change only the
		// counter, so the pref stays at 5.
		Assert.Equal(5, PlayerPrefs.GetInt("SkullNumber"));
		Master.RemoveOneSkull();
		Master.RemoveOneSkull();
		Assert.Equal("X 3", Master.Sulls_NumberText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("SkullNumber"));
		PlayerPrefs.SetInt("CheckPoint_Active", 1);
		// The reset puts the skull pref back to the level's own number and clears the checkpoint
		// flag set just above.
		Master.Reset_PlayerPref_Values();
		Assert.Equal(Master.LevelSkullNumber, PlayerPrefs.GetInt("SkullNumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint_Active"));
	}

	[Fact]
	public void PauseStopsTimeShowsTheBannerOnceAndResumes()
	{
		Play.NewGame();
		string log = Play.Log(() =>
		{
			Play.Do("press", "Pause");
			Play.Frames(5);
		});
		Assert.True(Play.Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		// Five paused frames must print exactly one banner shown line, so the banner is not shown
		// again on every paused frame.
		Assert.Single(log.Split('\n'), line => line == "banner shown");
		float time = Master.LevelTime;
		Play.Frames(5);
		// The clock stays frozen while time is stopped.
		Assert.Equal(time, Master.LevelTime);
		Assert.Contains("banner hidden", Play.Log(() => Play.Do("press", "Pause")));
		Assert.False(Play.Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Play.Do("click", "Pause_Clicked");
		Assert.True(Play.Shown("PausePanel"));
		Play.Do("click", "Resume");
		Assert.False(Play.Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HelpReplacesThePausePanelUntilTheGameResumes()
	{
		Play.NewGame();
		Play.Do("click", "Pause_Clicked");
		Play.Do("click", "Help");
		Assert.True(Play.Shown("HelpPanel"));
		Assert.False(Play.Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Play.Do("click", "Help");
		Assert.False(Play.Shown("HelpPanel"));
		Assert.True(Play.Shown("PausePanel"));
		// With help open, pressing Pause_Clicked closes help and resumes time instead of showing
		// the pause panel.
		Play.Do("click", "Help");
		Play.Do("click", "Pause_Clicked");
		Assert.False(Play.Shown("HelpPanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenuRestartMainMenuAndQuit()
	{
		Play.NewGame();
		Master.AddOneSkull();
		Master.LevelTime = 100;
		// Restart undoes the skull saved just above; after one frame level 4 is loaded again with
		// a fresh clock, which is above the 100 set before.
		Play.Do("click", "Restart");
		Assert.Equal(Master.LevelSkullNumber, PlayerPrefs.GetInt("SkullNumber"));
		Play.Frames(1);
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(Master.LevelTime > 100);
		Play.Do("click", "Quit");
		Assert.True(Play.Shown("QuitBox"));
		Play.Do("click", "Quit_No");
		Assert.False(Play.Shown("QuitBox"));
		Master.AddOneSkull();
		// Quitting destroys the banner, asks the application to quit and again drops the extra
		// skull back to the level's number.
		Assert.Contains("banner destroyed", Play.Log(() => Play.Do("click", "Quit_Yes")));
		Assert.True(Application.quitRequested);
		Assert.Equal(Master.LevelSkullNumber, PlayerPrefs.GetInt("SkullNumber"));
		Play.Do("click", "MainMenu");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseMenuMuteFlipsBothWays()
	{
		Play.NewGame();
		Play.Do("click", "Mute");
		Assert.True(AudioListener.pause);
		Assert.Equal("Mute", Play.Get<Image>("MuteButton").sprite.name);
		Play.Do("click", "Mute");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("UnMute", Play.Get<Image>("MuteButton").sprite.name);
	}

	[Theory]
	[InlineData(537)]
	[InlineData(495)]
	public void TheBannerFollowsTheLevelTimeWindows(float hideAt)
	{
		Play.NewGame();
		Master.LevelTime = 545;
		// At 545 the banner is shown exactly once over five frames; either hide value then hides
		// it within one frame.
		Assert.Single(Play.Log(() => Play.Frames(5)).Split('\n'), line => line == "banner shown");
		Master.LevelTime = hideAt;
		Assert.Contains("banner hidden", Play.Log(() => Play.Frames(1)));
		Master.LevelTime = 520;
		// At 520, after the hide, a frame prints nothing, so the banner neither shows nor hides
		// there.
		Assert.Equal("", Play.Log(() => Play.Frames(1)));
	}

	[Fact]
	public void FinishingShowsTheScoreSavesProgressAndLoadsTheNextLevel()
	{
		Play.NewGame();
		Play.Do("touch", "Coin");
		string log = Play.Log(() => Play.Do("touch", "Portal"));
		Assert.Contains("banner shown", log);
		Assert.True(Play.Shown("FinishPanel"));
		Assert.Equal(5, PlayerPrefs.GetInt("LatestLevel"));
		// The finish score is coins plus ten per saved skull, five per heart and the rounded time
		// left; with 3 coins, 4 skulls, 5 hearts and 500 seconds that is 3 + 40 + 25 + 500 = 568.
		int score = Master.Score + PlayerPrefs.GetInt("SkullNumber") * 10 + Player.CurrentHealth * 5 + Master.RoundedLevelTime;
		Assert.Equal(score.ToString(), Play.Get<Text>("CurrentScoreText").text);
		Assert.Equal(score.ToString(), Play.Get<Text>("HighScoreText").text);
		Assert.Equal(score, PlayerPrefs.GetInt("LevelHighestScore4"));
		Assert.Equal(Master.Score.ToString(), Play.Get<Text>("CollectedCoinsText").text);
		Assert.Equal(Player.CurrentHealth + "  x5", Play.Get<Text>("RemaningHartsText").text);
		Play.Do("click", "NextLevel");
		Assert.Equal(5, Application.loadedLevel);
	}

	// Finishes level 4 with the level time that gives this score.
	static void Finish(int score)
	{
		Master.LevelTime = 1000;
		Play.Frames(1);
		Master.LevelTime = score - (Master.Score + PlayerPrefs.GetInt("SkullNumber") * 10 + Player.CurrentHealth * 5);
		// A frame with time stopped lets the rounded time take the new value without the clock
		// running down, so the score comes out exact.
		Time.timeScale = 0;
		Play.Frames(1);
		Time.timeScale = 1;
		Play.Do("touch", "Portal");
	}

	[Fact]
	public void TrophiesFollowTheTiersAndALowerScoreKeepsTheBest()
	{
		Play.NewGame();
		Finish(Master.SilverValue);
		Assert.True(Play.Shown("SilverTrophy"));
		Assert.True(Play.Shown("BestSilverTrophy"));
		Assert.False(Play.Shown("GoldTrophy"));
		// Silver is stored as 2 and gold as 1 under the level's trophy key.
		Assert.Equal(2, PlayerPrefs.GetInt("AttchivedTropy4"));
		Play.Reload(4);
		Finish(Master.BronzeValue);
		Assert.True(Play.Shown("BronzeTrophy"));
		Assert.False(Play.Shown("SilverTrophy"));
		Assert.True(Play.Shown("BestSilverTrophy"));
		// A lower bronze run shows bronze for this run but keeps the silver best, its score and
		// its stored tier.
		Assert.Equal(Master.SilverValue.ToString(), Play.Get<Text>("HighScoreText").text);
		Assert.Equal(2, PlayerPrefs.GetInt("AttchivedTropy4"));
		Play.Reload(4);
		Finish(Master.GoldValue);
		Assert.True(Play.Shown("GoldTrophy"));
		Assert.True(Play.Shown("BestGoldTrophy"));
		Assert.False(Play.Shown("BestSilverTrophy"));
		Assert.Equal(1, PlayerPrefs.GetInt("AttchivedTropy4"));
		Play.Reload(4);
		// One point below bronze shows no trophy and leaves the stored gold alone.
		Finish(Master.BronzeValue - 1);
		Assert.False(Play.Shown("BronzeTrophy"));
		Assert.Equal(1, PlayerPrefs.GetInt("AttchivedTropy4"));
	}

	[Fact]
	public void FinishingAnEarlierLevelKeepsTheFurthestLevel()
	{
		Play.NewGame();
		PlayerPrefs.SetInt("LatestLevel", 7);
		Play.Reload(4);
		Play.Do("touch", "Portal");
		// Finishing level 4 does not lower a furthest level that is already beyond it.
		Assert.Equal(7, PlayerPrefs.GetInt("LatestLevel"));
	}
}
