/*
 * These tests drive the game through the shared boot and command helpers: each one boots past the
 * launch options, makes the player TOM and registers a Column texture under a painting's resource
 * name. The gameplay scene is reached in one of two ways: by clicking through the menus, or by
 * setting the current-painting fields on GlobalStuffManager and loading Gameplay_tk2d directly.
 * The tutorial tests call TutorialManager's actions as its FSM states would, then compare the
 * FSM's sentEvents list, which records events in the order sent. The debug test checks the
 * captured console output.
 */
using UnityEngine;
using Xunit;

/// <summary>The Training Hall's tutorial, and the debug options' printouts.</summary>
public class TutorialAndDebugTests : GameTest
{
	[Fact]
	public void ATrainingHallPaintingStartsItsTutorialWhichAllowsOnlyItsCells()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// Boots again, so this start runs with the player TOM already made.
		Boot();
		Resources.Register("Paintings/001Training Hall/Sunflower", Column());
		// The virtual gamepad is switched on here so the later assertion shows that the tutorial's
		// start turns it off and hides the zoom button.
		Do("wait 0.5", "click Button_Options", "wait 0.5", "click OptionsMenu_Mobile/Checkbox_VirtualGamepad ZalvozoSimulateClick");
		Assert.True(Gsm.useVirtualGamepad);
		Do("click Button_BackFromOptions", "wait 0.5", "click Button_Play", "wait 1.5", "click TrainingHall", "wait 2", "click Button_Continue", "wait 1",
			"click pictureframePrefab(Clone)", "wait 1", "click Button_Paint", "wait 6");
		TutorialManager tm = Object.FindObjectOfType<TutorialManager>();
		GameplayManager gm = Object.FindObjectOfType<GameplayManager>();
		Assert.Same(tm.tutorial_sunflower, tm.tutorial_current);
		Assert.True(tm.tutorial_current.enabled && !tm.tutorial_sunriseAtTheBeach.enabled);
		Assert.False(Gsm.useVirtualGamepad || gm.zoomButton.activeSelf);

