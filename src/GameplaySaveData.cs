/*
 * Holds one saved game as plain serializable fields: every grid cell's state in a flat array, plus
 * painting, player, mode, position, time and scoring counters.
 */
using System;

[Serializable]
public class GameplaySaveData {
	public GameplayCommonStuff.GridcelStates[] gridcelStatesArray1D;
	public string room;
	public string paintingFilename;
	public string paintingTitle;
	public string playerName;
	public bool mysteryMasterpieceIsOn;
	public bool mmForGloryIsOn;
	public GameplayCommonStuff.DifficultyLevels difficultyLevel;
	public int currentSectionX;
	public int currentSectionY;
	public float playingTime;
	public int numTimesAnXIsPlaced;
	public int wastedPaint;
}
