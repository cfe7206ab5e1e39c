using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Winning a painting, the photographers, ads and the achievements screen in won mode.</summary>
public class WinningTests : GameTest
{
	// A square painting whose one filled cell is the bottom-left one.
	static Texture2D OneCell(int size)
	{
		Texture2D tex = new Texture2D(size, size);
		tex.SetPixel(0, 0, Color.black);
		return tex;
	}

	// A player with the tutorial off enters ROOM's level select; its paintings are one-cell ones of
	// SIZES (else 5x5); with OTHERSBEATEN all but the first are beaten on Normal. The player has
	// read the pinch-zoom tip of Pro and Master.
	void EnterRoom(string room, bool othersBeaten, params int[] sizes)
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		List<PaintingInfo> paintings = new List<PaintingInfo>();
		RoomsInfo.Inst.GetPaintingsInfo(room, ref paintings);
		for (int i = 0; i < paintings.Count; i++)
		{
			Resources.Register(paintings[i].filename, OneCell(i < sizes.Length ? sizes[i] : 5));
			if (othersBeaten && i > 0) Gsm.AddBeatenPainting_toPlayerStats(paintings[i].title, room, GameplayCommonStuff.DifficultyLevels.NORMAL);
		}
		PlayerStatsData stats = Gsm.playerStatsData;
		stats.sawArtistTalkingLevelSelect1 = stats.playerTurnedOffTutorial = stats.playerHasReadMobilePinchZoomMessagePlaque = true;
		Gsm.currentRoomDirName = room;
		Do("load LevelSelect_tk2d", "wait 1");
	}

	// After the easel intro the filled cell is painted with the controller (the first key switches
	// to it, or stops the cursor at the edge), and the end-of-level show runs to Continue.
	void PaintAndWin()
	{
		Do("wait 6", "key LeftArrow", "wait 1", "key Space", "wait 12");
	}

	bool Active(string path) { return Player.Find(path).activeSelf; }

	int[] Awards()
	{
		GameplayManager gm = Object.FindObjectOfType<GameplayManager>();
		return new[] { gm.GetTimerStarAwardTime(), gm.GetWastedPaintAwardNum(), gm.GetXsUsedAwardNum() };
	}

	[Fact]
	public void AWinShowsThePlaqueSavesTheRibbonAndContinueHangsItInTheLevelSelect()
	{
		EnterRoom("Training Hall", false);
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint");
		PaintAndWin();
		Assert.Contains("TitleLabel: \"Sunflower\"", Shown());
		Assert.Contains("tipsLabel: Do yourself a favor!", Shown());
		Assert.True(Active("plaqueMini/Ribbon1"));
		Assert.False(Active("plaqueMini/Ribbon2") || Active("plaqueMini/Ribbon3"));
		Gsm.LoadCurrentPlayer_PlayerStatsData_FromFile();
		int normal = 0, pro = 0, master = 0;
		Gsm.GetBeatenIntsForThisPainting("Sunflower", "Training Hall", ref normal, ref pro, ref master);
		Assert.Equal(1, normal);
		Assert.Equal(1, Gsm.GetTotalNumberOfPrizeRibbonsWon());

		Do("key Space", "wait 2");
		Assert.Equal("LevelSelect_tk2d", Application.loadedLevelName);
		Transform frame = Object.FindObjectOfType<LevelSelectManager>().GetPictureframeByIndex(0).transform.Find("HolderOfStuffToScale");
		Assert.True(frame.Find("painting").gameObject.activeSelf);
		Assert.Equal("prizeribbon_small", frame.Find("Prizeribbon1").GetComponent<tk2dSprite>().CurrentSprite.name);
	}

	[Fact]
	public void TheLastPaintingOfARoomBringsThePhotographersThenTheUpgradeScreen()
	{
		EnterRoom("Portraits", true);
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint");
		PaintAndWin();
		Do("key Space", "wait 4");
		Assert.Contains("TitleLabel: \"Portraits\" | is complete!", Shown());
		Do("key Space", "wait 0.5");
		AssertWentTo("UpgradeScene");
		Assert.Equal("Halls_tk2d", Gsm.sceneToReturnToAfterUpgradeScene);
	}

	[Fact]
	public void AnAdIsAskedForOutsideTheTrainingHallAtMostEveryTenMinutes()
	{
		EnterRoom("Portraits", false);
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint");
		PaintAndWin();
		// None is loaded: the level select follows at once.
		Do("key Space", "wait 2");
		Assert.Contains("**AD Stuff - playing an ad.", output.ToString());
		Assert.Equal(0f, Gsm.timeWhenAdWasShown);

		Heyzap.HZInterstitialAd.TestOnly_Available = true;
		Do("key Space", "wait 1", "click Button_Paint");
		PaintAndWin();
		Do("key Space", "wait 2");
		Assert.True(Gsm.timeWhenAdWasShown > 0f);

		Do("key Space", "wait 1", "click Button_Paint");
		PaintAndWin();
		Do("key Space", "wait 2");
		Assert.Contains("**AD Stuff - NOT enough time has passed", output.ToString());
		Assert.Equal("LevelSelect_tk2d", Application.loadedLevelName);
	}

	[Fact]
	public void CompletingTheTrainingHallWinsAnAchievementShownInWonMode()
	{
		EnterRoom("Training Hall", true);
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint");
		PaintAndWin();
		Do("key Space", "wait 4", "key Space", "wait 0.5");
		Assert.Equal("Achievements_tk2d", Application.loadedLevelName);
		Assert.Equal("100%", Player.Find("Medals/Medal_ToldYouImAnArtist/MeterAndStuff/Label").GetComponent<tk2dTextMesh>().text);
		// Seven Normal ribbons of the fifty that win ExtremelyNormal; one room of five.
		Assert.Contains("Label: 14%", Shown());
		Assert.Contains("Label: 20%", Shown());

		// Its timeline turns the medal gold, then the forward button leads on.
		Do("wait 6");
		Assert.True(Active("Medals/Medal_ToldYouImAnArtist/GoldMedal"));
		Assert.Empty(Gsm.justWonAchievementsList);
		Do("click ButtonForward", "wait 0.5");
		AssertWentTo("Halls_tk2d");
	}

	[Fact]
	public void RibbonsFollowTheDifficultyPlayedAndAwardsTheSize()
	{
		EnterRoom("Training Hall", false, 15, 30);
		Do("click pictureframePrefab(Clone)", "wait 1", "click Button_Paint", "wait 1", "click Button_Pro1");
		PaintAndWin();
		Assert.True(Active("plaqueMini/Ribbon1") && Active("plaqueMini/Ribbon2"));
		Assert.False(Active("plaqueMini/Ribbon3"));
		Assert.Equal("prizeribbon_plainblue", Player.Find("plaqueMini/Ribbon2").GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.Equal(2, Gsm.GetTotalNumberOfPrizeRibbonsWon());
		// The awards a Mystery Masterpiece of the size would measure: nine 5x5 Normal sections.
		Assert.Equal(new[] { 270, 8, 112 }, Awards());

		// The next painting offers Master, played on Master.
		Do("key Space", "wait 2", "key Space", "wait 1", "click Button_Paint", "wait 1", "click Button_Master");
		PaintAndWin();
		Assert.True(Active("plaqueMini/Ribbon1") && Active("plaqueMini/Ribbon2") && Active("plaqueMini/Ribbon3"));
		Assert.Equal(5, Gsm.GetTotalNumberOfPrizeRibbonsWon());
		Assert.Equal(1, Gsm.GetNumberOfMasterPrizeRibbonsWon());
		Assert.Equal(new[] { 1080, 20, 449 }, Awards());
	}

	[Fact]
	public void AMysteryMasterpieceForGloryShowsItsAwardsAndANewHallIsAnnounced()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Resources.Register("Paintings/001Training Hall/Sunflower", OneCell(5));
		Gsm.playerStatsData.checkmarkRibbonsWon = 19;
		// As the halls' For Glory button leaves them.
		Gsm.currentRoomDirName = "Training Hall";
		Gsm.curPaintingFilename = "Paintings/001Training Hall/Sunflower";
		Gsm.curPaintingTitle = "Sunflower";
		Gsm.mysteryMasterpieceIsOn = Gsm.mmForGloryIsOn = true;
		// Slower than the 30 s a 5x5 section allows.
		Do("load Gameplay_tk2d", "wait 30");
		PaintAndWin();
		Do("wait 4");
		string shown = Shown();
		Assert.Contains("TimerStatsLabelWithNums: 0:30 | 0:", shown);
		Assert.Contains("WastedPaintStatsLabelWithNums: 3 | 0", shown);
		Assert.Contains("XsStatsLabelWithNums: 12 | 0", shown);
		Assert.DoesNotContain("Beat the Clock!", shown);
		Assert.Contains("PrecisionPaintingLabel: Precision Painting!\nXtraAwesomeLabel: Xtra Awesome!", shown);
		PlayerStatsData stats = Gsm.playerStatsData;
		Assert.Equal(new[] { 0, 1, 1, 20 }, new[] { stats.timerRibbonsWon, stats.paintRibbonsWon, stats.xRibbonsWon, stats.checkmarkRibbonsWon });

		Do("key Space", "wait 1");
		Assert.Contains("TitleLabel: New hall unlocked!\nTitleLabel2: Having a Bad Day", Shown());
		Do("key Space", "wait 1");
		Assert.NotEmpty(Gsm.justWonAchievementsList);
		Assert.Equal("Halls_tk2d", Gsm.sceneToReturnToAfterAchievementScene);
		AssertWentTo("Achievements_tk2d");
	}
}
