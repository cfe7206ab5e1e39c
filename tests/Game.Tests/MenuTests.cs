/*
 * Boots the game, makes player TOM and drives the launch options, the main menu and the screens
 * reached from it with scripted clicks, keys and waits. A test usually reaches the options through
 * ToMainMenu and ToOptions. It then checks the game state, the checkbox controls, PlayerPrefs, the
 * labels shown or the log output. Tests of settings boot again partway through, so the values read
 * back come from what was saved and not from memory. Tests in controller mode spend their first
 * key switching the input, so the arrow counts start after it.
 */
using InControl;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

/// <summary>The launch options, the main menu, its options, controls, How to Play, credits, rate
/// prompt and cloud save/load.</summary>
public class MenuTests : GameTest
{
	/// <summary>A start with player TOM made, which opens the main menu.</summary>
	void ToMainMenu()
	{
		// The first boot stops at the launch options; once they are passed and a player exists,
		// the second boot opens the main menu.
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Boot();
		Do("wait 0.5");
	}

	void ToOptions() { Do("click Button_Options", "wait 0.5"); }

	/// <summary>The first key only switches the input to the controller.</summary>
	void ControllerMode() { Do("key X", "wait 1"); }

	/// <summary>
	/// Looked up on each use, so it finds the options script of whichever scene is loaded, on the
	/// launch options plaque as well as in the main menu.
	/// </summary>
	OptionsMenuScript Options { get { return Object.FindObjectOfType<OptionsMenuScript>(); } }

	/// <summary>
	/// Reads the toggle's own state, so a test can check that the checkbox agrees with the setting.
	/// </summary>
	bool IsOn(GameObject checkbox) { return checkbox.GetComponent<tk2dUIToggleControl>().IsOn; }

