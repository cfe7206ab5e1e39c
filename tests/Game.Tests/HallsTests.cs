/*
 * Drives the halls, and the screens reached from them, through Player commands on a freshly booted
 * game with a new player named TOM. Tests set the saved last room and the ribbon counts before
 * loading Halls_tk2d. They then check the centred room, whether a click opens it (a null
 * currentRoomDirName means it did not), and the scene the game asks for. A purchase fails unless
 * Billing.TestOnly_NextPurchaseSucceeds is set right before the buy click, and that is how the
 * paywalled rooms get opened.
 */
using UnityEngine;
using Xunit;

/// <summary>Browsing the halls and entering a room, locks and the paywall, the upgrade screen
/// and the achievements screen.</summary>
public class HallsTests : GameTest
{
	/// <summary>
	/// Looked up anew on each use, so it finds the HallsManager of whichever Halls_tk2d load is
	/// current.
	/// </summary>
	HallsManager Halls { get { return Object.FindObjectOfType<HallsManager>(); } }

	/// <summary>
	/// Saves ROOM as the last room before loading, and the halls then open with that room centred,
	/// as the first test checks for Portraits.
	/// </summary>
	void EnterHallsOn(string room)
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		PlayerPrefs.SetString("lastRoomPlayerWasIn", room);
		Do("load Halls_tk2d", "wait 0.5");
	}

	[Fact]
	public void DragAndKeysCentreRoomsAndTheCentredRoomOpens()
	{
		EnterHallsOn("Portraits");
		Assert.Equal("Portraits", Halls.currentRoom.roomDirName);

		// A 30-pixel drag to the left, given 1.5 seconds to settle, moves the centre from
		// Portraits to The Nature of Things.
		Do("mouse 640 360", "mousedown 0", "mouse 610 360", "mouseup 0", "wait 1.5");
		Assert.Equal("The Nature of Things", Halls.currentRoom.roomDirName);
		Do("key LeftArrow", "wait 0.6", "key LeftArrow", "wait 1.5", "key LeftArrow", "wait 1.5");
		Assert.Equal("Training Hall", Halls.currentRoom.roomDirName);

		// Opening the centred room stores it both in PlayerPrefs and as GlobalStuffManager's
		// current room, then asks for the level select.
		Do("click TrainingHall", "wait 0.2");
		Assert.Equal("Training Hall", PlayerPrefs.GetString("lastRoomPlayerWasIn"));
		Assert.Equal("Training Hall", Gsm.currentRoomDirName);
		AssertWentTo("LevelSelect_tk2d");
	}

	[Fact]
	public void LockedAndPaywalledRoomsDoNotOpen()
	{
		EnterHallsOn("Portraits");
		// With no ribbons won, Portraits shows its lock with 5 on its padlock, and a click on it
		// leaves no current room.
		Assert.Contains("LockedTitleLabel: Portraits\npadlockRibbonsNumLabel: 5", Shown());
		Do("click Portraits", "wait 0.2");
		Assert.Null(Gsm.currentRoomDirName);

		// Enough ribbons for the fourth room, which is past the paywall.
		Gsm.playerStatsData.checkmarkRibbonsWon = 20;
		// With 20 checkmark ribbons this room is no longer locked, so only the paywall stops it:
		// its label and an Upgrade mesh show, and the room-select prompt does not.
		PlayerPrefs.SetString("lastRoomPlayerWasIn", "Having a Bad Day");
		Do("load Halls_tk2d", "wait 0.5", "click HavingaBadDay", "wait 0.2");
		Assert.Null(Gsm.currentRoomDirName);
		string shown = Shown();
		Assert.DoesNotContain("LockedTitleLabel: Having a Bad Day", shown);
		Assert.Contains("PaywallLabel: Upgrade to the full game", shown);
		Assert.DoesNotContain("Select a room", shown);
		Assert.Contains("TextMesh: Upgrade", shown);
	}

	[Fact]
	public void UpgradeScreenShowsThePriceAndTheStoreSellsNothing()
	{
		EnterHallsOn("Training Hall");
		// The price comes from the only product listed in NPSettings.
		Do("click ButtonUpgrade", "wait 0.5");
		Assert.Contains("TextMesh_Price: $2.99", Shown());

		// Without the test flag the purchase fails at once, its message is shown, and Back stays
		// disabled while the message is up.
		Do("click ButtonBuyFullGame");
		Assert.Contains("textMesh_msg: Purchase failed.", Shown());
		Assert.False(Player.Find("ButtonBack").GetComponent<tk2dUIItem>().enabled);
		// Six seconds let the message pass; restoring fails the same way, the buttons come back,
		// and no playerIAP key is saved.
		Do("wait 6", "click ButtonRestorePurchases");
		Assert.Contains("textMesh_msg: No purchases to restore.", Shown());
		Do("wait 6");
		Assert.True(Player.Find("ButtonBuyFullGame").GetComponent<tk2dUIItem>().enabled);
		Assert.False(SecurePlayerPrefs.HasKey("playerIAP"));

		Do("click ButtonBack");
		Assert.Equal("Halls_tk2d", Application.loadedLevelName);
		// A failed purchase changes nothing: Portraits still does not open.
		Do("wait 0.5", "click Portraits");
		Assert.Null(Gsm.currentRoomDirName);
	}

	[Fact]
	public void ARealPurchaseUnlocksTheGame()
	{
		EnterHallsOn("Having a Bad Day");
		Gsm.playerStatsData.checkmarkRibbonsWon = 20;
		Do("click ButtonUpgrade", "wait 0.5");
		// The very next purchase call reads and clears this flag, so it has to be set after any
		// earlier store call and right before ButtonBuyFullGame.
		VoxelBusters.NativePlugins.Billing.TestOnly_NextPurchaseSucceeds = true;
		Do("click ButtonBuyFullGame", "wait 6", "click ButtonBack", "wait 0.5");
		// After the purchase the player counts as having bought, the halls drop every Upgrade
		// text, and the paywalled room opens.
		Assert.True(Gsm.HasThePlayerBoughtAnyIAP());
		Assert.DoesNotContain("Upgrade", Shown());
		Do("click HavingaBadDay", "wait 0.2");
		Assert.Equal("Having a Bad Day", Gsm.currentRoomDirName);
	}

	[Fact]
	public void AchievementsShowProgressAndZoom()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.playerStatsData.timerRibbonsWon = 1;
		// A medal click waits for the opening timeline.
		Do("load Achievements_tk2d", "wait 0.5", "click Medal_PaintedFromMemory", "wait 1.5");
		// The click during the opening timeline is dropped, so the dialog is still hidden. With
		// one timer ribbon, Picking Up Speed shows its gold medal, Fast And Pretty its meter at
		// 10%, and Painted From Memory a question mark.
		Assert.False(Player.Find("Medals/Medal_PaintedFromMemory/JaggyDialog").activeSelf);
		Assert.True(Player.Find("Medals/Medal_PickingUpSpeed/GoldMedal").activeSelf);
		Assert.Equal("10%", Player.Find("Medals/Medal_FastAndPretty/MeterAndStuff/Label").GetComponent<tk2dTextMesh>().text);
		Assert.True(Player.Find("Medals/Medal_PaintedFromMemory/QuestionmarkSprite").activeSelf);
		Assert.DoesNotContain("PickingUpSpeed", Shown());

		Do("click Medal_PaintedFromMemory", "wait 0.5");
		Assert.True(Player.Find("Medals/Medal_PaintedFromMemory/JaggyDialog").activeSelf);
		// A mouse press and release anywhere closes the open dialog.
		Do("mousedown 0", "mouseup 0", "wait 0.5");
		Assert.False(Player.Find("Medals/Medal_PaintedFromMemory/JaggyDialog").activeSelf);

		Do("click ButtonBackToMainMenu");
		AssertWentTo("MainMenu_tk2d");
	}

	[Fact]
	public void GhostIntroEntranceHoldsClicksUntilItsTransitionEnds()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// Loads part 4 and calls its manager's GoToHalls by message, then clicks a room 0.1
		// seconds into the halls while the entrance transition still runs; that click starts no
		// scene load and no mask animation.
		Do("load GhostIntroMovie_pt4_tk2d", "click GhostIntro_pt4_Manager GoToHalls", "wait 0.1", "click TrainingHall", "wait 0.1");
		Assert.True(Halls.doingTransitionFromGhostIntro);
		Assert.False(Halls.loadingNextScene);
		Assert.False(ZalvozoSceneTransition.Inst.startMaskAniAfterSceneLoads);
		// Once the transition is over, the same click opens the room.
		Do("wait 0.3", "click TrainingHall", "wait 0.2");
		AssertWentTo("LevelSelect_tk2d");
	}

	[Fact]
	public void ControllerArrowWorksTheBottomButtonsAndTheUpgradeScreen()
	{
		EnterHallsOn("Training Hall");
		// These keys leave the arrow on the right bottom button, which Space opens as the upgrade
		// screen.
		Do("key DownArrow", "wait 0.6", "key DownArrow", "key RightArrow");
		Assert.Equal(HallsManager.ARROWBOTTOMOFSCREENSTATES.RIGHTBUTTON, Halls.arrowBottomOfScreenState);
		Do("key Space", "wait 0.5");
		Assert.Equal("UpgradeScene", Application.loadedLevelName);
		// The arrow starts on Back.
		Do("key Space", "wait 0.5");
		Assert.Equal("Halls_tk2d", Application.loadedLevelName);
		// Back goes on the press and leaves its release to the main menu.
		Do("hold Escape");
		// While Escape is held, the B-button flag is already up and the main menu has already been
		// asked for.
		Assert.True(Gsm.bButtonWasDown);
		AssertWentTo("MainMenu_tk2d");
		Do("release Escape");
	}

	[Fact]
	public void MysteryMasterpiecePlaqueCancelsOrStartsAGame()
	{
		EnterHallsOn("Training Hall");
		// With 15 checkmark ribbons and the game then bought, a click on Mystery Masterpiece opens
		// its plaque instead of the room.
		Gsm.playerStatsData.checkmarkRibbonsWon = 15;
		PlayerPrefs.SetString("lastRoomPlayerWasIn", "Mystery Masterpiece");
		Do("click ButtonUpgrade", "wait 0.5");
		VoxelBusters.NativePlugins.Billing.TestOnly_NextPurchaseSucceeds = true;
		Do("click ButtonBuyFullGame", "wait 6", "click ButtonBack", "wait 0.5", "click MysteryMasterpiece", "wait 0.2");
		Assert.NotNull(Player.Find("PlaqueMysteryMasterpiece"));
		// Cancel closes the plaque. Reopening it and choosing For Glory turns on both
		// mystery-masterpiece flags, picks an unlocked room and a painting title, and asks for
		// gameplay.
		Do("click Button_Cancel", "click MysteryMasterpiece", "wait 0.2", "click Button_ForGlory");
		Assert.True(Gsm.mysteryMasterpieceIsOn && Gsm.mmForGloryIsOn);
		Assert.Contains(Gsm.currentRoomDirName, Gsm.GetListOfRoomsCurrentlyUnlocked());
		Assert.NotEmpty(Gsm.curPaintingTitle);
		AssertWentTo("Gameplay_tk2d");
	}
}
