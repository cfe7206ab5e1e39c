/*
 * Builds small pictures as textures, opens them from the level select and paints them with mouse
 * clicks and drags on grid cells, with keys in controller mode, or with the virtual gamepad's
 * buttons. Checks read the shown rows with their clues, where a clue in brackets is greyed, along
 * with the gameplay manager's state, the cell states and the player's stats. Most tests go through
 * Focus and then Paint, and wait five seconds because the easel intro takes no input. Cell
 * coordinates are grid indices with row 0 at the bottom, turned into screen pixels through the
 * gameplay camera.
 */
using System.Globalization;
using UnityEngine;
using Xunit;
using States = GameplayCommonStuff.GameplayStates;

/// <summary>Painting a puzzle: a painting chosen in the level select is
/// painted with the mouse, the keys or the virtual gamepad; the show's grid lines are the result.</summary>
public class PaintingTests : GameTest
{
	/// <summary>
	/// Both are found afresh on each use, so they track each new load of the gameplay scene, as in
	/// the loop that reloads it for every size.
	/// </summary>
	GameplayManager Gm { get { return Object.FindObjectOfType<GameplayManager>(); } }
	GridcelsManager Cells { get { return Object.FindObjectOfType<GridcelsManager>(); } }

	// Drawn from the top row down; # is a filled pixel.
	static Texture2D Picture(params string[] rows)
	{
		// Width comes from the first row and height from the number of rows, so every row must be
		// as long as the first.
		Texture2D tex = new Texture2D(rows[0].Length, rows.Length);
		// y counts up from the bottom while the strings run top down, so row y reads string
		// rows.Length - 1 - y; with five rows, y = 0 is the last string.
		for (int y = 0; y < rows.Length; y++)
			for (int x = 0; x < rows[0].Length; x++)
				if (rows[rows.Length - 1 - y][x] == '#') tex.SetPixel(x, y, Color.black);
		return tex;
	}

	// Filled all over: a few strokes never complete it.
	static Texture2D Full(int w, int h)
	{
		// new Color[w * h] holds default(Color), zero in every channel, and SetPixels writes it to
		// every pixel, whereas Picture sets only its '#' pixels.
		Texture2D tex = new Texture2D(w, h);
		tex.SetPixels(new Color[w * h]);
		return tex;
	}

