using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J01 (routing after the first scene), J03 (making a player), J13 (changing and
/// deleting players), J40 (switching between mouse and controller).</summary>
public class StartTests : GameTest
{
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
		Do("click ChangePlayersManager Key_Done_Clicked");
		Assert.False(File.Exists(Path.Combine(dataPath, "player1.pib")));

		MakePlayer("T", "O", "M");
		Assert.Equal("player1.pib", PlayerPrefs.GetString("currentPlayerFile"));
		Assert.Equal("TOM", Gsm.GetPlayerNamesFromPlayerStatsFiles()[0]);
	}

	[Fact]
	public void NameInUseIsRefused()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Do("load ChangePlayer_tk2d", "wait 0.5", "click ChangePlayersManager ClickedOnSlot2");
		MakePlayer("T", "O", "M");
		Assert.Contains("NameAlreadyInUseLabel: Name already in use", Shown());
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
	}

	[Fact]
	public void SlotsShowPlayersSwitchAndDelete()
	{
		BootPastLaunchOptions();
		MakePlayer("A", "N", "N");
		Do("load ChangePlayer_tk2d", "wait 0.5", "click ChangePlayersManager ClickedOnSlot2");
		MakePlayer("B", "O", "B");
		Do("load ChangePlayer_tk2d", "wait 0.5");
		string shown = Shown();
		Assert.Contains("Text: ANN", shown);
		Assert.Contains("Text: BOB", shown);

		Do("click ChangePlayersManager ClickedOnSlot1", "wait 1");
		Assert.Equal("player1.pib", PlayerPrefs.GetString("currentPlayerFile"));
		Assert.Equal("ANN", Gsm.playerStatsData.playerName);

		Do("load ChangePlayer_tk2d", "wait 0.5", "click ChangePlayersManager ClickedOnDeletePlayerButton2", "wait 0.5",
			"click ChangePlayersManager DoDeletePlayer_YesFromPlaque");
		Assert.Equal("_none_", Gsm.GetPlayerNamesFromPlayerStatsFiles()[1]);
		Assert.Contains("Text: --add new player--", Shown());
	}

	[Fact]
	public void InputModeFollowsKeysMouseAndDevices()
	{
		BootPastLaunchOptions();
		MakePlayer("A", "N", "N");
		Do("load ChangePlayer_tk2d", "wait 0.5");
		Assert.False(Gsm.useGameController);
		Do("key RightArrow", "wait 0.2");
		Assert.Contains("--Switching input to GAME CONTROLLER", output.ToString());
		Assert.False(Gsm.useGameController);
		Do("wait 0.5");
		Assert.True(Gsm.useGameController);

		Do("mouse 100 100");
		Assert.False(Gsm.useGameController);
		Assert.Contains("--Switching input to MOUSE", output.ToString());

		Do("attach Pad");
		Assert.True(Gsm.useGameController);
		Assert.Contains("sound: simple_chime", output.ToString());
	}
}
