/*
 * Runs the example end to end: each test calls Run, which points the console at strings, types the
 * commands through standard input and calls Program.Main until input runs out or the program
 * quits. Assertions then check the printed text, often only the last screen, which Last cuts out.
 * They also check the PlayerPrefs left in memory and, for the ring scene, the joystick fields read
 * from Engine.objects after Main has returned. Because the engine, input and prefs are static,
 * each test starts by clearing the prefs. Later runs in the same test see the settings that
 * earlier runs left behind.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of DESIGN.md, driven through the example with the commands that a user types.
public class Jobs
{
	public Jobs()
	{
		// xUnit makes a new instance for each test, so this runs before every test; DeleteAll
		// leaves a non-null empty dictionary, so PlayerPrefs.txt, which each Main writes, is never
		// read back and each test starts with no settings.
		PlayerPrefs.DeleteAll();
	}

	// Starts the example with these arguments, types the commands and returns all that it printed.
	private static string Run(string commands, params string[] args)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// Main returns when ReadLine reaches the end of this string, so Run("") prints only the
		// first screen.
		Console.SetIn(new StringReader(commands));
		Program.Main(args);
		return output.ToString();
	}

	// The last screen printed.
	private static string Last(string output)
	{
		// Show starts every screen with "scene N", so the last such header marks the last screen.
		return output.Substring(output.LastIndexOf("scene "));
	}

	[Fact]
	public void MenuStartTurnsUnsetSettingsOnAndKeepsASavedFalse()
	{
		PlayerPrefs.SetString("Music On", "False");
		// The saved "False" is set before Main runs, so the menu's first frame reads it.
		string screen = Run("");
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		Assert.Contains("texture mainMenuBG", screen);
		Assert.Contains("button play", screen);
		Assert.Contains("musicOff inactive", screen);
		Assert.Contains("LeadAch active", screen);
	}

	[Fact]
	public void MusicButtonFlipsTheMusicAndClicks()
	{
		string output = Run("click 660 430\n");
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		Assert.Contains("sound btn_click", output);
		Assert.Contains("musicOff inactive", Last(output));
		// The setting from the first run stays in memory, so a second run opens with the music
		// already off.
		Assert.Contains("button music off", Last(Run("")));
	}

	[Fact]
	public void SoundButtonClicksOnlyWhenTurnedOn()
	{
		// Prefs carry over between the two runs, so the first click turns sound off and the second
		// turns it back on.
		Assert.DoesNotContain("sound btn_click", Run("click 750 430\n"));
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Assert.Contains("sound btn_click", Run("click 750 430\n"));
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
	}

	[Fact]
	public void PlayLoadsMatchSelection()
	{
		Assert.StartsWith("scene 6", Last(Run("click 200 190\n")));
	}

	[Fact]
	public void HelpCoversTheMenuUntilAKey()
	{
		string help = Last(Run("click 300 260\n"));
		Assert.Contains("texture helpText 0 0 800 480", help);
		Assert.Contains("LeadAch inactive", help);
		string menu = Last(Run("click 300 260\nkey Space\nframe\n"));
		Assert.DoesNotContain("helpText", menu);
		Assert.Contains("LeadAch active", menu);
	}

	[Fact]
	public void TheClickThatClosesHelpPressesNothing()
	{
		string output = Run("click 300 260\nclick 200 190\n");
		Assert.DoesNotContain("load level", output);
		Assert.DoesNotContain("helpText", Last(output));
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage()
	{
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=", Run("click 200 330\n"));
	}

	[Fact]
	public void ShareOpensTheShareLinkButNotInTheWindowsEditor()
	{
		Assert.Contains("open URL http://www.facebook.com/sharer.php?u=", Run("click 100 260\n"));
		Assert.DoesNotContain("open URL", Run("click 100 260\n", "--platform", "WindowsEditor"));
	}

	[Fact]
	public void QuitDialogOpensClosesAndQuits()
	{
		string dialog = Last(Run("key Escape\n"));
		Assert.Contains("texture Exit", dialog);
		Assert.Contains("button yes", dialog);
		Assert.Contains("LeadAch inactive", dialog);
		Assert.Contains("button play", Last(Run("key Escape\nkey Escape\n")));
		Assert.Contains("button play", Last(Run("key Escape\nclick 400 290\nframe\n")));
		string output = Run("key Escape\nclick 400 210\nframe\n");
		// Once Engine.quit is set the loop prints no screen, so the output ends with the lines
		// printed during that last frame.
		Assert.EndsWith("quit" + Environment.NewLine + "sound btn_click" + Environment.NewLine, output);
	}

	[Fact]
	public void MusicMarkerFollowsTheMusicSetting()
	{
		Assert.Contains("music inactive", Last(Run("click 660 430\nload 1\n")));
		// The same commands give the opposite result because the first run's toggle is still in
		// memory.
		Assert.Contains("music active", Last(Run("click 660 430\nload 1\n")));
	}

	[Fact]
	public void MatchSelectionHalvesLoadTheRingAndLevelSelection()
	{
		// The argument "6" starts the example in match selection, skipping the menu.
		Assert.StartsWith("scene 1", Last(Run("click 200 240\n", "6")));
		Assert.StartsWith("scene 7", Last(Run("click 600 240\n", "6")));
	}

	[Fact]
	public void BoxingLevelSelectionUnlocksAndPlays()
	{
		string output = Run("click 750 300\nclick 400 300\n", "8");
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.StartsWith("scene 1", Last(output));
	}

	[Fact]
	public void EscapeInASelectionScreenReturnsToTheMenu()
	{
		Assert.StartsWith("scene 0", Last(Run("key Escape\n", "7")));
		Assert.StartsWith("scene 0", Last(Run("key Escape\n", "8")));
	}

	[Fact]
	public void LevelSelectionPlaysLevelOneAndPagesToUnlockedLevels()
	{
		string output = Run("click 400 200\n", "7");
		Assert.Contains("activity indicator started", output);
		Assert.StartsWith("scene 1", Last(output));
		// Set between runs, so the second run sees level 4 as unlocked.
		PlayerPrefs.SetInt("Level4", 1);
		output = Run("click 750 230\nclick 750 230\nclick 50 230\nclick 750 230\nclick 750 230\nclick 750 230\nclick 400 200\n", "7");
		Assert.Contains("texture frame3", output);
		Assert.StartsWith("scene 5", Last(output));
	}

	[Fact]
	public void LockedLevelShowsALockAndDoesNotPlay()
	{
		string output = Run("click 750 230\nclick 400 200\n", "7");
		Assert.Contains("texture LockTex", Last(output));
		Assert.DoesNotContain("load level", output);
	}

	[Fact]
	public void SavedLevelFlagShowsItsTextureInPlaceOfThePanel()
	{
		PlayerPrefs.SetInt("leveltwo", 1);
		string screen = Last(Run("click 750 230\nframe\n", "7"));
		Assert.Contains("texture leveltex2", screen);
		Assert.DoesNotContain("button", screen);
	}

	[Fact]
	public void CloseHidesThePanelAndShowsTheFirstAgain()
	{
		string screen = Last(Run("click 750 230\nclick 750 230\nclick 700 50\nframe\n", "7"));
		Assert.DoesNotContain("frame1", screen);
		Assert.Contains("button level 1", screen);
	}

	private static JoystickTouchJS Joystick()
	{
		// The Player is the first object the ring builder makes, and it can still be read after
		// Main returns because only Engine.Load clears the object list.
		return (JoystickTouchJS)Engine.objects[0].GetComponent(typeof(JoystickTouchJS));
	}

	[Theory]
	[InlineData("170 100", "caminar_derecha", 0.2f, 0f)]
	[InlineData("30 100", "caminar_izquierda", -0.2f, 0f)]
	[InlineData("100 170", "avanzar", 0f, 0.5f)]
	[InlineData("100 30", "caminar_atras", 0f, -0.5f)]
	public void LeftThumbDraggedPastTheMoveAreaWalksThatWay(string to, string clip, float horizontal, float vertical)
	{
		// The argument "1" starts in a ring; Input.SetTouches gives the Moved touch a
		// deltaPosition from that finger's last position, e.g. (70, 0) for a move from 100 100 to
		// 170 100.
		string output = Run("touch 1 Began 100 100\ntouch 1 Moved " + to + "\n", "1");
		Assert.Contains("animation idle", output);
		Assert.Contains("animation " + clip, output);
		Assert.Equal(horizontal, Joystick().leftHorizontalInput);
		Assert.Equal(vertical, Joystick().leftVerticalInput);
	}

	[Fact]
	public void LeftThumbShortDragSetsNothingAndLiftingZeroesTheInput()
	{
		Assert.DoesNotContain("caminar", Run("touch 1 Began 100 100\ntouch 1 Moved 150 150\n", "1"));
		Assert.Equal(0, Joystick().leftHorizontalInput);
		Assert.Equal(0, Joystick().leftVerticalInput);
		Run("touch 1 Began 100 100\ntouch 1 Moved 170 100\ntouch 1 Ended 170 100\n", "1");
		Assert.Equal(0, Joystick().leftHorizontalInput);
	}

	[Fact]
	public void LeftThumbTurnedFromRightToForwardWalksOnlyForward()
	{
		Run("touch 1 Began 100 100\ntouch 1 Moved 170 100\ntouch 1 Moved 110 170\n", "1");
		Assert.Equal(0, Joystick().leftHorizontalInput);
		Assert.Equal(0.5f, Joystick().leftVerticalInput);
	}

	[Fact]
	public void RightThumbTurnsByTheFingersMovementUntilLifted()
	{
		Run("touch 2 Began 600 100\ntouch 2 Moved 610 120\n", "1");
		// The finger moved by (10, 20), and the expected inputs are half of that.
		Assert.Equal(5, Joystick().rightHorizontalInput);
		Assert.Equal(10, Joystick().rightVerticalInput);
		string output = Run("touch 2 Began 600 100\ntouch 2 Moved 610 120\ntouch 2 Ended 610 120\nframe 5\n", "1");
		Assert.Equal(0, Joystick().rightHorizontalInput);
		Assert.Equal(0, Joystick().rightVerticalInput);
		// Show prints the heading to one decimal, which is the 5.0 matched here.
		Assert.Contains("heading 5.0", Last(output));
	}

	[Fact]
	public void PlayerFallsToTheGroundTurnsAndMovesInItsFacing()
	{
		// The player starts at y = 1; CharacterController.Move stops it at y = 0 and marks it
		// grounded, and after the 90 degree turn its forward axis is +x, so walking forward moves
		// it along x.
		string output = Run("frame 30\ntouch 2 Began 600 100\ntouch 2 Moved 610 100\nframe 17\ntouch 2 Ended 610 100\n"
			+ "touch 1 Began 100 100\ntouch 1 Moved 100 200\nframe 59\n", "1");
		// The first screen comes after one frame, so it already shows the player 0.01 below where
		// it started.
		Assert.Contains("Player active at (0.00, 0.99, 0.00) heading 0.0", output);
		Assert.Contains("Player active at (3.00, 0.00, 0.00) heading 90.0", Last(output));
	}
}
