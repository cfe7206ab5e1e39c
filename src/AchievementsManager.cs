/*
 * Runs the achievements screen. At Start it reads each achievement's completion fraction from the
 * persistent GlobalStuffManager and shows every medal under medalsContainer as a question mark, a
 * progress meter or a gold medal. If achievements were just won, it plays the won-achievement
 * sequencer, and StartShakingWonAchievement begins a chain of tween OnComplete callbacks that
 * shakes, bursts and enlarges each just-won medal in turn, stepping through
 * indexOfCurrentJustWonAchievement and ending with the crown sequence or the forward button.
 * Otherwise the normal sequencer plays, and clicking a medal zooms it up with a dialog until
 * another press shrinks it back. The fields zoomedUpAchievement, wonAchievementMode,
 * doingCameraZoomInAni and clickToUnZoomOk are shared gates for mouse, keyboard and controller
 * input, and the controller arrow walks a 5x6 grid by adding each button's relative neighbour
 * links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using WellFired;
using UnityEngine;


/// <summary>
/// Unity serializes the public fields, and they must point at scene objects before Awake and Start
/// run, because almost every method dereferences them without null checks.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
	/// <summary>
	/// Grid width. The arrow index x is clamped to 0..4.
	/// </summary>
	private const int numButtonsInXMax = 5;
	/// <summary>
	/// Grid height. The arrow index y is clamped to 0..5, and row 5 holds only the back button.
	/// </summary>
	private const int numButtonsInYMax = 6;
	/// <summary>
	/// Indexed [x, y] and filled by PrepareGamecontrollerStuff. Cells left null, such as [4,2] or
	/// [2,4], are holes where the arrow may not rest.
	/// </summary>
	private GameObject[,] arrowOverMedalsGameObjects = new GameObject[numButtonsInXMax, numButtonsInYMax];
	/// <summary>
	/// Held as a Vector2 so relative link vectors can be added directly. It is cast to int each
	/// time it indexes the grid.
	/// </summary>
	private Vector2 arrowOverMedalsIndex = new Vector2(0, 0);
	/// <summary>
	/// The three looks a medal can take, chosen in SetupAchievements from its completion fraction:
	/// 0 gives Questionmark, between 0 and 1 gives Meter, and 1 or more gives GoldMedal.
	/// </summary>
	private enum MEDALWHATOSHOW { Questionmark, Meter, GoldMedal };
	/// <summary>
	/// Only children whose names begin with "Medal" are treated as medals by SetupAchievements.
	/// </summary>
	public GameObject medalsContainer;
	/// <summary>
	/// One field per achievement. GetAchievementForThisTitle and the ClickedOn_ handlers map titles
	/// and clicks onto these fields.
	/// </summary>
	public GameObject achievement_ToldYouImAnArtist;
	public GameObject achievement_Exhibitionist;
	public GameObject achievement_ExtremelyNormal;
	public GameObject achievement_LogicMaster;
	public GameObject achievement_BuddingProfessional;
	public GameObject achievement_PickingUpSpeed;
	public GameObject achievement_FastAndPretty;
	public GameObject achievement_PaintedFromMemory;
	public GameObject achievement_XMarksTheWeenies;
	public GameObject achievement_HardcoreProfessional;
	public GameObject achievement_ICanDoThatBlindfolded;
	public GameObject achievement_AttentionForRetention;
	public GameObject achievement_PracticalPainter;
	public GameObject achievement_OneTrackFinger;
	public GameObject achievement_ContinuousMadness;
	public GameObject achievement_MinorMixUp;
	public GameObject achievement_MajorMixUp;
	public GameObject achievement_SurrealSuperhero;
	public GameObject achievement_BasementDweller;
	public GameObject achievement_MasterMaster;
	/// <summary>
	/// Used as the ease of the zoom-up tweens in ZoomOutThisAchievement and
	/// ExplodeToGoldAchievement.
	/// </summary>
	public AnimationCurve zoomAniCurve;
	public GameObject buttonBackToMainMenu;
	public GameObject buttonForward;
	public GameObject selectAnAchievementSprite;
	public GameObject dimSprite;
	/// <summary>
	/// The star burst effect. It stays inactive until the preload step or ExplodeToGoldAchievement
	/// activates it.
	/// </summary>
	public Xft.XffectComponent xffectStarCircle;
	public Xft.EffectLayer xffectStarCircleEffectLayer;
	public SpriteRenderer artistWithMedals;
	public SpriteRenderer bigSpotlight;
	/// <summary>
	/// Three cutscene sequencers: the plain intro, the won-achievement intro and the crown finale.
	/// Each one is activated just before it plays.
	/// </summary>
	public USSequencer sequenceNormal;
	public USSequencer sequenceWonAchievement;
	public USSequencer sequenceCrown;
	public GameObject photographerA;
	public GameObject photographerB;
	public GameObject cameraFlashA;
	public GameObject cameraFlashB;
	public GameObject cameraFlashLightenRoom;
	public GameObject crownSprite;
	/// <summary>
	/// The arrow's position is set by MoveGameControllerArrow_OverMedals, and its visibility
	/// follows the input device and the zoom state.
	/// </summary>
	public GameObject gameControllerArrow;
	public GameObject gameControllerArrowSprite;
	/// <summary>
	/// Shown only during the one-frame preload step in DoStuffToAvoidLagsWhenPlayingInTheScene.
	/// </summary>
	public GameObject preloadSprite1;
	public GameObject preloadSprite2;
	public GameObject preloadSprite3;

	private PlayerActionsZalvozo playerActionsZalvozo;
	/// <summary>
	/// Non-null from the start of a zoom-up until UnZoomTheZoomedAchievement_pt2 finishes. While it
	/// is set, further zooms and controller moves are refused.
	/// </summary>
	private GameObject zoomedUpAchievement;
	/// <summary>
	/// Becomes true only when the zoom-up tween completes and false as soon as unzooming starts, so
	/// a press during either tween is ignored.
	/// </summary>
	private bool clickToUnZoomOk;
	/// <summary>
	/// Set in ExplodeToGoldAchievement. It makes ZoomOutThisAchievement_pt2 show the just-won
	/// dialog instead of the description dialogs.
	/// </summary>
	private bool showJustWonAchievementJaggy = false;
	/// <summary>
	/// Position in justWonAchievementsList of the medal being celebrated.
	/// ExplodeToGoldAchievement_scaleUpTwiceToEmphasize_pt2 advances it.
	/// </summary>
	private int indexOfCurrentJustWonAchievement = 0;
	/// <summary>
	/// True for the whole visit when Start found just-won achievements. It disables medal zooming,
	/// stick movement and the B button, and makes A press the forward button.
	/// </summary>
	private bool wonAchievementMode;
	/// <summary>
	/// Starts true, so medals cannot be zoomed until Set_doingCameraZoomInAni_ToFalse runs at the
	/// end of the intro.
	/// </summary>
	private bool doingCameraZoomInAni = true;
	/// <summary>
	/// The medal's scale when zooming began. UnZoomTheZoomedAchievement tweens back to this
	/// absolute value.
	/// </summary>
	private Vector3 zoomedUpAchievementScaleSave = new Vector3();
	/// <summary>
	/// One-way latch set by the button handlers. It honours only the first scene change and stops
	/// alternate button input afterwards.
	/// </summary>
	private bool nextSceneLoading = false;


	private void Awake()
	{
		print("----------Achievements scene");

		// Calling DoNothing first makes the persistent singleton exist before its input actions
		// are read on the next line.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

		xffectStarCircle.gameObject.SetActive(false);

		ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();
		// These three subscriptions are undone in OnDisable. The events are static, so without
		// that the handlers would outlive the scene.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += ScreenOrientationChanged;
		ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;

		// A relative yoyo of +10 in local x with infinite loops, so the arrow sprite bobs between
		// its start x and start + 10 every 0.25 s.
		DOTween.To(() => gameControllerArrowSprite.transform.localPosition, x => gameControllerArrowSprite.transform.localPosition = x, new Vector3(10f, 0, 0), 0.25f).SetRelative().SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();
	}


	private void OnEnable()
	{
		// our star particles have a custom light shader, set the texture we want the picture for
		string thisFilename = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("General/particle_heavyGoldStar");
		// The path passed through Append1x2x4xToThisFilename chooses a resolution-specific copy of
		// the texture.
		Texture2D test3 = Resources.Load(thisFilename, typeof(Texture2D)) as Texture2D;
		// Copying the material means that setting mainTexture changes only this effect layer's
		// instance and not the material it was copied from.
		Material newMaterial = new Material(xffectStarCircleEffectLayer.Material);
		xffectStarCircleEffectLayer.Material = newMaterial;
		xffectStarCircleEffectLayer.Material.mainTexture = test3;
		print("----------loaded:" + thisFilename);

		// set the texture for the big spot light sprite
		thisFilename = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("General/bigSpotlight");
		// Same resolution-suffixed loading, this time as a Sprite for the spotlight renderer.
		Sprite test = Resources.Load(thisFilename, typeof(Sprite)) as Sprite;
		bigSpotlight.sprite = test;
	}


	private void OnDisable()
	{
		// Pairs with the subscriptions in Awake, so static events stop calling into this component
		// once it is disabled.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onScreenOrientationChange -= ScreenOrientationChanged;
		ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
	}


	private void OnDestroy()
	{
		// Dropping these references lets UnloadUnusedAssets release what OnEnable loaded, provided
		// nothing else holds it.
		xffectStarCircle = null;
		xffectStarCircleEffectLayer = null;
		bigSpotlight = null;

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Subscribed to the orientation event but does no work.
	/// </summary>
	private void ScreenOrientationChanged()
	{
	}

	/// <summary>
	/// Any argument except -1 or -2 shows the objects and moves them +300 along local z. -1 and -2
	/// hide them and move them -300, which undoes the shift. Start calls it with 1 and then, one
	/// frame later, with -1, so each object is active for exactly one frame and ends with no net z
	/// change but inactive.
	/// </summary>
	private void DoStuffToAvoidLagsWhenPlayingInTheScene(int showOrHideInt)
	{
		bool show = true;

		float val = 300f;
		if (showOrHideInt == -1 || showOrHideInt == -2)
		{
			// 300 - 600 gives -300.
			val -= val * 2;
			show = false;
		}

		buttonBackToMainMenu.SetActive(show);
		// Translate with no Space argument moves along the object's own axes.
		buttonBackToMainMenu.transform.Translate(0f, 0f, val);

		buttonForward.SetActive(show);
		buttonForward.transform.Translate(0f, 0f, val);

		selectAnAchievementSprite.SetActive(show);
		selectAnAchievementSprite.transform.Translate(0f, 0f, val);

		dimSprite.SetActive(show);
		dimSprite.transform.Translate(0f, 0f, val);

		photographerA.SetActive(show);
		photographerA.transform.Translate(0f, 0f, val);

		photographerB.SetActive(show);
		photographerB.transform.Translate(0f, 0f, val);

		cameraFlashA.SetActive(show);
		cameraFlashA.transform.Translate(0f, 0f, val);

		cameraFlashB.SetActive(show);
		cameraFlashB.transform.Translate(0f, 0f, val);

		cameraFlashLightenRoom.SetActive(show);
		cameraFlashLightenRoom.transform.Translate(0f, 0f, val);


		// The preload sprites are only toggled, not moved.
		preloadSprite1.SetActive(show);
		preloadSprite2.SetActive(show);
		preloadSprite3.SetActive(show);

		// make the star particle thing visible even though it is out in left field
		if (show)
		{
			// A relative target of zero leaves the scale unchanged over its 0.02 s.
			DOTween.To(() => preloadSprite1.transform.localScale, x => preloadSprite1.transform.localScale = x, new Vector3(0f, 0f, 0f), 0.02f).SetRelative().Play();

			// Placed far from the view so the effect can be activated without showing.
			// ExplodeToGoldAchievement later moves it onto a medal.
			xffectStarCircle.transform.position = new Vector3(-9999f, -9999f, 0f);
			xffectStarCircle.Active();
		}
	}

	private IEnumerator DoStuffToAvoidLagsWhenPlayingInTheScene_HideStuffAfterWaiting()
	{
		// Waits exactly one frame before hiding, so the shown objects are rendered once.
		yield return null;
		DoStuffToAvoidLagsWhenPlayingInTheScene(-1);
	}


	// Use this for initialization
	private void Start()
	{
		// don't allow screen orientation changes or it'll ruin the animations
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		// Must run before SetupWonAchievementStuff, which overrides the look of the just-won
		// medals that this call has already set to gold.
		SetupAchievements();

		GC.Collect();

		List<string> completedAchievementsList = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetListOfCompletedAchievements();
		// The crown is earned when the completed count reaches the number of titles. Using >=
		// still grants it if the list has extra entries.
		if (completedAchievementsList.Count >= ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.achievementTitles.Length)
		{
			showCrown = true;
		}
		// With nothing new won this visit, the crown is shown at once. Otherwise DoCrownAni shows
		// it after the celebrations.
		if (showCrown && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count == 0)
		{
			crownSprite.gameObject.SetActive(true);
		}

		// 1 shows the preload objects. The coroutine hides them again on the next frame.
		DoStuffToAvoidLagsWhenPlayingInTheScene(1);
		StartCoroutine(DoStuffToAvoidLagsWhenPlayingInTheScene_HideStuffAfterWaiting());

		// - game controller stuff - 
		PrepareGamecontrollerStuff();
		// place the arrow over the current medal
		MoveGameControllerArrow_OverMedals(GameplayCommonStuff.InputMoveDirections.NONE, 0f, 0f);

		// This runs before wonAchievementMode is set below, so it may show the arrow, and the won
		// branch then hides it again explicitly.
		DeviceInputChanged(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController);


		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count > 0)
		{
			// Music stays stopped during the won intro until StartMusicForWonAchievement restarts
			// it.
			MasterAudio.StopAllPlaylists();

			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
			{
				gameControllerArrow.SetActive(false);
			}

			doingCameraZoomInAni = true;
			wonAchievementMode = true;
			SetupWonAchievementStuff();

			sequenceWonAchievement.gameObject.SetActive(true);
			sequenceWonAchievement.Play();
		}
		else
		{
			MasterAudio.StopAllPlaylists();
			// Requires at least one PlaylistController in the scene.
			PlaylistController thePlaylist = PlaylistController.Instances[0];
			thePlaylist.loopPlaylist = true;
			thePlaylist.isShuffle = false;
			thePlaylist.StartPlaylist("Achievements");
			thePlaylist.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();

			// Stays true until the intro calls Set_doingCameraZoomInAni_ToFalse.
			doingCameraZoomInAni = true;
			wonAchievementMode = false;
			sequenceNormal.gameObject.SetActive(true);
			sequenceNormal.Play();
		}
	}

	public void Update()
	{
		// Runs every frame, before the won-mode early return, so controller A and B still work
		// during the celebration.
		Update_AlternateButtonInput();

		if (wonAchievementMode)
		{
			return;
		}

		// Mouse, Space or the select action unzooms the current medal, but only once
		// clickToUnZoomOk shows that its zoom-up has finished.
		if (zoomedUpAchievement != null)
		{
			if ((Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) || playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
			{
				if (!clickToUnZoomOk)
				{
					return;
				}
				UnZoomTheZoomedAchievement();
			}
		}
	}

	/// <summary>
	/// Each medal child's name is "Medal_" followed by its achievement title. Names must be at
	/// least five characters long or Substring(0, 5) throws. The question mark is shown first, then
	/// replaced by the meter or gold medal as the percentage allows.
	/// </summary>
	private void SetupAchievements()
	{

		for (int i = 0; i < medalsContainer.transform.childCount; i++)
		{
			Transform medalFound = medalsContainer.transform.GetChild(i);
			string objName = medalFound.name.Substring(0, 5);
			if (objName != "Medal")
			{
				continue;
			}

			// get the gold medal part
			tk2dSprite goldMedalSprite = medalFound.FindChild("GoldMedal").gameObject.GetComponent<tk2dSprite>();
			GameObject questionmarkObj = medalFound.FindChild("QuestionmarkSprite").gameObject;
			GameObject meterAndStuffObj = medalFound.FindChild("MeterAndStuff").gameObject;

			MEDALWHATOSHOW whatToShow = MEDALWHATOSHOW.Questionmark;

			questionmarkObj.SetActive(true);
			meterAndStuffObj.SetActive(false);
			goldMedalSprite.gameObject.SetActive(false);


			// get the achievement name to see what our percentage complete is
			float perc = 0;
			int perc100 = 0;
			// Skips the six characters of "Medal_". For example, "Medal_LogicMaster" gives
			// "LogicMaster".
			string achievName = medalFound.name.Substring(6);
			perc = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetAchievementCompletePercent(achievName);
			perc = Mathf.Clamp(perc, 0f, 1f);
			// Example: a fraction of 0.374 is clamped unchanged and rounds to 37 for the label.
			perc100 = Mathf.RoundToInt(perc * 100);
			if (perc > 0f && perc < 1f)
			{
				whatToShow = MEDALWHATOSHOW.Meter;
			}
			else if (perc >= 1f)
			{
				whatToShow = MEDALWHATOSHOW.GoldMedal;
			}

			// a completed achievement hides its title
			if (whatToShow == MEDALWHATOSHOW.GoldMedal)
			{
				Transform titleTMesh = medalFound.Find("TextMesh_Title");
				if (titleTMesh)
				{
					titleTMesh.gameObject.SetActive(false);
				}
			}

			// show the meter
			if (whatToShow == MEDALWHATOSHOW.Meter)
			{
				questionmarkObj.SetActive(false);
				meterAndStuffObj.SetActive(true);

				// percentage label side of meter
				GameObject labelObj = meterAndStuffObj.transform.FindChild("Label").gameObject;
				tk2dTextMesh labelText = labelObj.GetComponent<tk2dTextMesh>();
				string goldenPercent = string.Format("{0}%", perc100);
				labelText.text = goldenPercent;

				// the shiny round bit
				GameObject radialGoldObj = meterAndStuffObj.transform.FindChild("CircleGold").gameObject;
				tk2dRadialSprite radialGold = radialGoldObj.GetComponent<tk2dRadialSprite>();
				// The radial value is the unfilled part. 25% complete passes 0.75, and a full
				// meter passes 0, which is the value SetupWonAchievementStuff uses.
				radialGold.SetValue(1f - perc, tk2dRadialSprite.ROTATIONWAY.clockwise_counter);
			}

			// show the gold medal
			else if (whatToShow == MEDALWHATOSHOW.GoldMedal)
			{
				questionmarkObj.SetActive(false);
				meterAndStuffObj.SetActive(false);
				goldMedalSprite.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Titles must match exactly, otherwise the method returns null and every caller dereferences
	/// the result. Note that the title "ICanDoThisBlindfolded" returns
	/// achievement_ICanDoThatBlindfolded.
	/// </summary>
	private GameObject GetAchievementForThisTitle(string theAchievementTitle)
	{
		if (theAchievementTitle == "ToldYouImAnArtist")
		{
			return achievement_ToldYouImAnArtist;
		}
		else if (theAchievementTitle == "Exhibitionist")
		{
			return achievement_Exhibitionist;
		}
		else if (theAchievementTitle == "ExtremelyNormal")
		{
			return achievement_ExtremelyNormal;
		}
		else if (theAchievementTitle == "LogicMaster")
		{
			return achievement_LogicMaster;
		}
		else if (theAchievementTitle == "BuddingProfessional")
		{
			return achievement_BuddingProfessional;
		}
		else if (theAchievementTitle == "PickingUpSpeed")
		{
			return achievement_PickingUpSpeed;
		}
		else if (theAchievementTitle == "FastAndPretty")
		{
			return achievement_FastAndPretty;
		}
		else if (theAchievementTitle == "PaintedFromMemory")
		{
			return achievement_PaintedFromMemory;
		}
		else if (theAchievementTitle == "XMarksTheWeenies")
		{
			return achievement_XMarksTheWeenies;
		}
		else if (theAchievementTitle == "HardcoreProfessional")
		{
			return achievement_HardcoreProfessional;
		}
		else if (theAchievementTitle == "ICanDoThisBlindfolded")
		{
			return achievement_ICanDoThatBlindfolded;
		}
		else if (theAchievementTitle == "AttentionForRetention")
		{
			return achievement_AttentionForRetention;
		}
		else if (theAchievementTitle == "PracticalPainter")
		{
			return achievement_PracticalPainter;
		}
		else if (theAchievementTitle == "OneTrackFinger")
		{
			return achievement_OneTrackFinger;
		}
		else if (theAchievementTitle == "ContinuousMadness")
		{
			return achievement_ContinuousMadness;
		}
		else if (theAchievementTitle == "MinorMixUp")
		{
			return achievement_MinorMixUp;
		}
		else if (theAchievementTitle == "MajorMixUp")
		{
			return achievement_MajorMixUp;
		}
		else if (theAchievementTitle == "SurrealSuperhero")
		{
			return achievement_SurrealSuperhero;
		}
		else if (theAchievementTitle == "BasementDweller")
		{
			return achievement_BasementDweller;
		}
		else if (theAchievementTitle == "MasterMaster")
		{
			return achievement_MasterMaster;
		}

		return null;
	}


	/// <summary>
	/// Public click targets, one per medal. Each passes its own medal field to
	/// ZoomOutThisAchievement.
	/// </summary>
	public void ClickedOn_ToldYouImAnArtist()
	{
		ZoomOutThisAchievement(achievement_ToldYouImAnArtist);
	}

	public void ClickedOn_Exhibitionist()
	{
		ZoomOutThisAchievement(achievement_Exhibitionist);
	}

	public void ClickedOn_ExtremelyNormal()
	{
		ZoomOutThisAchievement(achievement_ExtremelyNormal);
	}

	public void ClickedOn_LogicMaster()
	{
		ZoomOutThisAchievement(achievement_LogicMaster);
	}

	public void ClickedOn_BuddingProfessional()
	{
		ZoomOutThisAchievement(achievement_BuddingProfessional);
	}

	public void ClickedOn_PickingUpSpeed()
	{
		ZoomOutThisAchievement(achievement_PickingUpSpeed);
	}

	public void ClickedOn_FastAndPretty()
	{
		ZoomOutThisAchievement(achievement_FastAndPretty);
	}

	public void ClickedOn_PaintedFromMemory()
	{
		ZoomOutThisAchievement(achievement_PaintedFromMemory);
	}

	public void ClickedOn_XMarksTheWeenies()
	{
		ZoomOutThisAchievement(achievement_XMarksTheWeenies);
	}

	public void ClickedOn_HardcoreProfessional()
	{
		ZoomOutThisAchievement(achievement_HardcoreProfessional);
	}

	public void ClickedOn_ICanDoThisBlindfolded()
	{
		ZoomOutThisAchievement(achievement_ICanDoThatBlindfolded);
	}

	public void ClickedOn_AttentionForRetention()
	{
		ZoomOutThisAchievement(achievement_AttentionForRetention);
	}

	public void ClickedOn_PracticalPainter()
	{
		ZoomOutThisAchievement(achievement_PracticalPainter);
	}

	public void ClickedOn_OneTrackFinger()
	{
		ZoomOutThisAchievement(achievement_OneTrackFinger);
	}

	public void ClickedOn_ContinuousMadness()
	{
		ZoomOutThisAchievement(achievement_ContinuousMadness);
	}

	public void ClickedOn_MinorMixUp()
	{
		ZoomOutThisAchievement(achievement_MinorMixUp);
	}

	public void ClickedOn_MajorMixUp()
	{
		ZoomOutThisAchievement(achievement_MajorMixUp);
	}

	public void ClickedOn_SurrealSuperhero()
	{
		ZoomOutThisAchievement(achievement_SurrealSuperhero);
	}

	public void ClickedOn_BasementDweller()
	{
		ZoomOutThisAchievement(achievement_BasementDweller);
	}

	public void ClickedOn_MasterMaster()
	{
		ZoomOutThisAchievement(achievement_MasterMaster);
	}


	/// <summary>
	/// Refuses while another medal is zoomed or still shrinking, during won mode, and during the
	/// intro camera animation.
	/// </summary>
	private void ZoomOutThisAchievement(GameObject theAchievement)
	{
		if (zoomedUpAchievement != null)
		{
			return;
		}

		if (wonAchievementMode)
		{
			return;
		}

		if (doingCameraZoomInAni)
		{
			return;
		}

		// Orientation stays locked while zoomed and is allowed again in
		// UnZoomTheZoomedAchievement_pt2.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		MasterAudio.PlaySound("buttonB");
		// Adds 0.036 to each scale axis over 0.2 s, shaped by zoomAniCurve. For example, a medal
		// at 0.03 reaches 0.066 where the curve reads 1. ZoomOutThisAchievement_pt2 runs on
		// completion.
		DOTween.To(() => theAchievement.transform.localScale, x => theAchievement.transform.localScale = x, new Vector3(0.036f, 0.036f, 0.036f), 0.2f).SetRelative().SetEase(zoomAniCurve).OnComplete(ZoomOutThisAchievement_pt2).Play();

		zoomedUpAchievementScaleSave = theAchievement.transform.localScale;
		// Set immediately, not on completion, so re-entry and stick movement are blocked while the
		// zoom tween runs.
		zoomedUpAchievement = theAchievement;

		HideBackToMainMenButtonAndStuff();
		FadeOnDimSprite();

		// Reads zoomedUpAchievement, so it has to come after the assignment above.
		ChangeDepthsOfChildrenOfZoomedUpAchievement(true);

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}
	}

	/// <summary>
	/// Reached from the zoom-up tween and also from the won chain. It enables unzooming, then shows
	/// one of three dialogs: the just-won one, the description for a medal already gold (question
	/// mark and meter both hidden), or the how-to-earn dialog.
	/// </summary>
	private void ZoomOutThisAchievement_pt2()
	{
		clickToUnZoomOk = true;

		GameObject questionmarkObj = zoomedUpAchievement.transform.FindChild("QuestionmarkSprite").gameObject;
		GameObject meterAndStuffObj = zoomedUpAchievement.transform.FindChild("MeterAndStuff").gameObject;

		if (showJustWonAchievementJaggy)
		{
			// if we are the first achievement to be won, and there's other ones, don't show a dialog
			bool doAchievementDialog = true;
			// The won chain calls this before it clears the list, so the list still holds every
			// win of this visit, and the just-won dialog appears only when exactly one achievement
			// was won.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count > 1)
			{
				doAchievementDialog = false;
			}

			//	unhide the special dialog
			if (doAchievementDialog)
			{
				GameObject jaggyAchievementDialogJustWon = zoomedUpAchievement.transform.FindChild("JaggyAchievementJustWon").gameObject;
				jaggyAchievementDialogJustWon.SetActive(true);

				tk2dSprite jaggyDialogSprite = jaggyAchievementDialogJustWon.GetComponent<tk2dSprite>();
				// Starts fully transparent, fades to opaque over 0.15 s, then hands off to the
				// endless pulse.
				jaggyDialogSprite.color = new Color(1f, 1f, 1f, 0f);

				DOTween.To(() => jaggyDialogSprite.color, x => jaggyDialogSprite.color = x, new Color(1f, 1f, 1f, 1f), 0.15f).SetEase(Ease.OutQuad).OnComplete(AddRepeatedScaleUpDownToJaggyDialogAchievementDialogJustWon).Play();
			}
		}
		else if (!questionmarkObj.activeSelf && !meterAndStuffObj.activeSelf)
		{
			//	unhide the achievement description, since we already have this achievement complete
			GameObject jaggyAchievementDialog = zoomedUpAchievement.transform.FindChild("JaggyAchievement").gameObject;
			jaggyAchievementDialog.SetActive(true);
		}
		else
		{
			//	unhide the "go do these actions to get it" dialog
			GameObject jaggyDialog = zoomedUpAchievement.transform.FindChild("JaggyDialog").gameObject;
			jaggyDialog.SetActive(true);
		}
	}

	/// <summary>
	/// Infinite yoyo of +0.04 on x and y every 0.5 s. The z delta is 0, so depth scale is
	/// untouched.
	/// </summary>
	private void AddRepeatedScaleUpDownToJaggyDialogAchievementDialogJustWon()
	{
		GameObject jaggyAchievementDialogJustWon = zoomedUpAchievement.transform.FindChild("JaggyAchievementJustWon").gameObject;
		DOTween.To(() => jaggyAchievementDialogJustWon.transform.localScale, x => jaggyAchievementDialogJustWon.transform.localScale = x, new Vector3(0.04f, 0.04f, 0f), 0.5f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).Play();
	}


	private void UnZoomTheZoomedAchievement()
	{
		// Tweens to the absolute saved scale, not a relative one, so the medal returns exactly to
		// its pre-zoom size.
		DOTween.To(() => zoomedUpAchievement.transform.localScale, x => zoomedUpAchievement.transform.localScale = x, zoomedUpAchievementScaleSave, 0.2f).SetEase(Ease.OutQuad).OnComplete(UnZoomTheZoomedAchievement_pt2).Play();
		// Cleared at the start of the shrink so further presses are ignored. zoomedUpAchievement
		// stays set until the shrink completes, so no new zoom can begin mid-shrink.
		clickToUnZoomOk = false;

		FadeOutDimSprite();

		GameObject jaggyDialog = zoomedUpAchievement.transform.FindChild("JaggyDialog").gameObject;
		jaggyDialog.SetActive(false);

		GameObject jaggyAchievementDialog = zoomedUpAchievement.transform.FindChild("JaggyAchievement").gameObject;
		jaggyAchievementDialog.SetActive(false);
	}

	private void UnZoomTheZoomedAchievement_pt2()
	{
		// Must run before zoomedUpAchievement is cleared, because it reads that field.
		ChangeDepthsOfChildrenOfZoomedUpAchievement(false);
		zoomedUpAchievement = null;

		UnhideBackToMainMenButtonAndStuff();

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(true);
		}

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
	}


	private void FadeOnDimSprite()
	{
		// The sprite must be active for the fade to be visible.
		dimSprite.SetActive(true);

		// get the tk2d sprite and color it to the correct alpha and etc.
		tk2dSprite aSprite = dimSprite.GetComponent<tk2dSprite>();
		// Reset to clear first, so the fade always runs from 0 to 0.8 alpha black over 0.25 s even
		// if it was mid-fade.
		aSprite.color = new Color(0f, 0f, 0f, 0f);
		DOTween.To(() => aSprite.color, x => aSprite.color = x, new Color(0f, 0f, 0f, 0.8f), 0.25f).SetEase(Ease.InOutSine).Play();
	}

	private void FadeOutDimSprite()
	{
		tk2dSprite aSprite = dimSprite.GetComponent<tk2dSprite>();
		// Fades to alpha 0 over 0.25 s, then deactivates the sprite in FadeOutDimSprite_pt2.
		DOTween.To(() => aSprite.color, x => aSprite.color = x, new Color(0f, 0f, 0f, 0f), 0.25f).SetEase(Ease.InOutSine).OnComplete(FadeOutDimSprite_pt2).Play();
	}

	private void FadeOutDimSprite_pt2()
	{
		dimSprite.SetActive(false);
	}


	/// <summary>
	/// In front, the order is dialogs 9, medal body, question mark and meter 10, gold medal 11 and
	/// title 12, so each later item draws over the earlier ones. Otherwise every item returns to 0.
	/// Every child named here must exist, except TextMesh_Title, which is checked for.
	/// </summary>
	private void ChangeDepthsOfChildrenOfZoomedUpAchievement(bool inFront)
	{
		if (inFront)
		{
			zoomedUpAchievement.GetComponent<tk2dSprite>().SortingOrder = 10;

			Transform titleTMesh = zoomedUpAchievement.transform.Find("TextMesh_Title");
			if (titleTMesh)
			{
				titleTMesh.GetComponent<tk2dTextMesh>().SortingOrder = 12;
			}

			zoomedUpAchievement.transform.Find("GoldMedal").GetComponent<tk2dSprite>().SortingOrder = 11;

			zoomedUpAchievement.transform.Find("QuestionmarkSprite").GetComponent<tk2dSprite>().SortingOrder = 10;

			zoomedUpAchievement.transform.Find("MeterAndStuff/Label").GetComponent<tk2dTextMesh>().SortingOrder = 10;
			zoomedUpAchievement.transform.Find("MeterAndStuff/CircleGold").GetComponent<tk2dRadialSprite>().SortingOrder = 10;
			zoomedUpAchievement.transform.Find("MeterAndStuff/CircleBlack").GetComponent<tk2dSprite>().SortingOrder = 10;

			zoomedUpAchievement.transform.Find("JaggyDialog").GetComponent<tk2dSprite>().SortingOrder = 9;
			zoomedUpAchievement.transform.Find("JaggyDialog/Label").GetComponent<tk2dTextMesh>().SortingOrder = 9;

			zoomedUpAchievement.transform.Find("JaggyAchievement").GetComponent<tk2dSprite>().SortingOrder = 9;
			zoomedUpAchievement.transform.Find("JaggyAchievement/Label").GetComponent<tk2dTextMesh>().SortingOrder = 9;

			zoomedUpAchievement.transform.Find("JaggyAchievementJustWon").GetComponent<tk2dSprite>().SortingOrder = 9;
			zoomedUpAchievement.transform.Find("JaggyAchievementJustWon/Label").GetComponent<tk2dTextMesh>().SortingOrder = 9;
		}
		else
		{
			zoomedUpAchievement.GetComponent<tk2dSprite>().SortingOrder = 0;

			Transform titleTMesh = zoomedUpAchievement.transform.Find("TextMesh_Title");
			if (titleTMesh)
			{
				titleTMesh.GetComponent<tk2dTextMesh>().SortingOrder = 0;
			}

			zoomedUpAchievement.transform.Find("GoldMedal").GetComponent<tk2dSprite>().SortingOrder = 0;

			zoomedUpAchievement.transform.Find("QuestionmarkSprite").GetComponent<tk2dSprite>().SortingOrder = 0;

			zoomedUpAchievement.transform.Find("MeterAndStuff/Label").GetComponent<tk2dTextMesh>().SortingOrder = 0;
			zoomedUpAchievement.transform.Find("MeterAndStuff/CircleGold").GetComponent<tk2dRadialSprite>().SortingOrder = 0;
			zoomedUpAchievement.transform.Find("MeterAndStuff/CircleBlack").GetComponent<tk2dSprite>().SortingOrder = 0;

			zoomedUpAchievement.transform.Find("JaggyDialog").GetComponent<tk2dSprite>().SortingOrder = 0;
			zoomedUpAchievement.transform.Find("JaggyDialog/Label").GetComponent<tk2dTextMesh>().SortingOrder = 0;

			zoomedUpAchievement.transform.Find("JaggyAchievement").GetComponent<tk2dSprite>().SortingOrder = 0;
			zoomedUpAchievement.transform.Find("JaggyAchievement/Label").GetComponent<tk2dTextMesh>().SortingOrder = 0;

			zoomedUpAchievement.transform.Find("JaggyAchievementJustWon").GetComponent<tk2dSprite>().SortingOrder = 0;
			zoomedUpAchievement.transform.Find("JaggyAchievementJustWon/Label").GetComponent<tk2dTextMesh>().SortingOrder = 0;
		}
	}


	/// <summary>
	/// Resets each just-won medal to a full meter reading "100%", with radial value 0, and its
	/// title visible. The gold medal is hidden so that ExplodeToGoldAchievement can reveal it.
	/// </summary>
	public void SetupWonAchievementStuff()
	{
		// loop the won achievements, hide their gold medal and show the meter at 100% with the CircleGold fill set
		for (int i = 0; i < ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count; i++)
		{
			GameObject achievementJustWonGameObj = GetAchievementForThisTitle(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList[i]);

			tk2dSprite goldMedalSprite = achievementJustWonGameObj.transform.FindChild("GoldMedal").gameObject.GetComponent<tk2dSprite>();
			goldMedalSprite.gameObject.SetActive(false);

			GameObject questionmarkObj = achievementJustWonGameObj.transform.FindChild("QuestionmarkSprite").gameObject;
			questionmarkObj.SetActive(false);

			GameObject meterAndStuffObj = achievementJustWonGameObj.transform.FindChild("MeterAndStuff").gameObject;
			meterAndStuffObj.SetActive(true);

			GameObject radialGoldObj = meterAndStuffObj.transform.FindChild("CircleGold").gameObject;
			tk2dRadialSprite radialGold = radialGoldObj.GetComponent<tk2dRadialSprite>();
			radialGold.SetValue(0f, tk2dRadialSprite.ROTATIONWAY.clockwise_counter);

			GameObject labelObj = meterAndStuffObj.transform.FindChild("Label").gameObject;
			tk2dTextMesh labelText = labelObj.GetComponent<tk2dTextMesh>();
			labelText.text = "100%";

			Transform titleTMesh = achievementJustWonGameObj.transform.Find("TextMesh_Title");
			if (titleTMesh)
			{
				titleTMesh.gameObject.SetActive(true);
			}
		}


		MasterAudio.PlaySound("crowd");

		// Raises the crowd group to full volume over 0.2 s. FadeOutCrowdSound later takes it back
		// to 0.
		MasterAudio.FadeSoundGroupToVolume("crowd", 1f, 0.2f);
	}

	/// <summary>
	/// Works on the medal at indexOfCurrentJustWonAchievement. The list must hold an entry at that
	/// index.
	/// </summary>
	public void StartShakingWonAchievement()
	{
		sequenceWonAchievement.gameObject.SetActive(false);

		GameObject achievementJustWonGameObj = GetAchievementForThisTitle(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList[indexOfCurrentJustWonAchievement]);

		float sizePerc = 0.4f;
		float speed = 0.04f;

		// wonky
		var wonky_1 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(sizePerc, sizePerc * 0.5f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_2 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(sizePerc, sizePerc * 0.5f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_3 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(sizePerc, sizePerc * 0.5f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_4 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(-sizePerc, 0f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_5 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(-sizePerc, 0f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_6 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(-sizePerc, 0f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_7 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(sizePerc * 0.5f, -sizePerc, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_8 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(0f, -sizePerc, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_9 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(sizePerc * 0.5f, -sizePerc, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_10 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(0f, sizePerc, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_11 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(0f, sizePerc, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();
		var wonky_12 = DOTween.To(() => achievementJustWonGameObj.transform.localPosition, x => achievementJustWonGameObj.transform.localPosition = x, new Vector3(-sizePerc * 0.25f, -sizePerc * 0.25f, achievementJustWonGameObj.transform.localPosition.z), speed).SetRelative();

		// Appending in the mixed order 1, 4, 7, 10, 5, 2, 8, 11, 6, 3, 9, 12 alternates the
		// directions so the medal jitters. Twelve steps take about 0.48 s before
		// ExplodeToGoldAchievement.
		Sequence s = DOTween.Sequence();
		s.Append(wonky_1);
		s.Append(wonky_4);
		s.Append(wonky_7);
		s.Append(wonky_10);
		s.Append(wonky_5);
		s.Append(wonky_2);
		s.Append(wonky_8);
		s.Append(wonky_11);
		s.Append(wonky_6);
		s.Append(wonky_3);
		s.Append(wonky_9);
		s.Append(wonky_12);
		s.OnComplete(ExplodeToGoldAchievement);
		s.Play();
	}

	public void ExplodeToGoldAchievement()
	{
		MasterAudio.PlaySound("get_achievement");

		// sparkles
		GameObject justWonAchievement = GetAchievementForThisTitle(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList[indexOfCurrentJustWonAchievement]);
		tk2dSprite goldMedalSprite = justWonAchievement.transform.FindChild("GoldMedal").gameObject.GetComponent<tk2dSprite>();
		goldMedalSprite.gameObject.SetActive(true);

		Transform titleTMesh = justWonAchievement.transform.Find("TextMesh_Title");
		if (titleTMesh)
		{
			titleTMesh.gameObject.SetActive(false);
		}

		// The medal's own position is the fallback. An optional ParticlesLocation child overrides
		// it.
		xffectStarCircle.transform.position = justWonAchievement.transform.position;
		if (justWonAchievement.transform.FindChild("ParticlesLocation"))
		{
			xffectStarCircle.transform.position = justWonAchievement.transform.FindChild("ParticlesLocation").transform.position;
		}
		xffectStarCircle.Active();

		// ChangeDepthsOfChildrenOfZoomedUpAchievement and the later ZoomOutThisAchievement_pt2
		// both read this field, so it must be set first.
		zoomedUpAchievement = justWonAchievement;
		showJustWonAchievementJaggy = true;
		// The same +0.036 relative zoom as a click, but over 0.32 s. Its completion continues the
		// chain.
		DOTween.To(() => justWonAchievement.transform.localScale, x => justWonAchievement.transform.localScale = x, new Vector3(0.036f, 0.036f, 0.036f), 0.32f).SetRelative().SetEase(zoomAniCurve).OnComplete(ExplodeToGoldAchievement_scaleUpTwiceToEmphasize);

		ChangeDepthsOfChildrenOfZoomedUpAchievement(true);

		GameObject questionmarkObj = justWonAchievement.transform.FindChild("QuestionmarkSprite").gameObject;
		questionmarkObj.SetActive(false);

		GameObject meterAndStuffObj = justWonAchievement.transform.FindChild("MeterAndStuff").gameObject;
		meterAndStuffObj.SetActive(false);

		MeshRenderer cloneMeshRend = justWonAchievement.GetComponent<MeshRenderer>();
		// Hides the medal body's mesh so that only the revealed gold medal shows.
		cloneMeshRend.enabled = false;
	}

	public void ExplodeToGoldAchievement_scaleUpTwiceToEmphasize()
	{
		GameObject justWonAchievement = GetAchievementForThisTitle(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList[indexOfCurrentJustWonAchievement]);
		tk2dSprite goldMedalSprite = justWonAchievement.transform.FindChild("GoldMedal").gameObject.GetComponent<tk2dSprite>();

		// Adds 0.1 to scale over 0.22 s after a 0.5 s delay. Four yoyo loops go up, down, up,
		// down, so the gold medal pulses twice and ends at its start scale.
		DOTween.To(() => goldMedalSprite.transform.localScale, x => goldMedalSprite.transform.localScale = x, new Vector3(0.1f, 0.1f, 0.1f), 0.22f).SetRelative().SetEase(Ease.InOutSine).SetDelay(0.5f).SetLoops(4, LoopType.Yoyo).OnComplete(ExplodeToGoldAchievement_scaleUpTwiceToEmphasize_pt2);

		justWonAchievement.GetComponent<tk2dSprite>().enabled = false;
	}

	/// <summary>
	/// Shows the dialog, starts a permanent wiggle on the gold medal, then advances to the next
	/// just-won medal or finishes the celebration.
	/// </summary>
	public void ExplodeToGoldAchievement_scaleUpTwiceToEmphasize_pt2()
	{
        GameObject justWonAchievement = GetAchievementForThisTitle(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList[indexOfCurrentJustWonAchievement]);
        tk2dSprite goldMedalSprite = justWonAchievement.transform.FindChild("GoldMedal").gameObject.GetComponent<tk2dSprite>();

        ZoomOutThisAchievement_pt2();

        // The four deltas (3.7,-3.7), (-3.7,-3.7), (-3.7,3.7) and (3.7,3.7) sum to zero, so every
        // 0.88 s loop restarts from the same spot.
        var wiggleThing_1 = DOTween.To(() => goldMedalSprite.transform.localPosition, x => goldMedalSprite.transform.localPosition = x, new Vector3(3.7f, -3.7f, 0f), 0.22f).SetRelative();
        var wiggleThing_2 = DOTween.To(() => goldMedalSprite.transform.localPosition, x => goldMedalSprite.transform.localPosition = x, new Vector3(-3.7f, -3.7f, 0f), 0.22f).SetRelative();
        var wiggleThing_3 = DOTween.To(() => goldMedalSprite.transform.localPosition, x => goldMedalSprite.transform.localPosition = x, new Vector3(-3.7f, 3.7f, 0f), 0.22f).SetRelative();
        var wiggleThing_4 = DOTween.To(() => goldMedalSprite.transform.localPosition, x => goldMedalSprite.transform.localPosition = x, new Vector3(3.7f, 3.7f, 0f), 0.22f).SetRelative();

        Sequence s = DOTween.Sequence();
        s.Append(wiggleThing_1);
        s.Append(wiggleThing_2);
        s.Append(wiggleThing_3);
        s.Append(wiggleThing_4);
        s.SetLoops(-1, LoopType.Restart);
        s.Play();

		// Example with two wins: the first pass moves the index from 0 to 1 and, since 1 < 2,
		// shakes the second medal; the second pass moves it to 2 and ends the chain.
		indexOfCurrentJustWonAchievement++;
		if (indexOfCurrentJustWonAchievement >= ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count)
		{
			// Clearing the persistent list stops these wins from being celebrated again on a later
			// visit.
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Clear();


			if (showCrown)
			{
				DoCrownAni();
			}
			else
			{
				// With no crown, the forward button appears after 1 s over a dimmed screen. In won
				// mode it is the only way out.
				Invoke("UnhideButtonForward", 1f);
				FadeOnDimSprite();
			}
		}
		else
		{
			StartShakingWonAchievement();
		}
	}


	public void DoCameraFlashStuff_A()
	{
		DoCameraFlashAniStuff(cameraFlashA);
	}

	public void DoCameraFlashStuff_B()
	{
		DoCameraFlashAniStuff(cameraFlashB);
	}

	/// <summary>
	/// Plays both sounds at 0.7 volume, fades the given flash from opaque to clear over 0.33 s, and
	/// fades the room overlay from 0.6 alpha over 0.38 s. Any object other than cameraFlashA gets
	/// HideCameraFlashB as its completion callback.
	/// </summary>
	public void DoCameraFlashAniStuff(GameObject cameraFlashObj)
	{
		MasterAudio.PlaySound("camera_flash", 0.7f);
		MasterAudio.PlaySound("camera_shutter", 0.7f);

		cameraFlashObj.SetActive(true);
		// get the tk2d sprite and color it to the correct alpha and etc.
		tk2dSprite cameraFlashSprite = cameraFlashObj.GetComponent<tk2dSprite>();
		cameraFlashSprite.color = new Color(1f, 1f, 1f, 1f);
		Tweener flashTween = DOTween.To(() => cameraFlashSprite.color, x => cameraFlashSprite.color = x, new Color(1f, 1f, 1f, 0f), 0.33f).SetEase(Ease.OutQuad);
		if (cameraFlashObj == cameraFlashA)
		{
			flashTween.OnComplete(HideCameraFlashA);
		}
		else
		{
			flashTween.OnComplete(HideCameraFlashB);
		}
		flashTween.Play();

		// the camera flash also lightens the whole room
		cameraFlashLightenRoom.SetActive(true);
		tk2dSprite cameraFlashLightenRoomSprite = cameraFlashLightenRoom.GetComponent<tk2dSprite>();
		cameraFlashLightenRoomSprite.color = new Color(1f, 1f, 1f, 0.6f);
		DOTween.To(() => cameraFlashLightenRoomSprite.color, x => cameraFlashLightenRoomSprite.color = x, new Color(1f, 1f, 1f, 0f), 0.38f).SetEase(Ease.OutQuad).OnComplete(HideCameraFlashLightenRoom).Play();
	}
	public void HideCameraFlashA()
	{
		cameraFlashA.SetActive(false);
	}

	public void HideCameraFlashB()
	{
		cameraFlashB.SetActive(false);
	}

	public void HideCameraFlashLightenRoom()
	{
		cameraFlashLightenRoom.SetActive(false);
	}

	public void FadeOutCrowdSound()
	{
		// Fades the crowd group to silence over 1 s.
		MasterAudio.FadeSoundGroupToVolume("crowd", 0f, 1f);
	}

	public void StartMusicForWonAchievement()
	{
		// Unlike the normal path in Start, this does not set loop or shuffle, so the controller
		// keeps its current settings.
		PlaylistController thePlaylist = PlaylistController.Instances[0];
		thePlaylist.StartPlaylist("Achievements");
		thePlaylist.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();
	}


	// ------ crown stuff -------

	private bool showCrown = false;

	/// <summary>
	/// The crown cutscene. It runs after the last won medal when showCrown was set in Start.
	/// </summary>
	public void DoCrownAni()
	{
		sequenceCrown.gameObject.SetActive(true);
		sequenceCrown.Play();
	}

	public void PlaySoundNowIAmTheMasterpiece()
	{
		MasterAudio.PlaySound("now_i_am_the_masterpiece");
	}

	public void GoToCreditsAfterCrownAni()
	{
		// Fades the music over 1 s. KillAll(false) stops every tween without completing it, so no
		// pending OnComplete callbacks run after this.
		MasterAudio.FadePlaylistToVolume(0f, 1f);
		MasterAudio.Instance.crossFadeTime = 0f;
		DOTween.KillAll(false);

		// Persistent flag read after the next scene loads.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doCreditsAniAfterCrownAni = true;

		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("ChangePlayer_tk2d", 1.15f, 1.15f, new Color(1, 1, 1, 1));
	}


	/// <summary>
	/// Ends the intro. Medals become zoomable, and the finished normal sequencer is deactivated.
	/// </summary>
	public void Set_doingCameraZoomInAni_ToFalse()
	{
		doingCameraZoomInAni = false;

		sequenceNormal.gameObject.SetActive(false);
	}


	public void GoToMainMenu()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		MasterAudio.Instance.crossFadeTime = 0f;
		DOTween.KillAll(false);
		// Loads the main menu directly with no fade transition.
		Application.LoadLevel("MainMenu_tk2d");
	}


	public void GoToHalls()
	{
		MasterAudio.Instance.crossFadeTime = 0.1f;
		DOTween.KillAll(false);
		// Clears the transition flags so Halls loads with a plain fade to dark blue (5, 24, 115
		// out of 255) over 0.15 s out and in.
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.comingFromScene = ZalvozoSceneTransition.COMINGFROMSCENE.NONE; 
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.doingMaskAniTransition = false;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.startMaskAniAfterSceneLoads = false;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("Halls_tk2d", 0.15f, 0.15f, new Color(5/255f, 24/255f, 115/255f, 1f));
	}


	public void GoToLevelSelect()
	{
		// Stops music outright rather than fading it, then fades to white into level select.
		MasterAudio.StopAllPlaylists();
		DOTween.KillAll(false);
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.comingFromScene = ZalvozoSceneTransition.COMINGFROMSCENE.NONE;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.doingMaskAniTransition = false;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.startMaskAniAfterSceneLoads = false;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("LevelSelect_tk2d", 0.15f, 0.15f, new Color(1f, 1f, 1f, 1f));
	}




	
	/// <summary>
	/// Pops the prompt in: the scale shrinks to 20% and tweens to an absolute 0.075 over 0.31 s,
	/// for example 0.075 to 0.015 and back to 0.075, and then the pulse starts.
	/// </summary>
	public void Start_VariousStuff()
	{
		// make everything look all shiny and fun
		selectAnAchievementSprite.transform.localScale = new Vector3(selectAnAchievementSprite.transform.localScale.x * 0.2f, selectAnAchievementSprite.transform.localScale.y * 0.2f, selectAnAchievementSprite.transform.localScale.z * 0.2f);
		DOTween.To(() => selectAnAchievementSprite.transform.localScale, x => selectAnAchievementSprite.transform.localScale = x, new Vector3(0.075f, 0.075f, 0.075f), 0.31f).SetEase(Ease.OutQuad).OnComplete(Start_SelectAnAchievementRepeatedScaleAni).Play();

		UnhideBackToMainMenButtonAndStuff();

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
	}

	public void Start_SelectAnAchievementRepeatedScaleAni()
	{
		// A relative yoyo of +0.0025 every 0.65 s, forever, gives a gentle breathing effect.
		DOTween.To(() => selectAnAchievementSprite.transform.localScale, x => selectAnAchievementSprite.transform.localScale = x, new Vector3(0.0025f, 0.0025f, 0.0025f), 0.65f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).Play();
	}


	public void HideBackToMainMenButtonAndStuff()
	{
		// The arrow is not hidden here. ZoomOutThisAchievement hides it separately when a
		// controller is in use.
		buttonBackToMainMenu.SetActive(false);
		selectAnAchievementSprite.SetActive(false);
	}

	public void UnhideBackToMainMenButtonAndStuff()
	{
		buttonBackToMainMenu.SetActive(true);
		selectAnAchievementSprite.SetActive(true);

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			// The arrow is shown again only for controller users.
			gameControllerArrow.SetActive(true);
		}
	}

	public void PlayBellForAchievementWonTextAni()
	{
		MasterAudio.PlaySound("alarm_bell");
	}

	public void UnhideButtonForward()
	{
		buttonForward.SetActive(true);
	}




	public void ButtonBackToMainMenuClicked()
	{
		// The latch makes repeated presses during the scene change do nothing.
		if (nextSceneLoading)
		{
			return;
		}
		nextSceneLoading = true;

		GoToMainMenu();
	}

	public void ButtonForwardClicked()
	{
		if (nextSceneLoading)
		{
			return;
		}
		nextSceneLoading = true;

		// The return scene is cleared on every branch. Anything other than Halls, including an
		// empty value, goes to level select.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene == "Halls_tk2d")
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = String.Empty;
			GoToHalls();
		}
		else if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene == "LevelSelect_tk2d")
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = String.Empty;
			GoToLevelSelect();
		}
		else
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = String.Empty;
			GoToLevelSelect();
		}
	}


	// - game controller stuff - 
	private void PrepareGamecontrollerStuff()
	{
		// Rows from the top hold 5, 5, 4, 4 and 2 medals, then the back button. Every name must
		// exist under medalsContainer, or .gameObject on a null result throws.
		arrowOverMedalsGameObjects[0, 0] = medalsContainer.transform.FindChild("Medal_ToldYouImAnArtist").gameObject;
		arrowOverMedalsGameObjects[1, 0] = medalsContainer.transform.FindChild("Medal_Exhibitionist").gameObject;
		arrowOverMedalsGameObjects[2, 0] = medalsContainer.transform.FindChild("Medal_ExtremelyNormal").gameObject;
		arrowOverMedalsGameObjects[3, 0] = medalsContainer.transform.FindChild("Medal_LogicMaster").gameObject;
		arrowOverMedalsGameObjects[4, 0] = medalsContainer.transform.FindChild("Medal_BuddingProfessional").gameObject;

		arrowOverMedalsGameObjects[0, 1] = medalsContainer.transform.FindChild("Medal_PickingUpSpeed").gameObject;
		arrowOverMedalsGameObjects[1, 1] = medalsContainer.transform.FindChild("Medal_FastAndPretty").gameObject;
		arrowOverMedalsGameObjects[2, 1] = medalsContainer.transform.FindChild("Medal_PaintedFromMemory").gameObject;
		arrowOverMedalsGameObjects[3, 1] = medalsContainer.transform.FindChild("Medal_XMarksTheWeenies").gameObject;
		arrowOverMedalsGameObjects[4, 1] = medalsContainer.transform.FindChild("Medal_HardcoreProfessional").gameObject;

		arrowOverMedalsGameObjects[0, 2] = medalsContainer.transform.FindChild("Medal_ICanDoThisBlindfolded").gameObject;
		arrowOverMedalsGameObjects[1, 2] = medalsContainer.transform.FindChild("Medal_AttentionForRetention").gameObject;
		arrowOverMedalsGameObjects[2, 2] = medalsContainer.transform.FindChild("Medal_PracticalPainter").gameObject;
		arrowOverMedalsGameObjects[3, 2] = medalsContainer.transform.FindChild("Medal_OneTrackFinger").gameObject;

		arrowOverMedalsGameObjects[0, 3] = medalsContainer.transform.FindChild("Medal_ContinuousMadness").gameObject;
		arrowOverMedalsGameObjects[1, 3] = medalsContainer.transform.FindChild("Medal_MinorMixUp").gameObject;
		arrowOverMedalsGameObjects[2, 3] = medalsContainer.transform.FindChild("Medal_MajorMixUp").gameObject;
		arrowOverMedalsGameObjects[3, 3] = medalsContainer.transform.FindChild("Medal_SurrealSuperhero").gameObject;

		arrowOverMedalsGameObjects[0, 4] = medalsContainer.transform.FindChild("Medal_BasementDweller").gameObject;
		arrowOverMedalsGameObjects[1, 4] = medalsContainer.transform.FindChild("Medal_MasterMaster").gameObject;

		// The back button has no QuestionmarkSprite child, so the arrow uses the fallback offset
		// when it is over this cell.
		arrowOverMedalsGameObjects[0, 5] = buttonBackToMainMenu;
	}

	/// <summary>
	/// Controller moves are ignored while a medal is zoomed or shrinking, during won mode, and
	/// while global input is disabled.
	/// </summary>
	private void MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		if (zoomedUpAchievement != null)
		{
			return;
		}

		if (wonAchievementMode)
		{
			return;
		}

		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}

		MoveGameControllerArrow_OverMedals(moveType, xAxisVal, yAxisVal);
	}

	private void MoveGameControllerArrow_OverMedals(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		// Kept so that landing on a hole can restore the previous cell.
		Vector2 saveIndex = new Vector2(arrowOverMedalsIndex.x, arrowOverMedalsIndex.y);

		// The current cell's ZalvozoButtonExtraStuff holds relative offsets to its neighbours. Each
		// offset is added to the index rather than assigned, so from (2,1) a right link of (1,0)
		// gives (3,1).
		ZalvozoButtonExtraStuff objFound = arrowOverMedalsGameObjects[(int)arrowOverMedalsIndex.x, (int)arrowOverMedalsIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

		// With NONE, the index is left unchanged and the arrow is only placed over the current
		// cell. Start relies on this.
		if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
		{
			if (xAxisVal > 0f)
			{
				arrowOverMedalsIndex = arrowOverMedalsIndex + objFound.linkToButton_right;
			}
			else if (xAxisVal < 0f)
			{
				arrowOverMedalsIndex = arrowOverMedalsIndex + objFound.linkToButton_left;
			}
		}
		else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
		{
			if (yAxisVal > 0f)
			{
				arrowOverMedalsIndex = arrowOverMedalsIndex + objFound.linkToButton_up;
			}
			else if (yAxisVal < 0f)
			{
				arrowOverMedalsIndex = arrowOverMedalsIndex + objFound.linkToButton_down;
			}
		}

		// Example: at (4,0), a right link of (1,0) gives (5,0), which is clamped back to (4,0).
		arrowOverMedalsIndex.x = Mathf.Clamp(arrowOverMedalsIndex.x, 0, numButtonsInXMax - 1);
		arrowOverMedalsIndex.y = Mathf.Clamp(arrowOverMedalsIndex.y, 0, numButtonsInYMax - 1);

		// Example: moving right from (3,2) reaches the empty cell (4,2), so the index reverts to
		// (3,2).
		if (arrowOverMedalsGameObjects[(int)arrowOverMedalsIndex.x, (int)arrowOverMedalsIndex.y] != null)
		{
			GameObject overThisGameObj = arrowOverMedalsGameObjects[(int)arrowOverMedalsIndex.x, (int)arrowOverMedalsIndex.y];
			if (overThisGameObj != null)
			{
				// try to move to around the questionmark sprite
				Transform qmarkT = overThisGameObj.transform.FindChild("QuestionmarkSprite");

				Vector3 newGCArrowPos = Vector3.zero;
				if (qmarkT != null)
				{
					GameObject qmarkObj = qmarkT.gameObject;
					// Medals place the arrow 1.82 above the question mark at z -20. The back
					// button places it 2.2 above itself at z -98.
					newGCArrowPos = new Vector3(qmarkObj.transform.position.x, qmarkObj.transform.position.y, -20f);
					newGCArrowPos.y += 1.82f;
				}
				else
				{
					newGCArrowPos = new Vector3(overThisGameObj.transform.position.x, overThisGameObj.transform.position.y, -98f);
					newGCArrowPos.y += 2.2f;
				}

				gameControllerArrow.transform.position = newGCArrowPos;
			}
		}
		else
		{
			arrowOverMedalsIndex = saveIndex;
		}
	}

	/// <summary>
	/// Maps controller A and Space, and controller B, onto on-screen buttons through simulated
	/// clicks. It stops once a scene change has started or global input is disabled.
	/// </summary>
	public void Update_AlternateButtonInput()
	{
		if (nextSceneLoading)
		{
			return;
		}

		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}

		// xbox A
		if ((playerActionsZalvozo.SelectOrPaint.WasPressed) || (Input.GetKeyDown(KeyCode.Space)))
		{
			if (wonAchievementMode)
			{
				// In won mode, A does nothing until the forward button has appeared, then presses
				// it.
				if (!buttonForward.activeSelf)
				{
					return;
				}

				tk2dUIItem butScript = buttonForward.GetComponent<tk2dUIItem>();
				butScript.SimulateClick();
				return;
			}


			if (!clickToUnZoomOk)
			{
				// A presses the cell under the arrow only when the menu button and the arrow are
				// both visible, which excludes the intro and any zoom in progress.
				if (!buttonBackToMainMenu.activeSelf)
				{
					return;
				}

				if (!gameControllerArrow.activeSelf)
				{
					return;
				}

				GameObject butObj = arrowOverMedalsGameObjects[(int)arrowOverMedalsIndex.x, (int)arrowOverMedalsIndex.y];
				// Every grid cell must carry a tk2dUIItem for the simulated click.
				tk2dUIItem butScript = butObj.GetComponent<tk2dUIItem>();
				butScript.SimulateClick();
			}
			else
			{
				// While zoomed, A unzooms only if the arrow is hidden.
				if (gameControllerArrow.activeSelf)
				{
					return;
				}

				UnZoomTheZoomedAchievement();
			}
		}
		// xbox B
		else if (playerActionsZalvozo.Back.WasReleased)
		{
			// The flag is set outside this class. One B release is swallowed and the flag is
			// cleared.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown)
			{
				ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
				return;
			}

			if (wonAchievementMode)
			{
				return;
			}

			// B unzooms a fully zoomed medal, otherwise it presses the back button if visible.
			if (clickToUnZoomOk)
			{
				if (gameControllerArrow.activeSelf)
				{
					return;
				}
				UnZoomTheZoomedAchievement();
			}
			else
			{
				if (!buttonBackToMainMenu.activeSelf)
				{
					return;
				}

				tk2dUIItem butScript = buttonBackToMainMenu.GetComponent<tk2dUIItem>();
				butScript.SimulateClick();
			}
		}
	}

	private void DeviceInputChanged(bool showGameControllerStuff)
	{
		if (wonAchievementMode)
		{
			// The arrow is never shown during won mode, whatever the device.
			showGameControllerStuff = false;
		}

		if (gameControllerArrow != null)
		{
			gameControllerArrow.SetActive(showGameControllerStuff);
		}
	}
	// - / game controller stuff - 
}
