/*
 * Keeps a stack of grid moves and reverts them one at a time. AddMove pushes each move, and
 * UndoButtonPressed pops the newest one and calls the GridcelsManager method that does the
 * opposite action. After undoing a plain paint or X move, it re-checks the number clues and level
 * completion; mark-mode undos skip both checks. The three managers are found by GameObject name in
 * Awake and shared by every handler here. undoButtonsAreOnScreen, together with
 * GameplayManager.ShowOrHideButtons, makes the undo panel and the paint/X buttons take turns on
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

/// <summary>
/// Records each change to a gridcel and undoes the last one through GridcelsManager's Undo_*
/// methods. Also the marks-mode toggle, the panel of undo buttons that Back brings on, and the
/// pause button.
/// </summary>

public class UndoManager : MonoBehaviour
{
	/// <summary>
	/// Each value names the action that was done, not its undo: Paint is undone by
	/// Undo_EraseAGridcel, and ErasePaint by Undo_PaintAGridcel.
	/// </summary>
	public enum UNDOMOVETYPES { Paint, ErasePaint, X, EraseX, MarkMode_Paint, MarkMode_ErasePaint, MarkMode_X, MarkMode_EraseX }

	struct UndoMove
	{
		public UNDOMOVETYPES type;
		public Vector2 index_curSection;
		public Vector2 index_allSections;
		/// <summary>
		/// Handed back unchanged to whichever Undo_* method the move's type selects.
		/// </summary>
		public int markModeMarked;
	}

	public GameObject buttonsHolder;
	public bool undoButtonsAreOnScreen;

	/// <summary>
	/// Used as a stack: the last move added is the first undone. It has no size limit, and only
	/// ClearMovesList empties it.
	/// </summary>
	List<UndoMove> movesList = new List<UndoMove>();

	GameplayManager gameplayManager;
	GridcelsManager gridcelsManager;
	NumbercluesManager numbercluesManager;

	void Awake()
	{
		// GameObject.Find returns null when no object has that name, and GetComponent on that null
		// throws, so the scene must contain all three objects.
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
		buttonsHolder.SetActive(false);
	}


	void OnDestroy()
	{
		gameplayManager = null;
		gridcelsManager = null;
		numbercluesManager = null;
	}


	public void AddMove(UNDOMOVETYPES theType, Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		UndoMove aMove = new UndoMove();
		aMove.type = theType;
		aMove.index_curSection = theIndex_CurSection;
		aMove.index_allSections = theIndex_AllSections;
		aMove.markModeMarked = theMarkModeMarked;
		movesList.Add(aMove);
	}


	public void ClearMovesList()
	{
		movesList.Clear();
	}


	// Undo button: reverts the last recorded move, under the same conditions as painting.
	public void UndoButtonPressed()
	{
		// This guard returns before the pop, so a refused press leaves the move on the stack for a
		// later undo.
		if(movesList.Count == 0 || gameplayManager.gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY ||
		   GlobalStuffManager.Inst.inputsEnabled == false || gridcelsManager.InputOnGridcelsEnabled == false || gameplayManager.helpingHandAniIsOn)
			return;

		UndoMove aMove = movesList[movesList.Count - 1];
		movesList.RemoveAt(movesList.Count - 1);

		// Both Paint and X are undone by an erase, because erasing clears a cell whatever it held.
		switch(aMove.type)
		{
		case UNDOMOVETYPES.Paint:
		case UNDOMOVETYPES.X:
			gridcelsManager.Undo_EraseAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			break;
		case UNDOMOVETYPES.ErasePaint:
			gridcelsManager.Undo_PaintAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			break;
		case UNDOMOVETYPES.EraseX:
			gridcelsManager.Undo_XAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			break;
		// The mark-mode cases return instead of break, so the clue greying and completion check
		// below run only for plain moves.
		case UNDOMOVETYPES.MarkMode_Paint:
			gridcelsManager.Undo_MarkMode_EraseAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			return;
		case UNDOMOVETYPES.MarkMode_ErasePaint:
			gridcelsManager.Undo_MarkMode_PaintAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			return;
		case UNDOMOVETYPES.MarkMode_X:
			gridcelsManager.Undo_MarkMode_EraseXGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			return;
		case UNDOMOVETYPES.MarkMode_EraseX:
			gridcelsManager.Undo_MarkMode_XAGridcel(aMove.index_curSection, aMove.index_allSections, aMove.markModeMarked);
			return;
		}

		// Uses the section-local index, so for example a move at (2,3) in the current section
		// re-checks the clues for that spot.
		numbercluesManager.CheckAndHandleGreyingOutNumberClues(aMove.index_curSection);
		gameplayManager.CheckForLevelCompleteOrSectionComplete();
	}


	public void MarksButtonPressed()
	{
		if(gameplayManager.tutorialManager.disallowClicksOnPaintAndXButtons)
			return;

		// Toggling always resets marksModeAddOrErase to MARKSEDIT_NONE, so an add-or-erase choice
		// never carries into the other mode.
		gameplayManager.marksMode = !gameplayManager.marksMode;
		gameplayManager.marksModeAddOrErase = GameplayCommonStuff.MarksEdit.MARKSEDIT_NONE;
		MasterAudio.PlaySound("buttonA6");
	}


	// Back brings the panel on in place of the paint/X buttons, and takes it off again.
	public void SlideOnUndoManagerButtons()
	{
		// A second press closes the panel, so Back acts as a toggle.
		if(undoButtonsAreOnScreen)
		{
			SlideOffUndoManagerButtons();
			return;
		}

		undoButtonsAreOnScreen = true;
		buttonsHolder.SetActive(true);
		gameplayManager.ShowOrHideButtons(false);
		MasterAudio.PlaySound("buttonA6");
	}


	public void SlideOffUndoManagerButtons()
	{
		undoButtonsAreOnScreen = false;
		buttonsHolder.SetActive(false);
		gameplayManager.ShowOrHideButtons(true);
	}


	// The pause button: play stops (grid input, buttons, cursor, tutorial) under the pause menu
	// until PauseMenuManager.DoStuffJustBeforeReturningToGameplay undoes exactly this.
	public void PauseMenuButtonPressed()
	{
		// The pause button does nothing unless play is in normal state, so it cannot stack on
		// another menu or transition.
		if(gameplayManager.gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
			return;

		// Closing the panel first matters: SlideOff shows the paint/X buttons, and the next call
		// hides them again. Swapping the two would leave them visible under the pause menu.
		SlideOffUndoManagerButtons();
		gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOINPUTALLOWED;
		gameplayManager.ShowOrHideButtons(false);
		gameplayManager.pauseMenuButton.SetActive(false);
		gameplayManager.paintingTitleLabel.gameObject.SetActive(false);
		gridcelsManager.gridcelCursor.SetActive(false);
		if(GlobalStuffManager.Inst.tutorialIsOn)
		{
			gameplayManager.tutorialManager.tutorialGraphics.SetActive(false);
			gameplayManager.tutorialManager.PauseTutorial();
		}
		gameplayManager.pauseMenuManager.SlideOnPauseMenu();
	}
}
