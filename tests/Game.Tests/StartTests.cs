/*
 * Checks where the game routes after its first scene, how the change-player screen writes player
 * files and the current player in PlayerPrefs, and how input switches between mouse and
 * controller. Each test boots through the GameTest harness and names players with MakePlayer or
 * scripted keys. It reads names back through Gsm's listing, where an empty slot reads as _none_. A
 * later slot is reached by loading ChangePlayer_tk2d again once a player exists.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Routing after the first scene, making, changing and deleting players, and switching
/// between mouse and controller.</summary>
public class StartTests : GameTest
{
	/// <summary>
	/// With no player yet, the route after launch options is the change-player screen. Once a
	/// player exists, a new boot goes to the main menu.
	/// </summary>
	[Fact]
	public void FirstStartAsksForLaunchOptionsThenChangePlayerThenMainMenu()
	{
		Boot();
		Assert.NotNull(Object.FindObjectOfType<GlobalStuffManager>());
		AssertWentTo("LaunchOptions");

		BootPastLaunchOptions();
		Assert.Equal("ChangePlayer_tk2d", Application.loadedLevelName);

		MakePlayer("T", "O", "M");
		Boot();
		AssertWentTo("MainMenu_tk2d");
	}

	[Fact]
	public void TypedNameMakesThePlayerFile()
	{
		BootPastLaunchOptions();
		Do("wait 0.5");
		Assert.Equal(ChangePlayersManager.CHANGEPLAYERSTATES.AddNewPlayer, Object.FindObjectOfType<ChangePlayersManager>().changePlayerState);
		// Done with an empty name writes no player file.
		Do("click KeyboardButton-Done");
		Assert.False(File.Exists(Path.Combine(dataPath, "player1.pib")));

		MakePlayer("T", "O", "M");
		// The first player takes player1.pib and becomes the current player.
		Assert.Equal("player1.pib", PlayerPrefs.GetString("currentPlayerFile"));
		Assert.Equal("TOM", Gsm.GetPlayerNamesFromPlayerStatsFiles()[0]);
	}

	[Fact]
	public void NameInUseIsRefused()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// Slot 2 is empty, so clicking it opens the keyboard for the second, duplicate name.
		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot2");
		MakePlayer("T", "O", "M");
		Assert.Contains("NameAlreadyInUseLabel: Name already in use", Shown());
		// The refused name leaves slot 2 empty.
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
	}

	[Fact]
	public void SlotsShowPlayersSwitchAndDelete()
	{
		BootPastLaunchOptions();
		MakePlayer("A", "N", "N");
		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot2");
		MakePlayer("B", "O", "B");
		Do("load ChangePlayer_tk2d", "wait 0.5");
		string shown = Shown();
		Assert.Contains("Text: ANN", shown);
		Assert.Contains("Text: BOB", shown);

		// Clicking a filled slot makes that player current and loads their stats.
		Do("click addPlayerSlot1", "wait 1");
		Assert.Equal("player1.pib", PlayerPrefs.GetString("currentPlayerFile"));
		Assert.Equal("ANN", Gsm.playerStatsData.playerName);

		// The first delete is cancelled and BOB stays. The second is confirmed with Yes, which
		// empties slot 2 and shows it as an add slot again.
		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot2/SlotSprite/Button_X", "wait 0.5", "click Button_Cancel");
		Assert.Equal("BOB", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
		Do("click addPlayerSlot2/SlotSprite/Button_X", "wait 0.5");
		Assert.Contains("Label: Are you sure | you want to delete | BOB ?", Shown());
		Do("click Button_Yes");
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
		Assert.Contains("Text: --add new player--", Shown());
		Assert.DoesNotContain("Are you sure", Shown());
		Do("click buttonBackToMainMenu", "wait 0.5");
		Assert.Equal("MainMenu_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void TypingOnTheComputersKeyboardNamesThePlayer()
	{
		BootPastLaunchOptions();
		// LeftShift held gives capitals. After Space the field ends in a hyphen, and Backspace
		// takes it off before Return, so the stored name is ROSA.
		Do("hold LeftShift", "key R", "key O", "key S", "key A", "release LeftShift", "key Space");
		Assert.Contains("EnterNameInputField: [ROSA-]", Shown());
		Do("key Backspace", "key Return", "wait 1.5");
		Assert.Equal("ROSA", Gsm.GetPlayerNamesFromPlayerStatsFiles()[0]);
		AssertWentTo("GhostIntroMovie_pt1_tk2d");

		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot2", "hold LeftShift", "key R", "key O", "key S", "key A", "release LeftShift", "key Return");
		Assert.Contains("NameAlreadyInUseLabel: Name already in use", Shown());
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
	}

	[Fact]
	public void ControllerChoosesASlotWalksTheKeyboardDeletesAndGoesBack()
	{
		BootPastLaunchOptions();
		MakePlayer("A", "N", "N");
		// The first key switches to the controller; then down to slot 2, a new player.
		Do("load ChangePlayer_tk2d", "wait 0.5", "key DownArrow", "wait 1", "key DownArrow", "key Return", "wait 0.2");
		// The arrow walks from Q to D; keypad Enter presses it, and as a newline in the name field ends the name.
		Do("key RightArrow", "key RightArrow", "key DownArrow", "key KeypadEnter", "wait 1.5");
		Assert.Equal("D", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);

		// Up to slot 1, X opens its delete prompt, Right moves to the confirming button and Return
		// presses it, deleting ANN.
		Do("load ChangePlayer_tk2d", "wait 0.5", "key UpArrow", "key X", "wait 0.5", "key RightArrow", "key Return");
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[0]);
		Do("key Escape", "wait 0.5");
		Assert.Equal("MainMenu_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void InputModeFollowsKeysMouseAndDevices()
	{
		BootPastLaunchOptions();
		MakePlayer("A", "N", "N");
		Do("load ChangePlayer_tk2d", "wait 0.5");
		Assert.False(Gsm.useGameController);
		// The switch to the controller is logged at once, but useGameController turns true only
		// after a further wait.
		Do("key RightArrow", "wait 0.2");
		Assert.Contains("--Switching input to GAME CONTROLLER", output.ToString());
		Assert.False(Gsm.useGameController);
		Do("wait 0.5");
		Assert.True(Gsm.useGameController);

		// The mouse switches back with no delay.
		Do("mouse 100 100");
		Assert.False(Gsm.useGameController);
		Assert.Contains("--Switching input to MOUSE", output.ToString());

		// Attaching a pad switches to the controller at once and plays a chime.
		Do("attach Pad");
		Assert.True(Gsm.useGameController);
		Assert.Contains("sound: simple_chime", output.ToString());
	}
}
