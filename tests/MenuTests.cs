// Drives both menus through the example's scene loading and line handling.
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins keep static state, as Unity does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor resets the shared static state and
/// captures the console.
/// </summary>
public class MenuTests : IDisposable
{
	StringWriter output = new StringWriter();
	TextWriter console = Console.Out;

	public MenuTests()
	{
		// Drops the cached keys and the file so no test sees an earlier one's saves.
		PlayerPrefs.DeleteAll();
		// A fresh platform is not activated, refuses no sign-in and holds no best scores.
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	// Starts on a PlayerPrefs file written by hand, as a user sets the levels' keys.
	Game Start(params string[] prefs)
	{
		// Written before the Game exists, so the first PlayerPrefs read loads it; with no
		// arguments every key is missing.
		File.WriteAllLines("PlayerPrefs.txt", prefs);
		return new Game();
	}

	// Types the lines and returns what they printed.
	string Type(Game game, params string[] lines)
	{
		// Clearing first makes the return hold only these lines' output, not the start's.
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			game.Handle(line);
		return output.ToString();
	}

	/// <summary>
	/// Counts whole lines equal to the text, so "Sound button at volume 1" matches only that exact
	/// line.
	/// </summary>
	static int Count(string said, string line) { return said.Split(Environment.NewLine).Count(l => l == line); }
	static Slider Music(Game game) { return ((MainMenuBttn_Click)game.script).temp.GetComponent<Slider>(); }
	static Slider Effects(Game game) { return ((MainMenuBttn_Click)game.script).temp1.GetComponent<Slider>(); }
	static bool Panel(Game game) { return ((MainMenuBttn_Click)game.script).warning_panel.activeSelf; }
	static bool Pressable(string name) { return GameObject.Find(name).GetComponent<Button>().interactable; }
	static float Width(Game game) { return ((LevelSelection)game.script).btnContainer.rectTransform.sizeDelta.x; }

	[Fact]
	public void FirstStartSavesDefaultsAndShowsTheScore()
	{
		Game game = Start("TotalScore=42");
		// With no _isLoginOnce key this is a first start, which saves the flag, Admob and both
		// volumes at 1.
		Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
		Assert.Equal("SG", PlayerPrefs.GetString("Admob"));
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f, 1f }, new[] { PlayerPrefs.GetFloat("VolumeLevel"), PlayerPrefs.GetFloat("SFXVolumeLevel"),
			Music(game).normalizedValue, Effects(game).normalizedValue, MasterAudio.PlaylistMasterVolume, MasterAudio.MasterVolumeLevel });
		Assert.Equal("Score : 42", GameObject.Find("ScoreText").GetComponent<Text>().text);
		Assert.False(Panel(game));
		// Sign-in is reported straight after activation, and the first start logs no isLoginOnce
		// line.
		Assert.Contains("Play Games activated" + Environment.NewLine + "You've successfully logged in", output.ToString());
		Assert.DoesNotContain("isLoginOnce", output.ToString());
	}

	[Fact]
	public void EscapeTogglesTheQuitPanelAndCancelClosesIt()
	{
		Game game = Start();
		// Escape is seen in the first of the thirty frames Type runs, raising the panel and
		// locking both buttons.
		Type(game, "Escape");
		Assert.True(Panel(game));
		Assert.False(Pressable("Setting_bttn") || Pressable("Instruction_bttn"));
		Type(game, "Escape");
		Assert.False(Panel(game));
		Assert.True(Pressable("Setting_bttn") && Pressable("Instruction_bttn"));
		Type(game, "Escape", "warning_cancel");
		Assert.False(Panel(game));
		Assert.True(Pressable("Setting_bttn") && Pressable("Instruction_bttn"));
	}

	[Fact]
	public void QuitPlaysTheClickAndEnds()
	{
		Game game = Start();
		Assert.Contains("Sound button", Type(game, "Quit_app"));
		Assert.True(game.quit);
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Game game = Start();
		Type(game, "play");
		Assert.Equal("LevelSelection", game.sceneName);
	}

	[Fact]
	public void StoreLinkPrintsTheAddress()
	{
		Game game = Start();
		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", Type(game, "Moregames"));
	}

	[Fact]
	public void PlayAndStoreLinkDoNothingWhileTheQuitPanelIsUp()
	{
		Game game = Start();
		Type(game, "Escape");
		// Both typed while the panel is up: no scene change, click sound or URL follows.
		string said = Type(game, "play", "Moregames");
		Assert.Equal("MainMenu", game.sceneName);
		Assert.DoesNotContain("Sound", said);
		Assert.DoesNotContain("Open URL", said);
	}

	[Fact]
	public void SlidersSaveTheVolumesAndALaterStartKeepsThem()
	{
		Game game = Start();
		Type(game, "music 0.3", "sfx 0.7");
		Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(0.7f, MasterAudio.MasterVolumeLevel);
		Assert.Contains("VolumeLevel=0.3", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Contains("SFXVolumeLevel=0.7", File.ReadAllLines("PlayerPrefs.txt"));

		// A second start on the same saves takes the already-logged-in path and restores both
		// sliders.
		game = new Game();
		Assert.Equal(0.3f, Music(game).normalizedValue);
		Assert.Equal(0.7f, Effects(game).normalizedValue);
		Assert.Contains(" isLoginOnce True", output.ToString());
	}

	[Fact]
	public void AchievementsLeaderboardAndScoreSubmission()
	{
		Game game = Start("TotalScore=42");
		// LeaderBoard runs before SubmitScore, so it shows no score; the kept 42 shows in the
		// later print.
		string said = Type(game, "Achivement", "LeaderBoard", "SubmitScore");
		Assert.Contains("Achievements shown", said);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: no score", said);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: best score 42", said);
	}

	[Fact]
	public void PlayGamesHandlersSignInFirstAndOnlyLogARefusal()
	{
		PlayGamesPlatform.Instance.refuseSignIn = true;
		Game game = Start("TotalScore=42");
		Assert.Contains("Login failed for some reason", output.ToString());
		string said = Type(game, "Achivement", "LeaderBoard", "SubmitScore");
		// Each handler tries to sign in again and logs the refusal once, showing nothing.
		Assert.Equal(3, Count(said, "Login failed for some reason"));
		Assert.DoesNotContain("Achievements shown", said);
		Assert.DoesNotContain("Leaderboard", said);

		PlayGamesPlatform.Instance.refuseSignIn = false;
		foreach (string handler in new[] { "Achivement", "LeaderBoard", "SubmitScore" })
		{
			// Signing out before each handler makes it sign in first; the login line must come
			// before the screen it shows.
			Social.localUser.authenticated = false;
			said = Type(game, handler);
			string shown = handler == "Achivement" ? "Achievements shown" : "Leaderboard YOUR_LEADERBOARD_ID";
			Assert.InRange(said.IndexOf("You've successfully logged in"), 0, said.IndexOf(shown));
		}
		// Signing in from SubmitScore still reports the score.
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: best score 42", said);
	}

	[Fact]
	public void LevelSelectionLabelsAndOpensUpToTheSavedProgress()
	{
		Game game = Start("_isLoginOnce=True", "VolumeLevel=0.3", "SFXVolumeLevel=0.7", "LevelCompleted=2");
		// Zeroed so the asserts below prove the level scene restores 0.3 and 0.7 from the saves.
		MasterAudio.PlaylistMasterVolume = MasterAudio.MasterVolumeLevel = 0;
		Type(game, "play");
		GameObject[] levels = ((LevelSelection)game.script).Levels;
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal("LEVEL \n" + (i + 1), levels[i].transform.GetChild(0).GetComponent<Text>().text);
			// LevelCompleted=2 opens three levels: Level1 to Level3 (i = 0, 1, 2) are
			// interactable, the rest locked.
			Assert.Equal(i < 3, levels[i].GetComponent<Button>().interactable);
		}
		Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(0.7f, MasterAudio.MasterVolumeLevel);
	}

	[Fact]
	public void PagingStaysWithinItsBoundsAndTheStripEases()
	{
		Game game = Start();
		Type(game, "play");
		string said = Type(game, "left_bttn");
		Assert.Contains("Sound button", said);
		// On the first page left still clicks but logs no move, as the count of left_bttn lines is
		// 0.
		Assert.Equal(0, Count(said, "left_bttn"));

		Type(game, "right_bttn");
		Assert.InRange(Width(game), 400, 499);

		said = Type(game, Enumerable.Repeat("right_bttn", 30).ToArray());
		Assert.Equal(30, Count(said, "Sound button at volume 1"));
		// All 30 clicks sound at the default volume 1, but only 26 are logged as moves.
		Assert.Equal(26, Count(said, "right_bttn"));
		Assert.InRange(Width(game), 13400, 13500);

		said = Type(game, "left_bttn");
		Assert.Equal(1, Count(said, "left_bttn"));
		Assert.InRange(Width(game), 13000, 13100);
	}

	[Fact]
	public void OpenLevelsAskForTheirSceneAndLockedOnesDoNothing()
	{
		Game game = Start("LevelCompleted=2");
		Type(game, "play");
		// LevelCompleted=2 leaves Level3 open, so it asks for its scene, which Load refuses, and
		// LevelSelection stays.
		Assert.Contains("Scene Level3 is not part of this program", Type(game, "Level3"));
		Assert.Equal("LevelSelection", game.sceneName);
		string said = Type(game, "Level4", "Level30");
		Assert.DoesNotContain("Sound", said);
		// The text before the first screen printout is Level4's own; it names no level, so no
		// handler or Unknown line ran.
		Assert.DoesNotContain("Level", said.Split("== LevelSelection").First());
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainMenuPastTheFirstRun()
	{
		Game game = Start();
		Type(game, "music 0.3", "play");
		// Back from the level scene is a second MainMenu start, so it logs isLoginOnce and keeps
		// the 0.3 music level.
		Assert.Contains(" isLoginOnce True", Type(game, "LevelSelection_Back"));
		Assert.Equal("MainMenu", game.sceneName);
		Assert.Equal(0.3f, Music(game).normalizedValue);
		Type(game, "play");
		Type(game, "Escape");
		Assert.Equal("MainMenu", game.sceneName);
	}
}