	[Fact]
	public void LaunchOptionsControllerArrowSelectsWhatItIsOver()
	{
		Boot();
		ControllerMode();
		// Down moves the arrow from Play to the restrict-mouse checkbox and Space flips it; Up
		// then Space presses Play.
		Do("key DownArrow", "key Space");
		Assert.True(Gsm.restrictMouseToXorYAxis);
		Do("key UpArrow", "key Space", "wait 0.2");
		Assert.Equal("ChangePlayer_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuButtonsAndControllerArrowLeadToTheirScreens()
	{
		ToMainMenu();
		ControllerMode();
		// Down, down, up leaves the arrow one button below where it started, which opens the
		// achievements.
		Do("key DownArrow", "key DownArrow", "key UpArrow", "key Space");
		Do("wait 0.5");
		AssertWentTo("Achievements_tk2d");
		Do("load MainMenu_tk2d", "wait 0.5", "click Button_Play", "wait 0.5");
		AssertWentTo("Halls_tk2d");
		Do("load MainMenu_tk2d", "wait 0.5", "click Button_Upgrade", "wait 0.5");
		AssertWentTo("UpgradeScene");
		// The upgrade scene records which scene to return to.
		Assert.Equal("MainMenu_tk2d", Gsm.sceneToReturnToAfterUpgradeScene);
		Do("load MainMenu_tk2d", "wait 0.5", "click Button_ChangePlayer", "wait 0.1");
		Assert.Equal("ChangePlayer_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void HowToPlayStepsThroughEachSectionsPages()
	{
		ToMainMenu();
		Do("click Button_HowToPlay", "wait 0.5", "click Button_TheGlory");
		Assert.Contains("Page1: The Glory, page 1", Shown());
		// The Glory has two pages; a third forward step goes back to the main How to Play page.
		Do("click Button_PageForward");
		Assert.Contains("Page2: The Glory, page 2", Shown());
		Assert.DoesNotContain("page 1", Shown());
		Do("click Button_PageForward");
		Assert.Contains("MainPage: How to Play", Shown());
		// Stepping backward from The Studio's first page also returns to the main page.
		Do("click Button_TheStudio", "click Button_PageBackward");
		Assert.Contains("MainPage: How to Play", Shown());
		Do("click Button_BackFromHowToPlay", "wait 0.5");
		Assert.DoesNotContain("How to Play", Shown());
	}

	[Fact]
	public void VolumeSlidersSetTheVolumesAndAreSavedOnLeaving()
	{
		ToMainMenu();
		ToOptions();
		ControllerMode();
		// Down reaches the music slider and two Left steps take it to 90%; the next Down reaches
		// the sound slider and one Left takes it to 95%. Only a start of 100% and a step of 5% fit
		// both results: 100 - 2 × 5 = 90 and 100 - 5 = 95.
		Do("key DownArrow", "key LeftArrow", "key LeftArrow", "key DownArrow", "key LeftArrow");
		Assert.Contains("MusicPercentageLabel: 90%", Shown());
		Assert.Contains("SoundPercentageLabel: 95%", Shown());
		Assert.Equal(0.9f, Gsm.GetMusicVol(), 3);
		// Escape leaves the options, and the boot after it reads the volumes back from what was
		// saved.
		Do("key Escape", "wait 0.5");
		Boot();
		Assert.Equal(0.9f, Gsm.GetMusicVol(), 3);
		Assert.Equal(0.95f, Gsm.GetSoundVol(), 3);
		// After the boot the music playlist's volume follows the music setting.
		Assert.Equal(0.9f, DarkTonic.MasterAudio.PlaylistController.Instances[0].PlaylistVolume, 3);
	}

	[Fact]
	public void OptionTogglesFlipTheirSettingAndCheckboxAndAreReadBack()
	{
		ToMainMenu();
		ToOptions();
		// These four go through the checkbox's simulated click; the other two go through the
		// options script's own toggle methods.
		foreach (string c in new[] { "Checkbox_EnableGameController", "Checkbox_DividersOfFive", "Checkbox_EnableZoom", "Checkbox_VirtualGamepad" })
			Do("click OptionsMenu_Mobile/" + c + " ZalvozoSimulateClick");
		Do("click OptionsMenu_Mobile ToggleRestrictMouseCheckbox", "click OptionsMenu_Mobile ToggleUseVSyncCheckbox");
		OptionsMenuScript o = Options;
		Assert.True(Gsm.useGameController && IsOn(o.checkbox_Gamecontroller));
		Assert.True(Gsm.forceDividersOfFive && IsOn(o.checkbox_ForceDividersOfFive));
		Assert.True(Gsm.restrictMouseToXorYAxis && IsOn(o.checkbox_RestrictMouse));
		// VSync reads off after its toggle, so it started on.
		Assert.False(Gsm.useVSync || IsOn(o.checkbox_VSync));
		Assert.True(Gsm.useVirtualGamepad && IsOn(o.checkbox_VirtualGamepad));
		// Zoom was clicked on, but turning the virtual gamepad on afterwards forced it off again,
		// as the next test shows.
		Assert.False(Gsm.zoomModeIsOn || IsOn(o.checkbox_EnableZoom));
		// Each click steps the highlight mode and shows its label. Five clicks walk the colours
		// and the off setting, and the mode from the sixth click is the one checked after the
		// boot.
		foreach (string label in new[] { "pink", "purple", "orange", "Highlight Off", "blue" })
		{
			Do("click OptionsMenu_Mobile/Button_ToggleHighlight");
			Assert.Contains(label, Shown());
		}
		Do("click OptionsMenu_Mobile/Button_ToggleHighlight");

		Boot();
		Assert.True(Gsm.useGameController && Gsm.forceDividersOfFive && Gsm.restrictMouseToXorYAxis && Gsm.useVirtualGamepad);
		Assert.False(Gsm.useVSync || Gsm.zoomModeIsOn);
		Assert.Equal((int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_BIG_PAINTING_ALT, Gsm.useRowColHighlight);
	}

	[Fact]
	public void VirtualGamepadGreysOutZoomAndTurningItOffForcesZoomOn()
	{
		ToMainMenu();
		ToOptions();
		// Zoom is switched on first, so turning the virtual gamepad on has something to turn off.
		Do("click OptionsMenu_Mobile/Checkbox_EnableZoom ZalvozoSimulateClick", "click OptionsMenu_Mobile/Checkbox_VirtualGamepad ZalvozoSimulateClick");
		GameObject zoomButton = Options.optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton").gameObject;
		Assert.False(zoomButton.GetComponent<tk2dUIItem>().enabled);
		Assert.False(Gsm.zoomModeIsOn);
		Do("click OptionsMenu_Mobile/Checkbox_VirtualGamepad ZalvozoSimulateClick");
		Assert.True(zoomButton.GetComponent<tk2dUIItem>().enabled);
		Assert.True(Gsm.zoomModeIsOn && IsOn(Options.checkbox_EnableZoom));
		// The forced zoom is written to PlayerPrefs as 1 at once, without leaving the options.
		Assert.Equal(1, PlayerPrefs.GetInt("zoomModeIsOn"));
	}

	[Fact]
	public void ApplyingAResolutionFromTheMainMenuBringsItBack()
	{
		ToMainMenu();
		ToOptions();
		Do("click Button_ScreenResLower", "click OptionsMenu_Mobile/Checkbox_Fullscreen/CheckboxButton", "click Button_ApplyResolution", "wait 0.5");
		// One Lower step from the starting resolution lands on the first entry of
		// Screen.resolutions, and the fullscreen box was ticked before Apply.
		Assert.True(Screen.height == Screen.resolutions[0].height && Screen.fullScreen);
		Assert.Equal("MainMenu_tk2d", Application.loadedLevelName);
		// Splitting on the scene marker gives one piece more than the number of hits. So 3 pieces
		// mean the main menu scene was logged twice: once on the way in and once after the apply
		// brought it back.
		Assert.Equal(3, output.ToString().Split("----------MainMenu scene").Length);
	}

	[Fact]
	public void ApplyingAResolutionInAPaintingBringsItBackWithItsCells()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// Only cells 0 and 1 of the bottom row are black, so after the reload (1,0) is a known
		// empty cell to compare against the painted (0,0).
		Texture2D tex = new Texture2D(5, 5);
		tex.SetPixel(0, 0, Color.black);
		tex.SetPixel(1, 0, Color.black);
		Resources.Register("Paintings/001Training Hall/Sunflower", tex);
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = "Paintings/001Training Hall/Sunflower";
		Gsm.curPaintingTitle = "Sunflower";
		Gsm.tutorialIsOn = false;
		// The six-second wait lets the easel intro finish, so the Space below is taken as input.
		Do("load Gameplay_tk2d", "wait 6");
		// With the controller as input, the cursor starts on cell (0,0), so Space paints it before
		// the pause menu opens.
		ZalvozoDelegatesAndEvents.Inst.SetGameControllerAsInputMode();
		Do("key Space", "click Button_Pause", "wait 1", "click Button_options", "wait 1", "click Button_ScreenResLower", "click Button_ApplyResolution", "wait 1");
		Assert.Equal(Screen.resolutions[0].height, Screen.height);
		// The log shows tempsave.pib being loaded on the way back, and the cell states below show
		// the painting came back as it was.
		Assert.Contains("--loading tempsave.pib--", output.ToString());
		Assert.Contains("PaintingTitleLabel: \"Sunflower\"", Shown());
		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL, cells.GetGridcelState_AllSections(new Vector2(0, 0)));
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY, cells.GetGridcelState_AllSections(new Vector2(1, 0)));
	}

	[Fact]
	public void ControlsAreRebound_Saved_RefusedWhenTaken_CancelledAndReset()
	{
		ToMainMenu();
		ToOptions();
		Do("click OptionsMenu_Mobile/Button_Controls", "wait 0.5", "click RebindControlsMenu/MoveStuff/Button_Left");
		Assert.Contains("(touch screen or esc to quit)", Shown());
		// G is added as the fourth binding of Move Left, after its three defaults, and is saved to
		// PlayerPrefs at once.
		Do("key G", "wait 0.2");
		Assert.Contains("Alt1Label_left: G", Shown());
		Assert.Contains("Move Left=LeftArrow,Pad4,J,G", PlayerPrefs.GetString("InControlBindings"));

		Do("click RebindControlsMenu/MoveStuff/Button_Right", "key G");
		// G already belongs to Move Left, so Move Right refuses it and still shows D after the
		// message times out.
		Assert.Contains("AlreadyAssignedLabel: G is already assigned to | Move Left", Shown());
		Do("wait 3");
		Assert.Contains("Alt1Label_right: D", Shown());
		// Escape cancels the wait for a key and leaves Move Up's W in place.
		Do("click RebindControlsMenu/MoveStuff/Button_Up", "key Escape", "wait 0.2");
		Assert.False(Gsm.reassignControls_waitingForNewKeyOrButtonPress);
		Assert.Equal(new KeyBindingSource(Key.W), Gsm.playerActionsZalvozo.Up.Bindings[3]);

		// After a fresh boot, G is read back from the saved bindings.
		Boot();
		Assert.Equal(new KeyBindingSource(Key.G), Gsm.playerActionsZalvozo.Left.Bindings[3]);
		Do("wait 0.5");
		ToOptions();
		// Defaults puts A back as Move Left's first alternative in place of G.
		Do("click OptionsMenu_Mobile/Button_Controls", "wait 0.5", "click RebindControlsMenu/Button_Defaults", "wait 0.1");
		Assert.Contains("Alt1Label_left: A", Shown());
	}

	[Fact]
	public void TheControllerArrowStaysOnTheButtonsOfThePanelShown()
	{
		ToMainMenu();
		ControllerMode();
		ToOptions();
		// The controls panel's cells under Controls are left behind when Back returns to the options.
		Do("click OptionsMenu_Mobile/Button_Controls", "wait 0.5", "click Button_BackFromControls", "wait 0.5");
		for (int i = 0; i < 8; i++) Do("key DownArrow", "wait 0.3");
		Do("key Space", "wait 0.5");
		// Alt1Label_up appears only on the controls panel, so the Space after eight steps down
		// reopened it.
		Assert.Contains("Alt1Label_up: W", Shown());
		// And the options' cell right of Move Right is left behind on the controls panel.
		for (int i = 0; i < 7; i++) Do("key DownArrow", "wait 0.3");
		Do("key RightArrow", "wait 0.3", "key RightArrow", "wait 0.3", "key Space", "wait 0.2");
		// The rebinding prompt shows that a controls button took the Space.
		Assert.Contains("(touch screen or esc to quit)", Shown());
	}

	[Fact]
	public void CreditsRollOnTheChangePlayerScreenThenTheMainMenuFollows()
	{
		ToMainMenu();
		ToOptions();
		// Credits leave the options for the change player scene and play there with their own
		// playlist.
		Do("click OptionsMenu_Mobile/Button_Credits", "wait 1");
		Assert.Equal("ChangePlayer_tk2d", Application.loadedLevelName);
		Assert.Contains("CreditsLabel: Credits", Shown());
		Assert.Contains("playlist: ChangePlayer_CreditsAni", output.ToString());
		// Once the credits end, the game returns to the main menu by itself.
		Do("wait 50");
		Assert.Equal("MainMenu_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void RatePromptNeedsAPurchaseAndOver50RibbonsAndIsAnsweredOnce()
	{
		ToMainMenu();
		// With 51 ribbons but no purchase yet, the prompt stays hidden.
		Gsm.playerStatsData.checkmarkRibbonsWon = 51;
		ToOptions();
		Assert.DoesNotContain("RatePiB", Shown());
		// Makes the next purchase succeed, so the product counts as bought.
		Billing.TestOnly_NextPurchaseSucceeds = true;
		NPBinding.Billing.BuyProduct(Gsm.m_products[0]);
		// With the purchase made but only 50 ribbons, the prompt still stays hidden, so the count
		// must exceed 50. Each check leaves and reopens Options first.
		Gsm.playerStatsData.checkmarkRibbonsWon = 50;
		Do("click Button_BackFromOptions", "wait 0.5");
		ToOptions();
		Assert.DoesNotContain("RatePiB", Shown());
		Gsm.playerStatsData.checkmarkRibbonsWon = 51;
		Do("click Button_BackFromOptions", "wait 0.5");
		ToOptions();
		Assert.Contains("RatePiB: Enjoying the game?", Shown());
		Do("click RatePiB/Button_Rate");
		Assert.Contains("store link:", output.ToString());
		// Answering writes ratepib as 1, and the prompt does not come back when Options opens
		// again.
		Assert.Equal(1, PlayerPrefs.GetInt("ratepib"));
		Assert.DoesNotContain("RatePiB", Shown());
		Do("click Button_BackFromOptions", "wait 0.5");
		ToOptions();
		Assert.DoesNotContain("RatePiB", Shown());
	}

	[Fact]
	public void CloudSaveThenCloudLoadBringsBackADeletedPlayer()
	{
		ToMainMenu();
		// Seven ribbons mark the saved copy, so the restored player can be told apart.
		Gsm.playerStatsData.checkmarkRibbonsWon = 7;
		ToOptions();
		Do("click OptionsMenu_Mobile/Button_CloudSave");
		Assert.Contains("cloudTextMesh: Saved to cloud", Shown());

		// ANN fills slot 2, and then TOM's slot 1 is deleted and confirmed.
		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot2");
		MakePlayer("A", "N", "N");
		Do("load ChangePlayer_tk2d", "wait 0.5", "click addPlayerSlot1/SlotSprite/Button_X", "wait 0.5",
			"click Button_Yes", "load MainMenu_tk2d", "wait 0.5");
		ToOptions();
		// The cloud copy still names TOM, and confirming writes it back as player1.pib with its
		// seven ribbons.
		Do("click OptionsMenu_Mobile/Button_CloudLoad", "wait 1");
		Assert.Contains("TOM", Shown());
		Do("click PlaqueCloudLoadPlayer/Button_Yes", "wait 1");
		Assert.Equal("player1.pib", PlayerPrefs.GetString("currentPlayerFile"));
		Assert.Equal("TOM", Gsm.GetPlayerNamesFromPlayerStatsFiles()[0]);
		Assert.Equal(7, Gsm.playerStatsData.checkmarkRibbonsWon);
	}

	// Choosing the resolution, checkboxes flipped by their button, greyed items.

	[Fact]
	public void LaunchOptionsArrowsStepThroughTheResolutionsAndPlayAppliesIt()
	{
		Boot();
		// Three Left steps reach 1024 x 768, and two Right steps from there reach 1366 x 768.
		Do("click Button_ResolutionLeft", "click Button_ResolutionLeft", "click Button_ResolutionLeft");
		Assert.Contains("ResolutionLabel: 1024 x 768", Shown());
		Do("click Button_ResolutionRight", "click Button_ResolutionRight");
		Assert.Contains("ResolutionLabel: 1366 x 768", Shown());
		// The resolution and fullscreen are applied only when Play is pressed, and the launch
		// options are then marked done.
		Do("click LaunchOptionsPlaque/Checkbox_Fullscreen/CheckboxButton", "click Button_Play", "wait 0.2");
		Assert.True(Screen.width == 1366 && Screen.height == 768 && Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("launchOptionsSceneDone"));
		Assert.Equal("ChangePlayer_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void ACheckboxFlipsOnceWhenItsButtonIsTapped()
	{
		Boot();
		// The tap goes to the checkbox's button, and a second tap turns the setting off again, so
		// each tap flips it exactly once.
		Do("click LaunchOptionsPlaque/Checkbox_RestrictMouse/CheckboxButton");
		Assert.True(Gsm.restrictMouseToXorYAxis && IsOn(Options.checkbox_RestrictMouse));
		Do("click LaunchOptionsPlaque/Checkbox_RestrictMouse/CheckboxButton");
		Assert.False(Gsm.restrictMouseToXorYAxis || IsOn(Options.checkbox_RestrictMouse));
	}

	[Fact]
	public void AGreyedCheckboxOrADisabledColliderTakesNoTap()
	{
		ToMainMenu();
		ToOptions();
		// The virtual gamepad greys the zoom checkbox, so a tap on its button changes neither the
		// setting nor the box.
		Do("click OptionsMenu_Mobile/Checkbox_VirtualGamepad/CheckboxButton");
		bool zoom = Gsm.zoomModeIsOn;
		Do("click OptionsMenu_Mobile/Checkbox_EnableZoom/CheckboxButton");
		Assert.True(Gsm.zoomModeIsOn == zoom && !IsOn(Options.checkbox_EnableZoom));
		Do("click OptionsMenu_Mobile/Button_Credits", "click OptionsMenu_Mobile/Button_Credits");
		// Both Credits taps are logged as landing on nothing; Split gives one piece more than the
		// number of hits, hence the minus one.
		Assert.Equal(2, output.ToString().Split("lands on nothing").Length - 1);
	}
}
