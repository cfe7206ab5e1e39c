/*
 * Drives the game through the GameTest harness's scripted commands (Do) and checks pausing,
 * restarting, quitting with a save, the level select's saved-game sticky note and the background
 * temp save. Each test boots and makes a player. It then either enters the painting from its frame
 * in the level select (PaintSunflower), or sets the Gsm fields the level select would set and
 * loads the gameplay scene directly (Start). Paintings are registered as textures under the
 * Training Hall's folder before the scene loads. Assertions read visible labels through Shown,
 * cell states through At, and save files under dataPath.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Cell = GameplayCommonStuff.GridcelStates;

/// <summary>The pause menu, quitting with a save, the sticky note, the temp save.</summary>
public class PauseAndSaveTests : GameTest
{
	/// <summary>
	/// Found again on each read rather than stored, so it follows whichever gameplay scene is
	/// loaded at the time, for example after the sticky note's Resume loads Gameplay_tk2d again.
	/// </summary>
	GameplayManager Gm { get { return Object.FindObjectOfType<GameplayManager>(); } }
	/// <summary>
	/// Takes whole-painting grid coordinates across all sections; in the 20x10 restart test, cells
	/// with x of 10 and more lie in section (1,0).
	/// </summary>
	Cell At(int x, int y) { return Object.FindObjectOfType<GridcelsManager>().GetGridcelState_AllSections(new Vector2(x, y)); }
	/// <summary>
	/// The quit-with-save file: the tests expect it to appear when the player answers Yes and to be
	/// gone once Resume has loaded it.
	/// </summary>
	string SaveFile { get { return Path.Combine(dataPath, "gameplaysave.pib"); } }

	// A painting of W x H with a cell filled in each column, so a few cells never finish it.
	void Register(string title, int w, int h)
	{
		Texture2D tex = new Texture2D(w, h);
		// For x from 0 to w-1 the black pixel goes at row x % h, so each column gets one filled
		// cell. A 10x10 texture gets the diagonal (0,0) to (9,9), and a 20x10 one repeats it from
		// (10,0) to (19,9).
		for (int x = 0; x < w; x++) tex.SetPixel(x, x % h, Color.black);
		// The folder matches the Training Hall that Start and PaintSunflower set as the current
		// room, and the filename that Start builds from the same prefix.
		Resources.Register("Paintings/001Training Hall/" + title, tex);
	}

	// The Training Hall's first painting started from its frame, tutorial off, in controller mode.
	void PaintSunflower()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Register("Sunflower", 10, 10);
		Gsm.currentRoomDirName = "Training Hall";
		// Both flags are set so the artist's talk and the tutorial don't stand between the click
		// on the frame and play.
		Gsm.playerStatsData.sawArtistTalkingLevelSelect1 = Gsm.playerStatsData.playerTurnedOffTutorial = true;
		// The six-second wait lets the easel intro finish before any key is sent.
		Do("load LevelSelect_tk2d", "wait 1", "click pictureframePrefab(Clone)", "wait 1", "click Button_Paint", "wait 6");
		// Set directly so the first key a test sends paints or moves, rather than being spent on
		// switching input.
		ZalvozoDelegatesAndEvents.Inst.SetGameControllerAsInputMode();
		Do("wait 1");
	}

	// As the level select leaves a painting on Normal, for a start straight into gameplay.
	void Start(string title)
	{
		// Sets what the gameplay scene reads at load. It registers no painting and sets no input
		// mode, so callers must Register first and choose the input mode themselves.
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = "Paintings/001Training Hall/" + title;
		Gsm.curPaintingTitle = title;
		Gsm.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
		Gsm.tutorialIsOn = false;
		Do("load Gameplay_tk2d", "wait 6");
	}

	[Fact]
	public void ThePauseMenuStopsPlayAndResumesItWhereItWas()
	{
		PaintSunflower();
		// Space paints the starting cell (0,0) before the pause. The time is read after pausing so
		// it can be compared unchanged below.
		Do("key Space", "click Button_Pause", "wait 1");
		float time = Gm.playingTime;
		Assert.Contains("PauseMenuPlaque_Mobile: Paused", Shown());
		Assert.DoesNotContain("PaintingTitleLabel", Shown());
		Assert.False(Gm.paintbrushButton.activeSelf || Gm.xButton.activeSelf || Gm.pauseMenuButton.activeSelf);
		Vector3 cell = Gm.mainCamera.WorldToScreenPoint(Object.FindObjectOfType<GridcelsManager>().GetWorldCoordinates_OfThisGridcelIndex(1, 1));
		// A click on cell (1,1) while paused must leave it empty and the timer still. This shows
		// that both input and time are frozen.
		Do("mouse " + cell.x + " " + cell.y, "mousedown 0", "mouseup 0", "wait 1");
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(1, 1));
		Assert.Equal(time, Gm.playingTime);

		// Goes into the options and controls screens and back out, then to the quit prompt and
		// Cancel. Each Back or Cancel must return to the screen it came from, ending on the pause
		// plaque.
		Do("click Button_options", "wait 1", "click Button_Controls", "wait 1");
		Assert.Contains("Alt1ButtonOrKeyLabel: Space", Shown());
		Do("click PauseMenuManager/RebindControlsMenu/Button_Back", "wait 1");
		Assert.Contains("OptionsMenu_Mobile: Options", Shown());
		Do("click PauseMenuManager/OptionsMenu_Mobile/Button_Back", "wait 1", "click Button_quit", "wait 1");
		Assert.Contains("QuitMenuPlaque: Save your painting before quitting?", Shown());
		Do("click Button_cancel", "wait 1");
		Assert.Contains("PauseMenuPlaque_Mobile: Paused", Shown());

		// After Resume, the same click on (1,1) paints it and the timer runs again, so the time
		// ends up above the paused reading.
		Do("click Button_resume", "wait 1", "mousedown 0", "mouseup 0");
		Assert.Equal(GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY, Gm.gameplayState);
		Assert.True(Gm.paintbrushButton.activeSelf && Gm.pauseMenuButton.activeSelf);
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(0, 0));
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(1, 1));
		Assert.True(Gm.playingTime > time);
	}

	[Fact]
	public void TheControllerArrowStepsOncePerPushAndTheMenuButtonLeavesFromTheOptions()
	{
		PaintSunflower();
		// With the keyboard alone, Down, Right and Space reach and open the options menu from the
		// pause plaque.
		Do("click Button_Pause", "wait 1", "key DownArrow", "key RightArrow", "key Space", "wait 1");
		Assert.Contains("OptionsMenu_Mobile: Options", Shown());
		Do("attach Pad");
		// The pad's Menu button is held through one wait and then released, so a single push must
		// close the options menu.
		InControl.InputManager.ActiveDevice.MenuIsPressed = true;
		Do("wait 1");
		InControl.InputManager.ActiveDevice.MenuIsPressed = false;
		Assert.DoesNotContain("OptionsMenu_Mobile", Shown());
		// Left on the restart row moves no volume slider.
		Do("click Button_Pause", "wait 1", "key DownArrow", "key LeftArrow", "wait 0.5");
		Assert.Equal(1f, Object.FindObjectOfType<OptionsMenuScript>().musicSlider.Value);
	}

	[Fact]
	public void RestartClearsTheSectionOrThePaintingAndItsUndoList()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Register("Frankenstein's Monster", 20, 10);
		Start("Frankenstein's Monster");
		// Needed here because Start sets no input mode.
		ZalvozoDelegatesAndEvents.Inst.SetGameControllerAsInputMode();
		// Section (0,0): (0,0) painted. Section (1,0): (10,0) and (11,0) painted, then (10,0) erased.
		Do("key Space", "key Tab", "wait 1", "key RightArrow", "wait 1", "key Space", "wait 1");
		// The 0.3-second waits let the cursor finish each step before the next Space lands.
		Do("key Space", "key RightArrow", "wait 0.3", "key Space", "key LeftArrow", "wait 0.3", "key Space");
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(11, 0));
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(10, 0));

		// Restarting the current section clears section (1,0) only: (11,0) empties while (0,0) in
		// section (0,0) stays full.
		Do("click Button_Pause", "wait 1", "click Button_restart", "wait 1", "click Button_currentSection", "wait 1");
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(11, 0));
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(0, 0));
		// The erase is no longer there to undo.
		Do("key Escape", "click Button_Undo");
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(10, 0));

		// Restarting the whole painting empties section (0,0) too, and play returns to normal
		// rather than staying paused.
		Do("click Button_Pause", "wait 1", "click Button_restart", "wait 1", "click Button_wholePainting", "wait 1");
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(0, 0));
		Assert.Equal(GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY, Gm.gameplayState);
	}

	[Fact]
	public void QuitWithYesSavesAndTheStickyNoteResumesThePainting()
	{
		PaintSunflower();
		// Paints (0,0), steps right and places an X on (1,0). The two-second wait lets the playing
		// time advance before it is recorded.
		Do("key Space", "key RightArrow", "wait 0.3", "key X", "wait 2");
		float time = Gm.playingTime;
		Do("click Button_Pause", "wait 1", "click Button_quit", "wait 1", "click Button_yes", "wait 2");
		Assert.True(File.Exists(SaveFile));
		AssertWentTo("LevelSelect_tk2d");
		LevelSelectManager lsm = Object.FindObjectOfType<LevelSelectManager>();
		Assert.Contains("SaveStickyNote: Saved game", Shown());
		// The sticky note is placed at the x of the first frame, the saved Sunflower's.
		Assert.Equal(lsm.GetPictureframeByIndex(0).transform.position.x, lsm.saveStickyNoteSprite.transform.position.x);

		Do("click pictureframePrefab(Clone)", "wait 1");
		Assert.Contains("plaqueSavedGame: Resume your saved painting?", Shown());
		Do("click Button_Resume", "wait 1");
		AssertWentTo("Gameplay_tk2d");
		Assert.False(File.Exists(SaveFile));
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(0, 0));
		Assert.Equal(Cell.GRIDCELSTATE_X, At(1, 0));
		Assert.Equal(1, Gm.numTimesAnXIsPlaced);
		// The restored time may run past the saved reading by up to two seconds of waiting, but
		// must not fall below it.
		Assert.InRange(Gm.playingTime, time, time + 2);
		// The cursor starts on the painted cell again: Space takes its paint off.
		Do("key Space");
		Assert.Equal(Cell.GRIDCELSTATE_EMPTY, At(0, 0));
	}

	[Fact]
	public void StartOverOnTheStickyNotesPlaqueOffersTheDifficultiesOfABigPainting()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// Registered at 20x10, the big painting for which Start Over is expected to show the
		// Normal and Pro buttons.
		Register("Sunflower", 20, 10);
		Gsm.playerStatsData.sawArtistTalkingLevelSelect1 = true;
		Start("Sunflower");
		Do("click Button_Pause", "wait 1", "click Button_quit", "wait 1", "click Button_yes", "wait 3");
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_StartOver", "wait 1");
		Assert.Contains("Button_Normal2: Normal\nButton_Pro1: Pro", Shown());
		Assert.DoesNotContain("plaqueSavedGame", Shown());
		// Back brings the painting's plaque on under its frame.
		LevelSelectManager lsm = Object.FindObjectOfType<LevelSelectManager>();
		Do("click Button_BackFromDifficulty", "wait 1");
		// The plaque is expected exactly 160 world units below the bottom edge of the chosen
		// frame's white border.
		Assert.Equal(lsm.currentlyChosenPictureframe.transform.FindChild("HolderOfStuffToScale/whiteBorderSprite").renderer.bounds.min.y - 160f, lsm.plaque_chosenPainting.transform.position.y);
	}

	[Fact]
	public void SavingOverAnotherSavedPaintingAsksFirstAndCancelKeepsIt()
	{
		PaintSunflower();
		// This first quit saves Sunflower, so the second painting's quit below meets an existing
		// save.
		Do("click Button_Pause", "wait 1", "click Button_quit", "wait 1", "click Button_yes", "wait 2");
		Register("Sunrise at the Beach", 10, 10);
		Start("Sunrise at the Beach");
		Do("click Button_Pause", "wait 1", "click Button_quit", "wait 1", "click Button_yes", "wait 1");
		Assert.Contains("QuitMenuOverwritePlaque: Save over your other saved painting?\nExisitngSaveTitleLabel: \"Sunflower\"", Shown());
		Do("click Button_cancel", "wait 1");
		Assert.Contains("PauseMenuPlaque_Mobile: Paused", Shown());
		// ref arguments must be assigned before they are passed. Only the title is checked.
		string room = "", file = "", title = "", player = "";
		Gsm.GetRoomAndPaintingNamesFromGameplayDataSaveFile(ref room, ref file, ref title, ref player);
		Assert.Equal("Sunflower", title);

		// Yes on the quit plaque, then Yes on the overwrite plaque, replaces the save with Sunrise
		// at the Beach.
		Do("click Button_quit", "wait 1", "click Button_yes", "wait 1", "click Button_yes", "wait 2");
		Gsm.GetRoomAndPaintingNamesFromGameplayDataSaveFile(ref room, ref file, ref title, ref player);
		Assert.Equal("Sunrise at the Beach", title);
		AssertWentTo("LevelSelect_tk2d");
	}

	[Fact]
	public void GoingToTheBackgroundWritesATempSaveThatTheNextStartRestores()
	{
		PaintSunflower();
		string temp = Path.Combine(dataPath, "tempsave.pib");
		// Going to the background writes tempsave.pib and coming back to the foreground deletes
		// it. The second background writes it again for the restart below.
		Do("key Space", "background");
		Assert.True(File.Exists(temp));
		Do("foreground");
		Assert.False(File.Exists(temp));
		Do("background");

		// The app was closed in the background; the next start's gameplay picks the painting up.
		Boot();
		Register("Sunflower", 10, 10);
		Do("load Gameplay_tk2d", "wait 1");
		Assert.Equal("Sunflower", Gsm.curPaintingTitle);
		Assert.Equal(Cell.GRIDCELSTATE_FULL, At(0, 0));
		Assert.False(File.Exists(temp));
	}
}
