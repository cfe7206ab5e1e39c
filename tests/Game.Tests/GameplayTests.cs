using UnityEngine;
using Xunit;

/// <summary>The gameplay scene: a painting chosen in the level select starts and is played.</summary>
public class GameplayTests : GameTest
{
	[Fact]
	public void APaintingStartsWithItsCluesAndIsPainted()
	{
		// Drawn from the top row down; # is a filled pixel.
		string[] rows = { ".###.", "#...#", "#.#.#", "..#..", "..#.." };
		Texture2D tex = new Texture2D(5, 5);
		for (int y = 0; y < 5; y++)
			for (int x = 0; x < 5; x++)
				if (rows[4 - y][x] == '#') tex.SetPixel(x, y, Color.black);
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Resources.Register("Paintings/001Training Hall/Sunflower", tex);
		// As the level select's Paint button leaves them, with the tutorial turned off.
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = Gsm.lastPlayedcurPaintingFilename = "Paintings/001Training Hall/Sunflower";
		Gsm.curPaintingTitle = "Sunflower";
		Gsm.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
		Gsm.tutorialIsOn = false;
		Do("load Gameplay_tk2d", "wait 6");

		GameplayManager gm = Object.FindObjectOfType<GameplayManager>();
		Assert.Equal(GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY, gm.gameplayState);
		Assert.Contains("PaintingTitleLabel: \"Sunflower\"", Shown());
		// Columns count runs upward from the bottom row, rows rightward.
		NumbercluesManager clues = Object.FindObjectOfType<NumbercluesManager>();
		Assert.Equal("2|1|3 1|1|2", Clues(clues.columnNumClues));
		Assert.Equal("1|1|1 1 1|1 1|3", Clues(clues.rowNumClues));

		// The mouse paints the bottom-left cell; in controller mode Space paints under the cursor.
		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		Vector3 at = gm.mainCamera.WorldToScreenPoint(cells.GetWorldCoordinates_OfThisGridcelIndex(0, 0));
		Do("mouse " + at.x + " " + at.y, "mousedown 0", "mouseup 0");
		ZalvozoDelegatesAndEvents.Inst.SetGameControllerAsInputMode();
		Do("key RightArrow", "wait 0.3", "key Space");
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL, cells.GetGridcelState_AllSections(new Vector2(0, 0)));
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL, cells.GetGridcelState_AllSections(new Vector2(1, 0)));
		Assert.Equal(GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY, cells.GetGridcelState_AllSections(new Vector2(2, 0)));
	}

	static string Clues(tk2dTextMesh[,] lines)
	{
		string s = "";
		for (int i = 0; i < lines.GetLength(0); i++)
		{
			if (i > 0) s += "|";
			for (int j = 0; j < 20 && lines[i, j] != null; j++) s += (j > 0 ? " " : "") + lines[i, j].text;
		}
		return s;
	}
}
