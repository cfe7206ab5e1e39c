/*
 * Opens the level select from the Training Hall with painting textures registered under the room's
 * folder, then drives it with scripted mouse, key and wait commands. It checks the labels shown,
 * the manager's state, the chosen frame and what the player's stats file keeps. Most tests enter
 * through EnterTrainingHall, which marks the artist's talk as seen; the ones that leave it unseen
 * meet the artist's message first. Difficulty and tutorial choices made here are read back from
 * the game state once gameplay loads.
 */
using UnityEngine;
using Xunit;
using States = LevelSelectCommonStuff.LevelSelectStates;

/// <summary>The level select of the Training Hall, opened as the halls open it.</summary>
public class LevelSelectTests : GameTest
{
	/// <summary>
	/// Found by object name on each use, so it follows every reload of the scene.
	/// </summary>
	LevelSelectManager Lsm { get { return GameObject.Find("LevelSelectManager").GetComponent<LevelSelectManager>(); } }

	void PlayerInTheHalls()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.currentRoomDirName = "Training Hall";
	}

	// The artist has spoken already; SUNFLOWER is the first painting's size.
	void EnterTrainingHall(int sunflower = 10)
	{
		PlayerInTheHalls();
		// The texture size decides the flow: the default 10 paints straight away on Normal, while
		// 15 opens the difficulty plaque first.
		Resources.Register("Paintings/001Training Hall/Sunflower", new Texture2D(sunflower, sunflower));
		// Without this flag the artist's message comes up, and frames ignore clicks until Continue
		// is pressed.
		Gsm.playerStatsData.sawArtistTalkingLevelSelect1 = true;
		Do("load LevelSelect_tk2d", "wait 1");
	}

	[Fact]
	public void FramesHangWithTitlesSizesRibbonsAndTheArtistSpeaksOnce()
	{
		PlayerInTheHalls();
		Resources.Register("Paintings/001Training Hall/Sunflower", new Texture2D(15, 15));
		Resources.Register("Paintings/001Training Hall/Sunrise at the Beach", new Texture2D(15, 12));
		// Only Sunflower is beaten, on Pro, while Sunrise at the Beach stays unbeaten; this gives
		// frames 0 and 1 the different looks checked below.
		Gsm.AddBeatenPainting_toPlayerStats("Sunflower", "Training Hall", GameplayCommonStuff.DifficultyLevels.PRO);
		Do("load LevelSelect_tk2d", "wait 2");
		Assert.Contains("DimensionsLabel: 15 X 12\nTitleLabel: \"Sunrise at the Beach\"", Shown());
		Assert.Contains("DimensionsLabel: 5 X 5\nTitleLabel: \"Ostrich\"", Shown());
		// Both offer Normal and Pro ribbons; the beaten one shows its painting and the Pro letter.
		Transform beaten = Lsm.GetPictureframeByIndex(0).transform.Find("HolderOfStuffToScale");
		Transform fresh = Lsm.GetPictureframeByIndex(1).transform.Find("HolderOfStuffToScale");
		foreach (Transform frame in new[] { beaten, fresh })
			Assert.True(frame.Find("Prizeribbon2").gameObject.activeSelf && !frame.Find("Prizeribbon3").gameObject.activeSelf);
		Assert.True(beaten.Find("painting").gameObject.activeSelf);
		Assert.False(fresh.Find("painting").gameObject.activeSelf);
		// The Pro letter is the single child under the ribbon; the unbeaten frame has the same
		// ribbon with no child.
		Assert.Equal(1, beaten.Find("Prizeribbon2").childCount);
		Assert.Equal(0, fresh.Find("Prizeribbon2").childCount);

		Assert.Contains("Let's start by re-painting \"Sunflower.\"\nButton_Continue: Continue", Shown());
		Do("click Button_Continue", "wait 1");
		Assert.DoesNotContain("re-painting", Shown());
		Assert.Equal(States.NORMALSCROLLING, Lsm.levelSelectState);
		// Rereading the stats file shows that Continue saved the flag, not just set it in memory.
		Gsm.LoadCurrentPlayer_PlayerStatsData_FromFile();
		Assert.True(Gsm.playerStatsData.sawArtistTalkingLevelSelect1);
		Do("load LevelSelect_tk2d", "wait 2");
		Assert.DoesNotContain("re-painting", Shown());
	}

	[Fact]
	public void ADragAndTheMoveKeysScrollBetweenPaintingsAndSelectFocusesOne()
	{
		EnterTrainingHall();
		Transform cam = Lsm.mainCamera.transform;
		float start = cam.position.x;
		// The pointer moves 400 pixels to the left while held, and the camera follows to the right
		// by more than 100.
		Do("mouse 1000 300", "mousedown 0", "mouse 800 300", "mouse 600 300", "mouseup 0", "wait 1");
		Assert.True(cam.position.x > start + 100);

		Do("key RightArrow", "wait 1", "key RightArrow", "wait 1", "key RightArrow", "wait 1", "key LeftArrow", "wait 1");
		Assert.Equal(1, Lsm.curPaintingIndex_forGameController);
		// The camera centres the focused frame: its x is the frame's x less half the screen width,
		// compared to one decimal place.
		Assert.Equal(Lsm.GetPictureframeByIndex(1).transform.position.x - Screen.width / 2f, cam.position.x, 1);
		Do("key Space", "wait 1");
		Assert.Equal(States.PLAQUECHOSENPAINTING_ONSCREEN, Lsm.levelSelectState);
		Assert.Equal(1, Lsm.currentlyChosenPictureframe.index);
	}

	[Fact]
	public void AFrameFocusesAndPaintStartsASmallPaintingOnNormal()
	{
		EnterTrainingHall();
		Do("click pictureframePrefab(Clone)", "wait 1");
		Assert.Equal(States.PLAQUECHOSENPAINTING_ONSCREEN, Lsm.levelSelectState);
		Assert.Contains("Button_Paint: Paint\nTitleLabel: \"Sunflower\"", Shown());
		Do("click Button_Paint", "wait 0.5");
		AssertWentTo("Gameplay_tk2d");
		Assert.Equal("Paintings/001Training Hall/Sunflower", Gsm.curPaintingFilename);
		Assert.Equal("Sunflower", Gsm.curPaintingTitle);
		Assert.Equal(GameplayCommonStuff.DifficultyLevels.NORMAL, Gsm.difficultyLevel);
		Assert.True(Gsm.tutorialIsOn);
	}

	[Fact]
	public void ABigPaintingOffersItsDifficultiesAndTheTogglesAreSavedForThePlayer()
	{
		// A 15 by 15 painting is big enough to need a difficulty.
		EnterTrainingHall(15);
		Do("click Button_TutorialOnOff");
		Assert.False(Gsm.tutorialIsOn);
		Assert.Contains("OnOffLabel: Off", Shown());

		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint", "wait 1");
		Assert.Equal(States.PLAQUECHOOSEDIFFICULTY_ONSCREEN, Lsm.levelSelectState);
		Assert.Contains("Button_Normal2: Normal\nButton_Pro1: Pro", Shown());
		// Master is not offered for this size.
		Assert.DoesNotContain("Master", Shown());
		Do("click Button_HelpingHand", "wait 1");
		Assert.True(Gsm.helpingHandIsOn);
		Assert.Contains("Label: On", Shown());
		Do("click Button_Ok", "wait 0.5");
		// Once Ok closes the explanation, the saved stats hold both the tutorial being turned off
		// and the helping hand explanation being seen.
		Gsm.LoadCurrentPlayer_PlayerStatsData_FromFile();
		Assert.True(Gsm.playerStatsData.playerTurnedOffTutorial);
		Assert.True(Gsm.playerStatsData.playerSawHelpingHandExplained);

		Do("click Button_Pro1", "wait 0.5");
		AssertWentTo("Gameplay_tk2d");
		Assert.Equal(GameplayCommonStuff.DifficultyLevels.PRO, Gsm.difficultyLevel);
		// The tutorial toggle set before the plaque still holds after the Pro choice.
		Assert.False(Gsm.tutorialIsOn);
	}

	[Fact]
	public void BackLeavesThePlaqueThenReturnsToTheHalls()
	{
		EnterTrainingHall();
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_BackFromPaint", "wait 1");
		Assert.Equal(States.NORMALSCROLLING, Lsm.levelSelectState);
		// Unity's bool conversion on an object is false when it is null or destroyed, so this
		// checks that no frame stays chosen.
		Assert.False(Lsm.currentlyChosenPictureframe);
		Do("click Button_BackToHalls", "wait 0.5");
		AssertWentTo("Halls_tk2d");
	}

	[Fact]
	public void AFrameIgnoresClicksWhileTheArtistSpeaksOrTheWallScrolls()
	{
		PlayerInTheHalls();
		// The artist's talk is not marked seen, so the click lands while the message is up.
		Do("load LevelSelect_tk2d", "wait 2", "click pictureframePrefab(Clone)", "wait 1");
		Assert.False(Lsm.currentlyChosenPictureframe);
		// The click right after the drag's mouse-up comes with no wait, while the wall still
		// scrolls.
		Do("click Button_Continue", "wait 1", "mousedown 0", "mouse 700 300", "mouse 500 300", "mouseup 0", "click pictureframePrefab(Clone)");
		Assert.False(Lsm.currentlyChosenPictureframe);
		Do("wait 2", "click pictureframePrefab(Clone)", "wait 1");
		Assert.Equal(States.PLAQUECHOSENPAINTING_ONSCREEN, Lsm.levelSelectState);
	}

	[Fact]
	public void TheMaskTransitionFromTheHallsHandsOverToScrolling()
	{
		PlayerInTheHalls();
		Gsm.playerStatsData.sawArtistTalkingLevelSelect1 = true;
		// Loads the level select behind the halls' screen-capture mask, not through the load
		// command.
		ZalvozoSceneTransition.Inst.LoadScene_DoScreenCaptureMaskAni("LevelSelect_tk2d", 0.85f, 1.7f);
		Do("wait 0.2");
		// At 0.2 seconds the manager is still animating; 0.5 seconds later it has moved on to
		// scrolling, and the capture texture is set to null.
		Assert.Equal(States.ANIMATING, Lsm.levelSelectState);
		Do("wait 0.5");
		Assert.Equal(States.NORMALSCROLLING, Lsm.levelSelectState);
		Assert.Null(ZalvozoSceneTransition.Inst.screenCaptureTex2D);
	}
}
