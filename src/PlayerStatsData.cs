using System;
using System.Collections;

// One player's progress, kept in player<N>.pib by GlobalStuffManager. A playerName of "_none_"
// marks an empty slot.
[Serializable]
public class PlayerStatsData
{
	public string playerName = "_none_";
	public int tipsIndex;
	public int quickFixPaintingsBeaten;
	public int quickFixPaintingsBeatenWithNoXs;
	public int quickFixPaintingsBeatenWithoutLiftingFinger;
	public int checkmarkRibbonsWon;
	public int timerRibbonsWon;
	public int paintRibbonsWon;
	public int xRibbonsWon;
	public bool playerHasReadMobilePinchZoomMessagePlaque;
	public bool playerTurnedOffTutorial;
	public bool sawArtistTalkingLevelSelect1;
	public bool playerSawHelpingHandExplained;

	// room name -> List<BeatenPainting>
	public Hashtable roomsDict = new Hashtable();
}