		// What the Sunflower FSM's states call: reset, show the graphics, type a line, allow one cell.
		tm.ResetTutorial();
		tm.tutorialGraphics.SetActive(true);
		tm.ChangeTextOfThisTk2dTextMesh(tm.textLabel, "Paint this one");
		tm.SetAllowedGridcels_Sunflower();
		tm.AllowPlayerToPaint(true);
		Do("wait 1");
		Assert.Contains("TextLabel: ^c000FPaint this one", Shown());
		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		// Clicks the cells (0,0) and (1,1) at their screen positions; only (1,1) ends up painted,
		// which shows the Sunflower rule lets through the allowed cell and refuses the other.
		foreach (int i in new[] { 0, 1 })
		{
			Vector3 at = gm.mainCamera.WorldToScreenPoint(cells.GetWorldCoordinates_OfThisGridcelIndex(i, i));
			Do("mouse " + at.x + " " + at.y, "mousedown 0", "mouseup 0");
		}
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY, cells.GetGridcelState_AllSections(new Vector2(0, 0)));
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL, cells.GetGridcelState_AllSections(new Vector2(1, 1)));

		// The continue button, then the select key once the next line is typed.
		Do("click Button_Continue");
		tm.ChangeTextOfThisTk2dTextMesh(tm.textLabel, "Well done");
		Do("wait 1", "key Space");
		// Three "Go to next state" events and one substate event were sent, in this order, by the
		// steps above.
		Assert.Equal(new[] { "Go to next state", "Go to next substate", "Go to next state", "Go to next state" }, tm.tutorial_current.Fsm.sentEvents);
	}

	[Fact]
	public void TheHandPaintsForTheFsmAndACrossingStepCountsOnlyCrosses()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Resources.Register("Paintings/001Training Hall/Volcano Island", Column());
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = Gsm.lastPlayedcurPaintingFilename = "Paintings/001Training Hall/Volcano Island";
		Gsm.curPaintingTitle = "Volcano Island";
		Gsm.tutorialIsOn = true;
		Do("load Gameplay_tk2d", "wait 6");
		TutorialManager tm = Object.FindObjectOfType<TutorialManager>();
		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		Assert.Same(tm.tutorial_volcanoIsland, tm.tutorial_current);

		// The hand moves, presses (the cell is painted), lifts: each end is told to the FSM.
		tm.ResetTutorial();
		// Moves, presses and lifts the hand, with half a second after each step so its motion can
		// finish before the next call.
		tm.MoveHandToGridcel(1, 2, 0.3f, 1);
		Do("wait 0.5");
		tm.DoHandPaintingGridcel(1, 2);
		Do("wait 0.5");
		tm.UnscaleHand();
		Do("wait 0.5");
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL, cells.GetGridcelState_AllSections(new Vector2(1, 2)));
		Assert.Equal(new[] { "Go to next state", "Go to next substate", "Go to next substate", "Go to next substate", "Go to next state" }, tm.tutorial_current.Fsm.sentEvents);

		// Row 4 but for its middle cell is to be crossed: a painted cell does not count, the fourth cross does.
		tm.SetAllowedGridcels_VolcanoIsland2();
		tm.AllowPlayerToPaint(true);
		Camera cam = Object.FindObjectOfType<GameplayManager>().mainCamera;
		// Each pair is a column in row 4 and a mouse button (0 paints, 1 crosses). The sequence
		// is: paint column 0, cross columns 1, 3 and 4, paint column 0 again, then cross column 0,
		// which is the fourth cross.
		foreach (int[] c in new[] { new[] { 0, 0 }, new[] { 1, 1 }, new[] { 3, 1 }, new[] { 4, 1 }, new[] { 0, 0 }, new[] { 0, 1 } })
		{
			// Checked before every click, this proves that no click up to the last one sends an
			// event.
			Assert.Equal(5, tm.tutorial_current.Fsm.sentEvents.Count);
			Vector3 at = cam.WorldToScreenPoint(cells.GetWorldCoordinates_OfThisGridcelIndex(c[0], 4));
			Do("mouse " + at.x + " " + at.y, "mousedown " + c[1], "mouseup " + c[1]);
		}
		Assert.Equal("Go to next substate", tm.tutorial_current.Fsm.sentEvents[5]);
	}

	[Fact]
	public void DebugOptionsPrintTheDataPathTheStatsAndTheMarks()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// As a win on Normal records it.
		Gsm.AddBeatenPainting_toPlayerStats("Sunflower", "Training Hall", GameplayCommonStuff.DifficultyLevels.NORMAL);
		// Each "options" command runs one debug printout into the captured output.
		Do("options PrintAppDataPath", "options PrintBuildTimeToConsole", "options PrintPlayerstatsToConsole");
		string log = output.ToString();
		Assert.Contains("Application.persistentDataPath:" + dataPath, log);
		Assert.Contains("filename:player1.pib", log);
		Assert.Contains("Build time: 9:20PM 02-08-2016", log);
		Assert.Contains("playerName:TOM\nNormalPrizeRibbonsWon:1\nProPrizeRibbonsWon:0", log);
		// 1,0,0 are this painting's beaten counts after the single Normal win recorded above.
		Assert.Contains("ROOM:Training Hall\nSunflower 1,0,0", log);

		// During a painting (the first key only switches to the controller), a mark painted in marks mode.
		Resources.Register("Paintings/001Training Hall/Sunflower", Column());
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = Gsm.lastPlayedcurPaintingFilename = "Paintings/001Training Hall/Sunflower";
		Gsm.curPaintingTitle = "Sunflower";
		Gsm.tutorialIsOn = false;
		// RightArrow only switches to the controller, so the cursor stays at (0,0). M then turns
		// on marks mode and Space marks that cell.
		Do("load Gameplay_tk2d", "wait 6", "key RightArrow", "wait 1", "key M", "key Space", "options PrintMarksArrayToConsole");
		Assert.Contains("Mark at (0,0):1\nMark at (0,1):0", output.ToString());
		Assert.Contains("Mark at (4,4):0", output.ToString());
	}

	// A 5x5 painting whose second column is filled.
	static Texture2D Column()
	{
		Texture2D tex = new Texture2D(5, 5);
		// Sets only column x = 1 black, one pixel per row, so the filled cells are (1,0) through
		// (1,4).
		for (int y = 0; y < 5; y++) tex.SetPixel(1, y, Color.black);
		return tex;
	}
}