	// A player opens ROOM's level select (MENU first) and focuses its first painting, PICTURE.
	void Focus(Texture2D picture, string room = "Training Hall", params string[] menu)
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Do(menu);
		// Each room has one texture path here; any room other than Portraits uses the Training
		// Hall's Sunflower.
		Resources.Register(room == "Portraits" ? "Paintings/002Portraits/Skinny Santa" : "Paintings/001Training Hall/Sunflower", picture);
		// Marked as seen, so the artist's message does not swallow the frame click.
		Gsm.playerStatsData.sawArtistTalkingLevelSelect1 = true;
		Gsm.currentRoomDirName = room;
		Do("load LevelSelect_tk2d", "wait 1", "click pictureframePrefab(Clone)", "wait 1");
	}

	// Paint, with the Training Hall's tutorial off; DIFFICULTY's button for a big painting.
	void Paint(string difficulty = null)
	{
		// The tutorial starts on in the Training Hall, so this click turns it off there.
		if (Gsm.currentRoomDirName == "Training Hall") Do("click Button_TutorialOnOff");
		Do("click Button_Paint", "wait 1");
		// A small painting goes straight to gameplay, while a big one stops at the difficulty
		// plaque, where this click picks the level.
		if (difficulty != null) Do("click " + difficulty);
	}

	string At(int x, int y)
	{
		// The cell's world position goes through the gameplay camera to screen pixels. Invariant
		// formatting keeps a point as the decimal separator on any machine culture, so the mouse
		// command reads the numbers as meant.
		Vector3 p = Gm.mainCamera.WorldToScreenPoint(Cells.GetWorldCoordinates_OfThisGridcelIndex(x, y));
		return string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", p.x, p.y);
	}

	/// <summary>
	/// As the tests below show, button 0 paints and button 1 places an X.
	/// </summary>
	void Click(int x, int y, int button = 0) { Do(At(x, y), "mousedown " + button, "mouseup " + button); }

	/// <summary>
	/// The pointer goes down on the first cell and up on the last with nothing between, yet every
	/// cell on the line gets painted.
	/// </summary>
	void Drag(int x0, int y0, int x1, int y1) { Do(At(x0, y0), "mousedown 0", At(x1, y1), "mouseup 0"); }

	// The pointer over the section at X (a fraction of the width) of the chooser's painting.
	string Pick(Bounds painting, float x)
	{
		// Scales the painting's size by (x, 0.5, 0) from its lower corner: x = 0.25 on a painting
		// cut in two across gives the middle of the left section.
		Vector3 p = Gm.mainCamera.WorldToScreenPoint(painting.min + Vector3.Scale(painting.size, new Vector3(x, 0.5f, 0)));
		return string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", p.x, p.y);
	}

	// Controller mode: the first key only switches to it.
	void Keys() { Do("key RightArrow", "wait 0.6"); }

	[Fact]
	public void TheEaselIntroPlaysThenTheCluesAreTheRunsOfEachLine()
	{
		Focus(Picture("##.###", "......", "#.#.#.", "######", "#....#"));
		Paint();
		// Right after Paint the easel intro blocks input; five seconds later normal play begins.
		Assert.Equal(States.GAMEPLAYSTATE_NOINPUTALLOWED, Gm.gameplayState);
		Do("wait 5");
		Assert.Equal(States.GAMEPLAYSTATE_NORMALPLAY, Gm.gameplayState);
		// Rows from the left; columns from the bottom row up; an empty line has none.
		Assert.Contains("row 4: ...... 2 3\nrow 3: ......\nrow 2: ...... 1 1 1\nrow 1: ...... 6\nrow 0: ...... 1 1\n" +
			"col 0: 3 1\ncol 1: 1 1\ncol 2: 2\ncol 3: 1 1\ncol 4: 2 1\ncol 5: 2 1", Shown());
	}

	[Fact]
	public void BrushXEraseAndDragsPaintTheGridUntilItIsComplete()
	{
		// Row 0 is "..#..", the last string; rows 2 and 3 need their outer cells, and row 4 needs
		// its middle three.
		Focus(Picture(".###.", "#...#", "#.#.#", "..#..", "..#.."));
		Paint();
		Do("wait 5");
		Click(2, 0);
		// A right click places an X; repeating both clicks clears the paint and the X again.
		Click(0, 0, 1);
		Assert.Contains("row 0: x.#.. (1)", Shown());
		Click(2, 0);
		Click(0, 0, 1);
		Assert.Contains("row 0: ..... 1", Shown());
		// Both cells are empty again, yet wasted paint and the X count each stay at 1, so they
		// count actions, not the final grid.
		Assert.Equal(1, Gm.wastedPaint);
		Assert.Equal(1, Gm.numTimesAnXIsPlaced);
		// A drag up column 2 paints (2,0), (2,1) and (2,2), which satisfies rows 0 and 1 and the
		// middle run of row 2.
		Drag(2, 0, 2, 2);
		Assert.Contains("row 2: ..#.. 1 1 1\nrow 1: ..#.. (1)\nrow 0: ..#.. (1)", Shown());
		foreach (int x in new[] { 0, 4 }) { Click(x, 2); Click(x, 3); }
		// Rows 2 and 3 are now filled but row 4 is not, so the painting is still in play.
		Assert.Equal(States.GAMEPLAYSTATE_NORMALPLAY, Gm.gameplayState);
		Drag(1, 4, 3, 4);
		Assert.Contains("row 4: .###. (3)", Shown());
		Assert.Equal(States.GAMEPLAYSTATE_LEVELCOMPLETE, Gm.gameplayState);
	}

	[Fact]
	public void TheButtonsAndTheToggleKeySwitchBetweenBrushAndX()
	{
		Focus(Full(5, 5));
		Paint();
		// Button_X makes the click at (0,0) an X. T then toggles back to the brush for (1,0), T
		// again toggles to X, and Button_Paint picks the brush for (2,0).
		Do("wait 5", "click Button_X", "wait 0.2");
		Click(0, 0);
		Do("key T");
		Assert.Equal(GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH, Gm.sketchingButtonSelected);
		Click(1, 0);
		Do("key T", "click Button_Paint", "wait 0.2");
		Click(2, 0);
		Assert.Contains("row 0: x##.. 5", Shown());
	}

	[Fact]
	public void MarksGoInTheMarksLayerAndPaintReplacesThem()
	{
		Focus(Picture("#....", ".....", ".....", ".....", "#...."));
		Paint();
		Do("wait 5");
		Keys();
		// M enters marks mode: Space leaves a paint mark, shown as '+', on (0,0), and X leaves an
		// X mark, shown as '/', on (1,0), while the cell itself stays empty.
		Do("key M", "key Space", "key RightArrow", "wait 0.3", "key X");
		Assert.True(Gm.marksMode);
		Assert.Contains("row 0: +/... 1", Shown());
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY, Cells.GetGridcelState_AllSections(Vector2.zero));
		// Leaving marks mode and painting (0,0) replaces its mark with paint and clears it from
		// the marks array; the X mark on (1,0) stays.
		Do("key M", "key LeftArrow", "wait 0.3", "key Space");
		Assert.Contains("row 0: #/... (1)", Shown());
		Assert.Equal(0, Cells.GetMarkFromMarksArray(Vector2.zero));
	}

	[Fact]
	public void UndoTakesMovesBackInReverseOrderAndTheCluesFollow()
	{
		Focus(Picture("#....", ".....", ".....", ".....", "#...."));
		Paint();
		Do("wait 5");
		Keys();
		// Paint, X, erase the paint, then a paint mark.
		Do("key Space", "key RightArrow", "wait 0.3", "key X", "key LeftArrow", "wait 0.3", "key Space",
			"key M", "key RightArrow", "wait 0.3", "key RightArrow", "wait 0.3", "key Space", "key M");
		// The erase left (0,0) empty, so row 0 shows only the X at 1 and the paint mark at 2.
		Assert.Contains("row 0: .x+.. 1", Shown());
		Do("key Escape", "wait 0.3");
		Assert.Contains("Button_Undo: Undo", Shown());
		// Each undo takes back the latest move: first the paint mark, then the erase (so the paint
		// returns), then the X, and last the first paint.
		string[] back = { "row 0: .x... 1", "row 0: #x... (1)", "row 0: #.... (1)", "row 0: ..... 1" };
		foreach (string row in back)
		{
			Do("click Button_Undo");
			Assert.Contains(row, Shown());
		}
	}

	[Fact]
	public void ZoomMovesTheCameraAndButtonsAndATapPaintsTheCellUnderIt()
	{
		Focus(Full(15, 15));
		Paint("Button_Pro1");
		Do("wait 5");
		// A Pro painting of this size first shows the pinch to zoom message, which must be
		// dismissed.
		Assert.Contains("MessagePlaque_PinchToZoom: Pinch to zoom\nButton_Continue: Continue", Shown());
		Do("click Button_Continue", "wait 1");
		Vector3 paintButton = Gm.paintbrushButton.transform.position;
		Do("click Button_Zoom", "wait 1");
		Assert.True(Gm.buttonsAtBottomOfScreenForZoomMode);
		Assert.NotEqual(paintButton, Gm.paintbrushButton.transform.position);
		// Zooming in uses the last saved zoom factor and moves the bottom buttons; zooming out
		// restores the saved factor and the buttons' place.
		Assert.Equal(Gm.zoomFactorLastSaved, Gm.mainTk2dCamera.ZoomFactor);
		Assert.NotEqual(Gm.zoomFactorSave, Gm.mainTk2dCamera.ZoomFactor);
		Click(7, 3);
		// The tap on cell (7,3) lands on the right cell while zoomed, because At converts through
		// the moved camera.
		Assert.Contains("row 3: .......#.......", Shown());
		Do("click Button_Zoom", "wait 1");
		Assert.Equal(Gm.zoomFactorSave, Gm.mainTk2dCamera.ZoomFactor);
		Assert.Equal(paintButton, Gm.paintbrushButton.transform.position);
	}

	[Fact]
	public void TheVirtualGamepadsArrowsMoveTheCursorAndItsButtonsPaint()
	{
		// The virtual gamepad is switched on in the main menu's options before the level select
		// opens.
		Focus(Full(5, 5), "Training Hall", "load MainMenu_tk2d", "wait 1", "click Button_Options", "wait 1",
			"click OptionsMenu_Mobile/Checkbox_VirtualGamepad ZalvozoSimulateClick");
		Paint();
		Do("wait 5", "click vg_button_right ButtonDown", "wait 0.3", "click vg_button_right ButtonUp",
			"click vg_button_paint ButtonDown", "click vg_button_paint ButtonUp", "click vg_button_up ButtonDown", "click vg_button_up ButtonUp",
			"click vg_button_x ButtonDown", "click vg_button_x ButtonUp", "wait 0.5");
		// Paint lands on (2,0); the cursor then moves up to (2,1), the X goes there, and the
		// cursor stays.
		Assert.Contains("row 1: ..x.. 5\nrow 0: ..#.. 5", Shown());
		Assert.Contains("cursor: (2.0, 1.0)", Shown());
	}

	[Fact]
	public void TheHighlightFollowsTheCursorInTheChosenColour()
	{
		// One highlight click picks the first colour, pink, as the options test shows.
		Focus(Full(5, 5), "Training Hall", "load MainMenu_tk2d", "wait 1", "click Button_Options", "wait 1",
			"click OptionsMenu_Mobile/Button_ToggleHighlight");
		Paint();
		Do("wait 5");
		Keys();
		Do("key RightArrow", "wait 0.3", "key UpArrow", "wait 0.3", "key UpArrow", "wait 0.3");
		// After Keys the cursor sits on (0,0), so one Right and two Ups put it on column 1, row 2,
		// and the highlight follows it.
		Assert.Contains("cursor: (1.0, 2.0)\nhighlight: row 2, col 1", Shown());
		Assert.Equal(new Color(1f, 151f / 255f, 151f / 255f, 60f / 255f), Cells.rowColHighlight_rowSprite.color);
		// Holding left shift hides the highlight.
		Do("hold LeftShift");
		Assert.DoesNotContain("highlight:", Shown());
		Do("release LeftShift");
	}

	[Fact]
	public void TheHelpingHandCrossesAWrongCellAndTheWinIsNotRecordedOutsideTheTrainingHall()
	{
		// Paint makes no tutorial click in Portraits, and the helping hand is switched on before
		// painting.
		Focus(Picture("#....", ".....", ".....", ".....", "#...."), "Portraits");
		Do("click Button_HelpingHand", "wait 0.5", "click Button_Ok", "wait 0.5");
		Paint();
		Do("wait 5");
		// (1,0) is empty in the picture, so painting it is wrong; the helping hand plays its
		// animation and afterwards leaves an X there instead.
		Click(1, 0);
		Assert.True(Gm.helpingHandAniIsOn);
		Do("wait 5");
		Assert.Contains("row 0: .x... 1", Shown());
		Click(0, 0);
		Click(0, 4);
		Do("wait 1");
		// Cells (0,0) and (0,4) complete the picture.
		Assert.Equal(States.GAMEPLAYSTATE_LEVELCOMPLETE, Gm.gameplayState);
		int normal = 0, pro = 0, master = 0;
		Gsm.LoadCurrentPlayer_PlayerStatsData_FromFile();
		// The reread stats hold no beaten levels for this painting, since the win was outside the
		// Training Hall.
		Assert.False(Gsm.GetBeatenIntsForThisPainting(Gsm.curPaintingTitle, "Portraits", ref normal, ref pro, ref master));
	}

	[Fact]
	public void SectionsAreChosenOnTheEaselOrByKeyAndCompletingAllCompletesThePainting()
	{
		// Twenty wide by ten high on Normal is cut into two sections of 10 by 10. The top row's
		// right half falls in one section and the bottom row's left half in the other.
		Focus(Picture("..........##########", "....................", "....................", "....................", "....................",
			"....................", "....................", "....................", "....................", "##########.........."));
		Paint("Button_Normal2");
		Do("wait 5");
		PaintingManager painting = Object.FindObjectOfType<PaintingManager>();
		Assert.Equal(2, painting.numSectionsWidth * painting.numSectionsHeight);
		Keys();
		Do("key Tab", "wait 1");
		Assert.Contains("ChooseSectionLabel: Choose a section", Shown());
		// Tab opens the section chooser, and Right then Space picks section (1,0), whose top row
		// holds the ten filled pixels.
		Do("key RightArrow", "key Space", "wait 1.5");
		Assert.Equal(new Vector2(1, 0), painting.currentSection);
		Assert.Contains("row 9: .......... 10\n", Shown());
		// Cell indices are local to the section, so (0,9) to (9,9) is its whole top row.
		Drag(0, 9, 9, 9);
		Do("wait 3");
		Assert.Contains("Checkmark(Clone): done", Shown());
		Bounds easel = painting.paintingOnEasel.GetComponent<Renderer>().bounds;
		// The done section does not take the click; the other one does.
		foreach (float x in new[] { 0.75f, 0.25f }) Do(Pick(easel, x), "mousedown 0", "mouseup 0", "wait 1.5");
		// Only the click at 0.25 picked a section, so the current one is now (0,0).
		Assert.Equal(Vector2.zero, painting.currentSection);
		// Clicking the easel also reopens the chooser.
		Do("click Easel", "wait 1");
		Assert.Contains("ChooseSectionLabel: Choose a section", Shown());
		Do(Pick(easel, 0.25f), "mousedown 0", "mouseup 0", "wait 1.5");
		Drag(0, 0, 9, 0);
		Do("wait 1");
		// Finishing the last section's only run completes the whole painting.
		Assert.Equal(States.GAMEPLAYSTATE_LEVELCOMPLETE, Gm.gameplayState);
	}

	[Fact]
	public void TheMysteryMasterpieceRoomStartsAPaintingWithItsTitleAndEaselHidden()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.playerStatsData.checkmarkRibbonsWon = 15;
		PlayerPrefs.SetString("lastRoomPlayerWasIn", "Mystery Masterpiece");
		Do("load Halls_tk2d", "wait 0.5", "click ButtonUpgrade", "wait 0.5");
		VoxelBusters.NativePlugins.Billing.TestOnly_NextPurchaseSucceeds = true;
		Do("click ButtonBuyFullGame", "wait 6", "click ButtonBack", "wait 0.5", "click MysteryMasterpiece", "wait 0.2", "click Button_QuickFix");
		// The painting the halls picked, before gameplay loads it.
		Resources.Register(Gsm.curPaintingFilename, Picture("#....", ".....", ".....", ".....", "....#"));
		Do("wait 6");
		Assert.True(Gsm.mysteryMasterpieceIsOn);
		Assert.Contains("PaintingTitleLabel: ???", Shown());
		Click(0, 4);
		Assert.Contains("row 4: #.... (1)", Shown());
		Texture2D easel = Gm.paintingOnEasel.transform.Find("PaintingOnEaselInside").GetComponent<SpriteRenderer>().sprite.texture;
		// The easel pixel under the painted cell stays white, so the easel does not show the
		// painting as it fills.
		Assert.Equal(Color.white, easel.GetPixel(0, 4));
	}

	[Fact]
	public void AClueGreysOnlyWhenItsRunIsBoundFromAnEdge()
	{
		Focus(Picture(".....", ".....", ".....", ".....", "##.#."));
		Paint();
		Do("wait 5");
		Click(3, 0);
		// The lone cell at 3 is not greyed, since nothing yet bounds it on either side.
		Assert.Contains("row 0: ...#. 2 1\n", Shown());
		Click(4, 0, 1);
		// The X at 4 bounds the run on the right, so the clue 1 greys.
		Assert.Contains("row 0: ...#x 2 (1)\n", Shown());
		Click(0, 0);
		// A cell at 0 touches the left edge, but the clue 2 stays until its run is complete.
		Assert.Contains("row 0: #..#x 2 (1)\n", Shown());
		Click(1, 0);
		Assert.Contains("row 0: ##.#x (2) (1)\n", Shown());
	}

	[Fact]
	public void AnyFillThatMatchesEveryClueCompletesThePainting()
	{
		// The picture fills (0,0) and (1,1), so each row and column has a single clue of 1.
		Focus(Picture(".....", ".....", ".....", ".#...", "#...."));
		Paint();
		Do("wait 5");
		Click(1, 0);
		Click(0, 1);
		// The opposite diagonal, (1,0) and (0,1), also meets every clue and completes the
		// painting, though it differs from the picture.
		Assert.Equal(States.GAMEPLAYSTATE_LEVELCOMPLETE, Gm.gameplayState);
	}

	[Fact]
	public void APaintingIsCutIntoSectionsByItsSizeAndDifficulty()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = "Paintings/001Training Hall/Sunflower";
		Gsm.curPaintingTitle = "Sunflower";
		Gsm.tutorialIsOn = false;
		var N = GameplayCommonStuff.DifficultyLevels.NORMAL;
		var P = GameplayCommonStuff.DifficultyLevels.PRO;
		var M = GameplayCommonStuff.DifficultyLevels.MASTER;
		// Each case gives width, height, difficulty, the section size shown and the section count.
		// The count is the width over the section width times the height over the section height:
		// 15 by 15 on Normal in 5 by 5 gives 3 × 3 = 9, and 40 by 20 on Pro in 20 by 20 gives 2 ×
		// 1 = 2.
		var cases = new[] { (20, 20, N, "10x10", 4), (15, 15, N, "5x5", 9), (16, 12, N, "8x12", 2), (15, 15, P, "15x15", 1),
			(30, 30, P, "15x15", 4), (40, 20, P, "20x20", 2), (30, 30, M, "30x30", 1) };
		foreach (var (w, h, level, size, sections) in cases)
		{
			// The same filename is registered again with each size, and the scene is reloaded so
			// it reads the new texture.
			Resources.Register(Gsm.curPaintingFilename, Full(w, h));
			Gsm.difficultyLevel = level;
			Do("load Gameplay_tk2d", "wait 0.1");
			PaintingManager painting = Object.FindObjectOfType<PaintingManager>();
			Assert.Contains("DimensionsLabel: " + size + "\n", Shown());
			Assert.Equal(sections, painting.numSectionsWidth * painting.numSectionsHeight);
		}
	}
}
