using UnityEngine;

// Enums, constants and structs shared by the gameplay scripts. GridcelStates and DifficultyLevels
// are stored in save files, so their order is part of the save format.
public static class GameplayCommonStuff
{
	public enum DifficultyLevels { EASY, NORMAL, PRO, MASTER }

	public enum GridcelStates { GRIDCELSTATE_EMPTY, GRIDCELSTATE_FULL, GRIDCELSTATE_X, GRIDCELSTATE_MARK_FULL, GRIDCELSTATE_MARK_X }

	public enum GameplayStates
	{
		GAMEPLAYSTATE_NONE,
		GAMEPLAYSTATE_NORMALPLAY,
		GAMEPLAYSTATE_NOINPUTALLOWED,
		GAMEPLAYSTATE_LEVELCOMPLETE,
		GAMEPLAYSTATE_NOT_IN_EFFECT = GAMEPLAYSTATE_NONE
	}

	public enum BottomButtonsStates { BUTTON_NONE, BUTTON_BRUSH, BUTTON_X }

	public enum BrushpaintModes { BRUSHPAINTMODE_NONE, BRUSHPAINTMODE_ADDFULL, BRUSHPAINTMODE_REMOVEFULL }

	public enum XpaintModes { XPAINTMODE_NONE, XPAINTMODE_ADDX, XPAINTMODE_REMOVEX }

	public enum ClickOrDragOnGridcelsType { NONE, CLICK, DRAG }

	public enum ControlTypes { MOUSE, JOYSTICK }

	public enum GAMECONTROLLER_REPEATMODES { GridcelCursor, Menus }

	public enum GridcelCursorFireButtonType { NONE, SINGLEFIRE, REPEATEDFIRE }

	public enum GridcelPaintingButtonType { NONE, PAINT, X }

	public enum HelpingHandWhatToDo { NOTHING, PAINT, X }

	public enum InputMoveDirections { NONE, HORIZONTAL, VERTICAL, HORIZONTALANDVERTICAL }

	// Ints, not an enum: GameplayManager.marksModeAddOrErase is an int (-1 erase, 1 add).
	public static class MarksEdit
	{
		public const int MARKSEDIT_NONE = 0;
	}

	public static class Constants
	{
		public static readonly Vector3 SCALE_OF_XSPRITE = Vector3.one;
	}

	// One playable section of a painting, and how many sections tile the whole bitmap.
	public struct SectionSizeStruct
	{
		public int sectionSizeWidth;
		public int sectionSizeHeight;
		public int numSectionsWidth;
		public int numSectionsHeight;
	}
}
