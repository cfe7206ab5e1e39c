/*
 * Holds the state that every scene shares: settings kept in PlayerPrefs, the current player's
 * stats kept in binary-serialized files under the persistent data path, and the counts derived
 * from those stats (ribbons, completed and unlocked rooms, achievement progress), which are
 * recomputed from playerStatsData on each call. Awake restores bindings and settings, applies
 * volume and vsync, loads the current player file, picks the tk2d platform and subscribes the
 * billing and cloud callbacks that OnDestroy removes again. Player files, the sticky-note save and
 * cloud copies all go through ReadFrom, which turns any open or deserialize failure into null, so
 * callers fall back to new data, false or no change. Store callbacks record a verified purchase
 * through SecurePlayerPrefs and report the outcome to the upgrade scene when it is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using DarkTonic.MasterAudio;
using VoxelBusters.NativePlugins;

// The state shared by every scene: settings (PlayerPrefs), the current player and the player files,
// ribbons, rooms and achievements, the gameplay save files, cloud copies and the store.
public class GlobalStuffManager : ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>
{
	/// <summary>
	/// Protected, so outside code cannot create one with new.
	/// </summary>
	protected GlobalStuffManager() {}

	/// <summary>
	/// HIGHLIGHT_OFF is pinned to 0 and the rest follow as 1 to 4; useRowColHighlight and its pref
	/// keep the mode as that int, so reordering these changes what saved prefs mean.
	/// </summary>
	public enum RowColHighlightModes { HIGHLIGHT_OFF = 0, HIGHLIGHT_BIG_PAINTING, HIGHLIGHT_BIG_PAINTING_ALT, HIGHLIGHT_7XN, HIGHLIGHT_8XN }

	// The purchase pref. Only a store callback reporting a purchase or restore writes it.
	private const string iapKey = "playerIAP";
	/// <summary>
	/// HasThePlayerBoughtAnyIAP accepts either of the next two values; RecordIfBought writes only
	/// iapPurchased.
	/// </summary>
	private const string iapPassword = "4Ax72F7Fn86839VKPHro1552ftc";
	private const string iapTotallyFree = "k7D1394MX50a1001FCa82gs0";
	private const string iapPurchased = "k7D1394MX50a1001FCa82gs4";

	/// <summary>
	/// The playerName that stands for no chosen player: GoToSceneAfterFirstLoadedScene sends such a
	/// player to the chooser, and CloudSynchronised ignores cloud loads for it.
	/// </summary>
	private const string noPlayer = "_none_";
	/// <summary>
	/// These begin with a slash because they are joined to persistentDataPath by plain
	/// concatenation; given to PathOf, Path.Combine would treat them as rooted and drop the data
	/// path.
	/// </summary>
	private const string gameplaySaveFile = "/gameplaysave.pib";
	private const string tempSaveFile = "/tempsave.pib";
	/// <summary>
	/// Joins a name and the tk2d platform, e.g. "Room1" becomes "Room1@2x".
	/// </summary>
	private const string tk2dSuffixSeparator = "@";

	// The gallery rooms (names as in RoomsInfo) and the prize ribbons that unlock each.
	public static readonly string[] roomNames = { "Training Hall", "Portraits", "The Nature of Things", "Having a Bad Day", "Good Advice", "Big Time Bugs", "Animal Dilemmas", "Scenes from Dreams", "Home Sweet Home", "Forgeries", "Curiosities", "Portraits II", "Sports of Sorts", "The Archives", "2016 US Election", "Mystery Masterpiece" };
	/// <summary>
	/// Parallel to roomNames by index and the same length (16), as GetListOfRoomsCurrentlyUnlocked
	/// reads both with one index; the values are total ribbons, so Training Hall at 0 is open from
	/// the start and Mystery Masterpiece opens at 15, ahead of rooms listed before it.
	/// </summary>
	public static readonly int[] roomUnlockRibbons = { 0, 5, 12, 20, 28, 36, 44, 52, 60, 68, 76, 84, 92, 100, 108, 15 };

	// Section sizes the timer award knows, biggest first; a Normal painting is cut into the first that fits.
	private static readonly int[,] normalSectionSizes = { {10, 12}, {10, 10}, {8, 12}, {10, 8}, {8, 10}, {8, 8}, {5, 10}, {6, 6}, {5, 5} };
	/// <summary>
	/// The cap on a Pro section side; LargestDivisorUpTo searches down from here.
	/// </summary>
	private const int proMaxSectionSide = 20;

	// input and controller
	public PlayerActionsZalvozo playerActionsZalvozo;
	public bool useGameController;
	public bool useVirtualGamepad;
	public bool isAFireTv;
	public bool deviceUsesGameControllerExclusively;
	public bool inputsEnabled = true;
	public GameplayCommonStuff.GAMECONTROLLER_REPEATMODES gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.Menus;
	public bool bButtonWasDown;
	public bool reassignControls_waitingForNewKeyOrButtonPress;

	// options
	public bool zoomModeIsOn = true;
	public bool forceDividersOfFive;
	public int useRowColHighlight = (int)RowColHighlightModes.HIGHLIGHT_BIG_PAINTING;
	public bool useVSync = true;
	public bool restrictMouseToXorYAxis;
	/// <summary>
	/// Private so changes go through SetMusicVol and SetSoundVol, which also apply them to the
	/// audio; Awake reads both with a default of 1.
	/// </summary>
	private float musicVol = 1f;
	private float soundVol = 1f;

	// scene flow
	public string sceneToReturnToAfterAchievementScene = string.Empty;
	public string sceneToReturnToAfterUpgradeScene = string.Empty;
	public bool clickedOnCreditsButtonFromMainMenu;
	public bool doCreditsAniAfterCrownAni;
	public float hallsToLevelSelectTransitionPanYAmount;
	public bool reloadedGameplayForResolutionChange;
	public bool doGamplaySaveFileLoad;

	// what is being played
	public string currentRoomDirName;
	public string curPaintingFilename;
	public string curPaintingTitle = string.Empty;
	public string lastPlayedcurPaintingFilename = string.Empty;
	public GameplayCommonStuff.DifficultyLevels difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
	public bool tutorialIsOn;
	public bool helpingHandIsOn;
	public bool mysteryMasterpieceIsOn;
	public bool mmForGloryIsOn;
	/// <summary>
	/// Set true by AddBeatenPainting_toPlayerStats; nothing in this class clears it.
	/// </summary>
	public bool wonLastPlayedPainting;
	public bool completedBeforeOnNormal;
	public bool completedBeforeOnPro;
	public bool completedBeforeOnMaster;

	// player and achievements
	public PlayerStatsData playerStatsData = new PlayerStatsData();
	/// <summary>
	/// Each title must match a case in GetAchievementCompletePercent; an unmatched title scores 0
	/// and so is never listed as completed.
	/// </summary>
	public string[] achievementTitles = { "ToldYouImAnArtist", "Exhibitionist", "ExtremelyNormal", "LogicMaster", "BuddingProfessional", "PickingUpSpeed", "FastAndPretty", "PaintedFromMemory", "XMarksTheWeenies", "HardcoreProfessional", "ICanDoThisBlindfolded", "AttentionForRetention", "PracticalPainter", "OneTrackFinger", "ContinuousMadness", "MinorMixUp", "MajorMixUp", "SurrealSuperhero", "BasementDweller", "MasterMaster" };
	public List<string> justWonAchievementsList = new List<string>();

	// store and ads
	public BillingProduct[] m_products;
	public bool m_productRequestFinished;
	public bool iapStuffIsInitialized;
	public float timeWhenAdWasShown;

	void Awake()
	{
		// Default bindings first, then any saved bindings string loaded over them.
		playerActionsZalvozo = PlayerActionsZalvozo.CreateWithDefaultBindings();
		if (PlayerPrefs.HasKey("InControlBindings"))
		{
			playerActionsZalvozo.Load(PlayerPrefs.GetString("InControlBindings"));
		}

		// Bool settings are stored as 1 or 0 ints, matching SavePref; the defaults here are what a
		// first launch gets.
		useGameController = PlayerPrefs.GetInt("useGameController", 0) == 1;
		useVirtualGamepad = PlayerPrefs.GetInt("useVirtualGamepad", 0) == 1;
		zoomModeIsOn = PlayerPrefs.GetInt("zoomModeIsOn", 1) == 1;
		forceDividersOfFive = PlayerPrefs.GetInt("forceDividersOfFive", 0) == 1;
		useRowColHighlight = PlayerPrefs.GetInt("useRowColHighlight", (int)RowColHighlightModes.HIGHLIGHT_BIG_PAINTING);
		useVSync = PlayerPrefs.GetInt("useVSync", 1) == 1;
		restrictMouseToXorYAxis = PlayerPrefs.GetInt("restrictMouseToXorYAxis", 0) == 1;
		musicVol = PlayerPrefs.GetFloat("musicVol", 1f);
		// Sound volume is applied to MasterAudio at once, while music volume is only stored here
		// and reaches the playlist when SetMusicVol is called.
		SetSoundVol(PlayerPrefs.GetFloat("soundVol", 1f));
		ChangeToVSync(useVSync);

		// Loaded before anything reads playerStatsData, such as GoToSceneAfterFirstLoadedScene
		// checking the player name.
		LoadCurrentPlayer_PlayerStatsData_FromFile();
		SetTk2d_1X2X4X();

		m_products = NPSettings.Billing.Products;
		// These are static events; OnDestroy removes the same four handlers so they do not keep
		// calling into a destroyed manager.
		Billing.DidFinishRequestForBillingProductsEvent += BillingProductsReceived;
		Billing.DidFinishProductPurchaseEvent += PurchaseFinished;
		Billing.DidFinishRestoringPurchasesEvent += RestoreFinished;
		CloudServices.KeyValueStoreDidSynchroniseEvent += CloudSynchronised;
	}

	void OnDestroy()
	{
		Billing.DidFinishRequestForBillingProductsEvent -= BillingProductsReceived;
		Billing.DidFinishProductPurchaseEvent -= PurchaseFinished;
		Billing.DidFinishRestoringPurchasesEvent -= RestoreFinished;
		CloudServices.KeyValueStoreDidSynchroniseEvent -= CloudSynchronised;
	}

	public void DoNothing()
	{
	}

	// ------------------------- settings -------------------------

	private void SavePref(string key, bool value)
	{
		// Writes 1 or 0, which Awake reads back with == 1, and saves at once so the choice
		// survives a crash.
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void Save_PlayerPrefs_UseGameController() { SavePref("useGameController", useGameController); }
	public void Save_PlayerPrefs_UseVirtualGamepad() { SavePref("useVirtualGamepad", useVirtualGamepad); }
	public void Save_PlayerPrefs_ZoomMode() { SavePref("zoomModeIsOn", zoomModeIsOn); }
	public void Save_PlayerPrefs_ForceDividersOfFive() { SavePref("forceDividersOfFive", forceDividersOfFive); }
	public void Save_PlayerPrefs_UseVSync() { SavePref("useVSync", useVSync); }
	public void Save_PlayerPrefs_RestrictMouseToXOrYAxis() { SavePref("restrictMouseToXorYAxis", restrictMouseToXorYAxis); }

	public void Save_PlayerPrefs_UseRowColHighlight()
	{
		PlayerPrefs.SetInt("useRowColHighlight", useRowColHighlight);
		PlayerPrefs.Save();
	}

	public void Save_PlayerPrefs_Music()
	{
		PlayerPrefs.SetFloat("musicVol", musicVol);
		PlayerPrefs.Save();
	}

	public void Save_PlayerPrefs_Sound()
	{
		PlayerPrefs.SetFloat("soundVol", soundVol);
		PlayerPrefs.Save();
	}

	public float GetMusicVol() { return musicVol; }
	public float GetSoundVol() { return soundVol; }

	// Takes effect at once on the playing playlist; saved only by Save_PlayerPrefs_Music.
	public void SetMusicVol(float vol)
	{
		musicVol = vol;
		// Only the first PlaylistController gets the volume; with none, the value is just kept for
		// later.
		if (PlaylistController.Instances.Count > 0)
		{
			PlaylistController.Instances[0].PlaylistVolume = vol;
		}
	}

	public void SetSoundVol(float vol)
	{
		soundVol = vol;
		MasterAudio.MasterVolumeLevel = vol;
	}

	public void ChangeToVSync(bool on)
	{
		// 1 waits for every vertical blank; 0 turns vsync off.
		QualitySettings.vSyncCount = on ? 1 : 0;
	}

	// The virtual gamepad turns zooming off through IsZoomingConsideredOn; nothing else is kept for it.
	public void SetGlobalStuffForVirtualGamepad()
	{
	}

	// The stored zoom preference survives while the virtual gamepad is on.
	public bool IsZoomingConsideredOn()
	{
		// E.g. zoom on with the virtual gamepad on gives false, yet zoomModeIsOn stays true and
		// comes back when the gamepad is turned off.
		return zoomModeIsOn && !useVirtualGamepad;
	}

	public bool IsAndroidBackButtonDownThenUp()
	{
		// Escape stands in for the Android back button; true only on the frame the key is
		// released.
		return Input.GetKeyUp(KeyCode.Escape);
	}

	// The screen is never rotated on the desktop player.
	public void SetAllowingOfScreenOrientationChange(bool allow)
	{
	}

	// Picks the tk2d texture resolution from the current screen's shorter side.
	public void SetTk2d_1X2X4X()
	{
		// E.g. 1920x1080 gives side 1080 and "2x"; exactly 720 is not below 720, so also "2x";
		// 2560x1440 gives "4x".
		int side = Mathf.Min(Screen.width, Screen.height);
		tk2dSystem.CurrentPlatform = side < 720 ? "1x" : (side < 1440 ? "2x" : "4x");
	}

	public string Append1x2x4xToThisFilename(string fileName)
	{
		return fileName + tk2dSuffixSeparator + tk2dSystem.CurrentPlatform;
	}

	// ------------------------- scene flow -------------------------

	public void GoToSceneAfterFirstLoadedScene()
	{
		// The launch options scene comes first until its pref is 1, then the player chooser while
		// no player is chosen, else the main menu.
		if (PlayerPrefs.GetInt("launchOptionsSceneDone", 0) != 1)
		{
			Application.LoadLevel("LaunchOptions");
		}
		else if (playerStatsData.playerName == noPlayer)
		{
			Application.LoadLevel("ChangePlayer_tk2d");
		}
		else
		{
			Application.LoadLevel("MainMenu_tk2d");
		}
	}

	// ------------------------- player files -------------------------

	private static string PathOf(string fileName)
	{
		return Path.Combine(Application.persistentDataPath, fileName);
	}

	private static string PlayerFileName(int slot)
	{
		// Slots run 1 to 6, e.g. slot 3 is "player3.pib".
		return "player" + slot + ".pib";
	}

	// What the stream opened holds, or null when it cannot be opened or read.
	private static object ReadFrom(Func<Stream> open)
	{
		// The open happens inside the try, so a missing file and unreadable data both give null;
		// using closes the stream either way.
		try
		{
			using (Stream stream = open())
			{
				return new BinaryFormatter().Deserialize(stream);
			}
		}
		catch (Exception)
		{
			return null;
		}
	}

	private static object ReadObject(string path)
	{
		return ReadFrom(() => File.Open(path, FileMode.Open));
	}

	private static void WriteObject(string path, object obj)
	{
		// File.Create replaces any existing file, so each save writes the whole object afresh.
		using (FileStream file = File.Create(path))
		{
			new BinaryFormatter().Serialize(file, obj);
		}
	}

	private static PlayerStatsData ReadPlayerFile(string fileName)
	{
		// A missing, unreadable or wrongly typed file gives a fresh PlayerStatsData, so a failed
		// read looks like a new player.
		return ReadObject(PathOf(fileName)) as PlayerStatsData ?? new PlayerStatsData();
	}

	public void LoadCurrentPlayer_PlayerStatsData_FromFile()
	{
		// The currentPlayerFile pref names the player's file; without it slot 1 is used.
		playerStatsData = ReadPlayerFile(PlayerPrefs.GetString("currentPlayerFile", PlayerFileName(1)));
	}

	public void SaveCurrentPlayer_PlayerStatsData_ToFile()
	{
		WriteObject(PathOf(PlayerPrefs.GetString("currentPlayerFile", PlayerFileName(1))), playerStatsData);
	}

	public List<string> GetPlayerNamesFromPlayerStatsFiles()
	{
		List<string> names = new List<string>();
		// All six slots are read; an empty slot contributes the name of a new PlayerStatsData.
		for (int slot = 1; slot <= 6; slot++)
		{
			names.Add(ReadPlayerFile(PlayerFileName(slot)).playerName);
		}
		return names;
	}

	public void CreateAPlayerStatsFile(int slot)
	{
		WriteObject(PathOf(PlayerFileName(slot)), new PlayerStatsData());
	}

	public void DeleteAPlayerStatsFile(int slot)
	{
		// File.Delete does not throw when the file is already gone.
		File.Delete(PathOf(PlayerFileName(slot)));
	}

	public bool IsThisPlayerAlreadyOnThisDevice(string name)
	{
		return name != null && GetPlayerNamesFromPlayerStatsFiles().Contains(name);
	}

	// ------------------------- beaten paintings and ribbons -------------------------

	private BeatenPainting FindBeatenPainting(string paintingTitle, string roomName)
	{
		// A null roomName gives null without touching roomsDict; the entry is cast with as, so a
		// value of another type also gives null.
		List<BeatenPainting> list = roomName == null ? null : playerStatsData.roomsDict[roomName] as List<BeatenPainting>;
		return list == null ? null : list.Find(b => b.paintingName == paintingTitle);
	}

	// The tiers are flags: a painting beaten on Pro carries ribbons 1 and 2, on Master 1, 2 and 3.
	public void AddBeatenPainting_toPlayerStats(string paintingTitle, string roomName, GameplayCommonStuff.DifficultyLevels level)
	{
		BeatenPainting beaten = FindBeatenPainting(paintingTitle, roomName);
		if (beaten == null)
		{
			// The room's list is made on its first win, then the painting entry is added to it.
			if (!playerStatsData.roomsDict.ContainsKey(roomName))
			{
				playerStatsData.roomsDict[roomName] = new List<BeatenPainting>();
			}
			beaten = new BeatenPainting();
			beaten.paintingName = paintingTitle;
			((List<BeatenPainting>)playerStatsData.roomsDict[roomName]).Add(beaten);
		}
		// Only the flag of the level played is set; flags are not cleared, so a Normal win on a
		// painting beaten on Pro keeps Pro set. Easy falls to the Normal branch.
		if (level == GameplayCommonStuff.DifficultyLevels.MASTER)
		{
			beaten.beatenOnMaster = 1;
		}
		else if (level == GameplayCommonStuff.DifficultyLevels.PRO)
		{
			beaten.beatenOnPro = 1;
		}
		else
		{
			beaten.beatenOnNormal = 1;
		}
		wonLastPlayedPainting = true;
	}

	public bool GetBeatenIntsForThisPainting(string paintingTitle, string roomName, ref int normal, ref int pro, ref int master)
	{
		BeatenPainting beaten = FindBeatenPainting(paintingTitle, roomName);
		// On false the refs are left as the caller passed them.
		if (beaten == null)
		{
			return false;
		}
		normal = beaten.beatenOnNormal;
		pro = beaten.beatenOnPro;
		master = beaten.beatenOnMaster;
		return true;
	}

	// Counts beaten paintings whose best tier is at least minTier (0 Normal, 1 Pro, 2 Master).
	private int CountRibbons(int minTier)
	{
		int count = 0;
		foreach (List<BeatenPainting> list in playerStatsData.roomsDict.Values)
		{
			foreach (BeatenPainting b in list)
			{
				// Each painting is ranked by its highest flag, so one with only beatenOnMaster set
				// still counts for tiers 0, 1 and 2.
				int tier = b.beatenOnMaster > 0 ? 2 : (b.beatenOnPro > 0 ? 1 : (b.beatenOnNormal > 0 ? 0 : -1));
				if (tier >= minTier)
				{
					count++;
				}
			}
		}
		return count;
	}

	public int GetNumberOfNormalPrizeRibbonsWon() { return CountRibbons(0); }
	public int GetNumberOfProPrizeRibbonsWon() { return CountRibbons(1); }
	public int GetNumberOfMasterPrizeRibbonsWon() { return CountRibbons(2); }

	// Mystery Masterpiece "for glory" checkmark ribbons count too; the timer, paint and X awards do not.
	public int GetTotalNumberOfPrizeRibbonsWon()
	{
		// A Normal-only painting adds 1 and a Master one adds 3, e.g. one of each plus 2 checkmark
		// ribbons gives 2 + 1 + 1 + 2 = 6.
		return CountRibbons(0) + CountRibbons(1) + CountRibbons(2) + playerStatsData.checkmarkRibbonsWon;
	}

	// ------------------------- rooms -------------------------

	// A fraction 0..1 of the room's paintings beaten on any tier.
	public float GetPercentOfPaintingsCompleteInThisRoom(string room)
	{
		List<PaintingInfo> paintings = new List<PaintingInfo>();
		RoomsInfo.Inst.GetPaintingsInfo(room, ref paintings);
		// An empty or unknown room gives 0 rather than dividing by zero.
		if (paintings.Count == 0)
		{
			return 0f;
		}
		int beaten = 0;
		foreach (PaintingInfo p in paintings)
		{
			if (FindBeatenPainting(p.title, room) != null)
			{
				beaten++;
			}
		}
		// Paintings are matched by title only, e.g. 3 beaten of 8 gives 0.375.
		return (float)beaten / paintings.Count;
	}

	public int GetNumberOfCompletedRooms()
	{
		int count = 0;
		foreach (string room in roomNames)
		{
			if (GetPercentOfPaintingsCompleteInThisRoom(room) >= 1f)
			{
				count++;
			}
		}
		return count;
	}

	public List<string> GetListOfRoomsCurrentlyUnlocked()
	{
		int ribbons = GetTotalNumberOfPrizeRibbonsWon();
		List<string> rooms = new List<string>();
		// A room is listed when the total reaches its threshold, e.g. 12 ribbons opens the first
		// three rooms and not Mystery Masterpiece at 15.
		for (int i = 0; i < roomNames.Length; i++)
		{
			if (ribbons >= roomUnlockRibbons[i])
			{
				rooms.Add(roomNames[i]);
			}
		}
		return rooms;
	}

	// ------------------------- achievements -------------------------

	private static float Fraction(int value, int target)
	{
		// E.g. 3 of 5 gives 0.6 and 7 of 5 clamps to 1; every target used below is above 0.
		return Mathf.Clamp01((float)value / target);
	}

	// Progress 0..1 of each achievement: the stat it follows and the target that wins it.
	public float GetAchievementCompletePercent(string title)
	{
		PlayerStatsData s = playerStatsData;
		switch (title)
		{
			case "ToldYouImAnArtist": return GetPercentOfPaintingsCompleteInThisRoom("Training Hall");
			case "Exhibitionist": return Fraction(GetNumberOfCompletedRooms(), 5);
			case "ExtremelyNormal": return Fraction(GetNumberOfNormalPrizeRibbonsWon(), 50);
			case "LogicMaster": return Fraction(GetTotalNumberOfPrizeRibbonsWon(), 200);
			case "BuddingProfessional": return Fraction(GetNumberOfProPrizeRibbonsWon(), 10);
			case "PickingUpSpeed": return Fraction(s.timerRibbonsWon, 1);
			case "FastAndPretty": return Fraction(s.timerRibbonsWon, 10);
			case "PaintedFromMemory": return Fraction(s.quickFixPaintingsBeaten, 1);
			case "XMarksTheWeenies": return Fraction(s.xRibbonsWon, 5);
			case "HardcoreProfessional": return Fraction(GetNumberOfProPrizeRibbonsWon(), 50);
			case "ICanDoThisBlindfolded": return Fraction(s.quickFixPaintingsBeaten, 10);
			case "AttentionForRetention": return Fraction(s.quickFixPaintingsBeatenWithNoXs, 5);
			case "PracticalPainter": return Fraction(s.paintRibbonsWon, 5);
			case "OneTrackFinger": return Fraction(s.quickFixPaintingsBeatenWithoutLiftingFinger, 1);
			case "ContinuousMadness": return Fraction(s.quickFixPaintingsBeatenWithoutLiftingFinger, 10);
			case "MinorMixUp": return Fraction(s.checkmarkRibbonsWon, 5);
			case "MajorMixUp": return Fraction(s.checkmarkRibbonsWon, 25);
			case "SurrealSuperhero": return GetPercentOfPaintingsCompleteInThisRoom("Scenes from Dreams");
			case "BasementDweller": return GetPercentOfPaintingsCompleteInThisRoom("The Archives");
			case "MasterMaster": return Fraction(GetNumberOfMasterPrizeRibbonsWon(), 25);
		}
		// Reached only for a title with no case.
		return 0f;
	}

	public List<string> GetListOfCompletedAchievements()
	{
		List<string> done = new List<string>();
		foreach (string title in achievementTitles)
		{
			if (GetAchievementCompletePercent(title) >= 1f)
			{
				done.Add(title);
			}
		}
		return done;
	}

	// There is no game service to report to.
	public void SubmitAllAchievementProgressesToServer()
	{
	}

	// ------------------------- painting geometry -------------------------

	// The hardest level a painting offers: small ones only Normal; Master when it differs from Pro.
	public GameplayCommonStuff.DifficultyLevels GetDifficultyCapabilitiesOfThesePaintingDims(int width, int height)
	{
		// Anything up to 10 wide and 12 high offers Normal only. E.g. 20x20: Normal picks 10x10,
		// Pro widens each side to 20, giving one section, so PRO. 30x30: Normal picks 10x10, Pro
		// finds 15, giving 2x2 sections, so MASTER.
		if (width <= 10 && height <= 12)
		{
			return GameplayCommonStuff.DifficultyLevels.NORMAL;
		}
		GameplayCommonStuff.SectionSizeStruct pro = GetSectionSizeStruct(width, height, GameplayCommonStuff.DifficultyLevels.PRO);
		if (pro.numSectionsWidth == 1 && pro.numSectionsHeight == 1)
		{
			return GameplayCommonStuff.DifficultyLevels.PRO;
		}
		return GameplayCommonStuff.DifficultyLevels.MASTER;
	}

	private static int LargestDivisorUpTo(int n, int max)
	{
		// n must be at least 1: the search stops at 1 at worst, which divides any n. E.g. n 30,
		// max 20 tries 20 down to 15 and returns 15.
		int d = Mathf.Min(n, max);
		while (n % d != 0)
		{
			d--;
		}
		return d;
	}

	// Normal (and Easy): the biggest known section size that tiles the painting, else the whole
	// painting. Pro, per side: the biggest divisor up to 20 when bigger than Normal's, else the
	// whole side. Master: the whole painting.
	public GameplayCommonStuff.SectionSizeStruct GetSectionSizeStruct(int width, int height, GameplayCommonStuff.DifficultyLevels level)
	{
		int w = width;
		int h = height;
		if (level != GameplayCommonStuff.DifficultyLevels.MASTER)
		{
			// The first size in the table that divides both sides wins, e.g. 25x15 gets 5x5; with
			// none, w and h stay the whole painting, e.g. 13x13 is one section.
			for (int i = 0; i < normalSectionSizes.GetLength(0); i++)
			{
				if (width % normalSectionSizes[i, 0] == 0 && height % normalSectionSizes[i, 1] == 0)
				{
					w = normalSectionSizes[i, 0];
					h = normalSectionSizes[i, 1];
					break;
				}
			}
			if (level == GameplayCommonStuff.DifficultyLevels.PRO)
			{
				// E.g. 25x15 on Pro: the width's best divisor up to 20 is 5, not above Normal's 5,
				// so the width becomes the whole 25; the height's is 15, above 5, so 15; one 25x15
				// section.
				int proW = LargestDivisorUpTo(width, proMaxSectionSide);
				int proH = LargestDivisorUpTo(height, proMaxSectionSide);
				w = proW > w ? proW : width;
				h = proH > h ? proH : height;
			}
		}
		GameplayCommonStuff.SectionSizeStruct s = new GameplayCommonStuff.SectionSizeStruct();
		s.sectionSizeWidth = w;
		s.sectionSizeHeight = h;
		// Every branch leaves w dividing width and h dividing height, so these divisions are
		// exact.
		s.numSectionsWidth = width / w;
		s.numSectionsHeight = height / h;
		return s;
	}

	// ------------------------- gameplay save files -------------------------

	public FileStream CreateGameplaySaveFile(string saveFileName)
	{
		try
		{
			// The name must begin with a slash, like the constants; the caller owns the returned
			// stream and must close it. Null when the file cannot be created.
			return File.Create(Application.persistentDataPath + saveFileName);
		}
		catch (Exception)
		{
			return null;
		}
	}

	public bool IsThereASavedGame() { return File.Exists(Application.persistentDataPath + gameplaySaveFile); }
	public bool IsThereATempSavedGame() { return File.Exists(Application.persistentDataPath + tempSaveFile); }
	public void DeleteGameplaySaveFile() { File.Delete(Application.persistentDataPath + gameplaySaveFile); }
	public void DeleteTempGameplaySaveFile() { File.Delete(Application.persistentDataPath + tempSaveFile); }

	private GameplaySaveData ReadStickynoteSave()
	{
		GameplaySaveData data = ReadObject(Application.persistentDataPath + gameplaySaveFile) as GameplaySaveData;
		// A save missing any of the fields that loading needs counts as no save.
		if (data == null || data.room == null || data.paintingFilename == null || data.gridcelStatesArray1D == null)
		{
			return null;
		}
		return data;
	}

	public bool IsTheStickynoteGamesaveFileValid()
	{
		return ReadStickynoteSave() != null;
	}

	// Fills in the refs from the sticky-note save and tells whether it is a Mystery Masterpiece game;
	// the refs stay as they were when there is no readable save.
	public bool GetRoomAndPaintingNamesFromGameplayDataSaveFile(ref string room, ref string paintingFilename, ref string paintingTitle, ref string playerName)
	{
		GameplaySaveData data = ReadStickynoteSave();
		if (data == null)
		{
			return false;
		}
		room = data.room;
		paintingFilename = data.paintingFilename;
		paintingTitle = data.paintingTitle;
		playerName = data.playerName;
		// False also comes back for a readable save that is not a Mystery Masterpiece, so false
		// alone does not mean there is no save.
		return data.mysteryMasterpieceIsOn;
	}

	// ------------------------- cloud -------------------------

	private static string ToBase64(object obj)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			// The same BinaryFormatter as the files, so FromBase64 reverses it; Base64 because the
			// cloud key-value store holds strings.
			new BinaryFormatter().Serialize(stream, obj);
			return Convert.ToBase64String(stream.ToArray());
		}
	}

	private static object FromBase64(string text)
	{
		// FromBase64String runs inside ReadFrom's try, so malformed text gives null like bad data
		// does.
		return ReadFrom(() => new MemoryStream(Convert.FromBase64String(text)));
	}

	public string GetPlayerSaveOnTheCloud_PlayerName()
	{
		return NPBinding.CloudServices.GetString("playerName");
	}

	public bool IsThereAPlayerSaveOnTheCloud()
	{
		// A cloud save counts as present when the playerName key reads back non-null.
		return GetPlayerSaveOnTheCloud_PlayerName() != null;
	}

	public void SavePlayerStatsToCloud()
	{
		// The name is written as its own key so CloudSynchronised can compare players without
		// decoding the stats.
		NPBinding.CloudServices.SetString("playerName", playerStatsData.playerName);
		NPBinding.CloudServices.SetString("playerStats", ToBase64(playerStatsData));
	}

	// Replaces the player's stats with the cloud copy, and brings back that player's sticky-note
	// save. The caller saves the player file.
	public void CopyCloudVarsToLocalDevice()
	{
		string stats = NPBinding.CloudServices.GetString("playerStats");
		// Local stats are replaced only when the cloud text decodes to PlayerStatsData; otherwise
		// they stay.
		PlayerStatsData cloudStats = stats == null ? null : FromBase64(stats) as PlayerStatsData;
		if (cloudStats != null)
		{
			playerStatsData = cloudStats;
		}
		string note = NPBinding.CloudServices.GetString("stickyNote");
		GameplaySaveData noteData = note == null ? null : FromBase64(note) as GameplaySaveData;
		// Compared with the stats after the replace, so the restored note must belong to the cloud
		// player.
		if (noteData != null && noteData.playerName == playerStatsData.playerName)
		{
			WriteObject(Application.persistentDataPath + gameplaySaveFile, noteData);
		}
	}

	public void SaveStickyNoteSaveToCloud(GameplaySaveData data)
	{
		NPBinding.CloudServices.SetString("stickyNote", ToBase64(data));
	}

	public void DeleteStickyNoteSaveFromCloud()
	{
		NPBinding.CloudServices.RemoveKey("stickyNote");
	}

	// A cloud load (Options' Cloud Load button synchronises) takes the cloud copy when it is the
	// current player's.
	private void CloudSynchronised(bool success)
	{
		// The cloud name must equal the current player's, so another player's cloud save does not
		// overwrite this one; the copy is then written to the current player's file.
		if (success && playerStatsData.playerName != noPlayer && GetPlayerSaveOnTheCloud_PlayerName() == playerStatsData.playerName)
		{
			CopyCloudVarsToLocalDevice();
			SaveCurrentPlayer_PlayerStatsData_ToFile();
		}
	}

	// ------------------------- store and ads -------------------------

	public bool HasThePlayerBoughtAnyIAP()
	{
		// Read through SecurePlayerPrefs with the same password RecordIfBought writes with.
		string iap = SecurePlayerPrefs.GetString(iapKey, iapPassword);
		return iap == iapTotallyFree || iap == iapPurchased;
	}

	// No ads in the Training Hall, the tutorial or a Mystery Masterpiece.
	public bool ShouldAnAdBePlayedAtTheEndOfThisLevel()
	{
		// currentRoomDirName is compared with the room name as listed in roomNames.
		return currentRoomDirName != "Training Hall" && !tutorialIsOn && !mysteryMasterpieceIsOn;
	}

	// Only the upgrade screen asks the store, so its answers go there when it is still up.
	private void TellUpgradeScene(bool bought, string error)
	{
		// Looked up on each call; when the upgrade scene is not loaded the outcome is not shown,
		// though a purchase is still recorded.
		UpgradeSceneManager upgrade = FindObjectOfType<UpgradeSceneManager>();
		if (upgrade == null)
		{
			return;
		}
		if (bought)
		{
			upgrade.HideErrorMsg();
		}
		else
		{
			upgrade.ShowThenHideErrorMsg(error);
		}
	}

	private void BillingProductsReceived(BillingProduct[] products, string error)
	{
		// On an error or an empty list, m_products keeps what Awake took from the settings and the
		// ready flags stay as they were.
		if (error != null || products == null || products.Length == 0)
		{
			return;
		}
		m_products = products;
		m_productRequestFinished = true;
		iapStuffIsInitialized = true;
		// After the scene's Start has put up its "Accessing" message and trouble timer.
		Invoke("TellUpgradeSceneTheStoreIsReady", 0f);
	}

	private void TellUpgradeSceneTheStoreIsReady()
	{
		UpgradeSceneManager upgrade = FindObjectOfType<UpgradeSceneManager>();
		if (upgrade != null)
		{
			upgrade.CancelTroubleConnectingToStoreMessage();
			upgrade.HideErrorMsg();
		}
	}

	// Records the purchase only for a verified, purchased or restored full game.
	private bool RecordIfBought(BillingTransaction t)
	{
		// E.g. a verified RESTORED transaction for m_products[0] is recorded; a verified purchase
		// of any other product identifier is not.
		bool bought = t != null && m_products != null && m_products.Length > 0
			&& t.VerificationState == eBillingTransactionVerificationState.SUCCESS
			&& (t.TransactionState == eBillingTransactionState.PURCHASED || t.TransactionState == eBillingTransactionState.RESTORED)
			&& t.ProductIdentifier == m_products[0].ProductIdentifier;
		if (bought)
		{
			SecurePlayerPrefs.SetString(iapKey, iapPurchased, iapPassword);
			PlayerPrefs.Save();
		}
		return bought;
	}

	private void PurchaseFinished(BillingTransaction t)
	{
		TellUpgradeScene(RecordIfBought(t), t.Error ?? "Purchase failed.");
	}

	private void RestoreFinished(BillingTransaction[] transactions, string error)
	{
		bool restored = false;
		if (transactions != null)
		{
			foreach (BillingTransaction t in transactions)
			{
				// |= rather than || so RecordIfBought runs for every transaction even after one
				// succeeds.
				restored |= RecordIfBought(t);
			}
		}
		// With nothing restored and no error given, the upgrade scene shows "Nothing to restore.";
		// when something was restored the message is unused, as the error is hidden.
		TellUpgradeScene(restored, error ?? "Nothing to restore.");
	}
}
