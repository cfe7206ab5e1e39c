/*
 * Runs the end-of-level show for a finished painting: StartEndOfLevelAni, run as a coroutine,
 * locks input, fades out the music and the play UI, and clears the grid cells with a flail (normal
 * paintings) or a shake-and-explode (mystery masterpieces). It then flies the finished painting up
 * into a framed, spotlit gallery view. Timed Invoke calls bring in the spotlight, the canvas fade
 * and a mini or big plaque; each plaque's ribbon animations end in ShowContinueButton, which turns
 * input back on and shows a tip or a no-X label. Update maps the select/paint action or Space onto
 * whichever continue button is showing. ContinueButtonPressed then steps through an unlocked-room
 * plaque, a photographers animation, or leaving the scene, sometimes through an interstitial ad.
 * The plaque and its ribbon children are chosen at the start and shared by every later step, so
 * all of them assume StartEndOfLevelAni has already run.
 */
using System.Collections;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Heyzap;
using UnityEngine;

/// <summary>
/// Most public fields are scene references set in the inspector. The private fields carry state
/// from one step of the sequence to the next: the ribbon flags are written by
/// PositionAndSetActiveRibbons and read by DoAwardRibbonsAni, and the plaque children are cached by
/// StartEndOfLevelAni.
/// </summary>
public class EndOfLevelStuff : MonoBehaviour
{
	/// <summary>
	/// Replaced in Awake by a fixed 15-entry array, so inspector values never reach the screen.
	/// ShowContinueButton indexes it with playerStatsData.tipsIndex, so that index must stay within
	/// 0..14.
	/// </summary>
	public string[] tipsStringsArray;
	public tk2dTextMesh dimensionsLabel;
	public tk2dTextMesh paintingTitleLabel;
	public tk2dTextMesh niceWorkLabel;
	public GameObject paintbrushButton;
	public GameObject xButton;
	public GameObject pauseMenuButton;
	/// <summary>
	/// Evaluated with each cell's fraction of the flail time (0..1). The result scales the cell's
	/// push vector, so a value of 1 means the full push offset and 0 means back at the original
	/// position.
	/// </summary>
	public AnimationCurve flailCurve;
	/// <summary>
	/// Its value scales the shake's maximum rotation of ±21 degrees, so the curve shapes how hard
	/// the cells shake over the 1.06 s shake phase.
	/// </summary>
	public AnimationCurve shakeCurve;
	public Camera mainCamera;
	public GameObject paintingOnEasel;
	public GameObject backWall;
	public GameObject backWallDarkener;
	public GameObject easel;
	public GameObject floorAndSpotlightContainer;
	public tk2dTiledSprite repeatedFloorSprite;
	public GameObject bigSpotlight;
	/// <summary>
	/// Eases the drop of the nice-work label from two label-heights above its target down to the
	/// target, over 0.35 s.
	/// </summary>
	public AnimationCurve niceWorkMoveCurve;
	public GameObject pictureFrameHolder;
	public Camera camera_unscaledGUI;
	public GameObject plaqueMini;
	public GameObject plaqueBig;
	public GameObject plaqueUnlockedNewRoom;
	public GameObject plaqueUnlockedNewRoomContinueButton;
	/// <summary>
	/// Eases the settle-back step of ribbon animations: the scale-down to resting size and the
	/// slide back to the starting x, in both DoAwardRibbonsAni and DoGloryAnis.
	/// </summary>
	public AnimationCurve plaqueRibbonAniCurve;
	public tk2dSprite blackSidePanelLeft;
	public tk2dSprite blackSidePanelRight;
	public float bigSpotlightAlphaVal;
	/// <summary>
	/// This flag and the next two are not assigned in this class. DoGloryAnis reads them to pick
	/// the won or not-won display for the timer, wasted-paint and X award groups.
	/// </summary>
	public bool wonBeatTheTimer;
	public bool wonPrecisionPainting;
	public bool wonXtraAwesome;
	/// <summary>
	/// Checked first by ContinueButtonPressed. It is cleared there, so the unlocked-room plaque
	/// appears only once and the next press moves on.
	/// </summary>
	public bool doUnlockedNewRoomAni;
	public string unlockedRoomName;
	/// <summary>
	/// Checked only when the unlocked-room flag is false. It is not cleared in this class.
	/// </summary>
	public bool doRoomCompletedPhotographersAni;
	public PhotographersManager photographersManager;
	public GameObject noXsLabel;
	public GameObject continuousLabel;
	public GameObject tipsLabel;
	/// <summary>
	/// Holds either plaqueBig or plaqueMini once StartEndOfLevelAni has run. Until then it is null,
	/// which is why Update tests it before using any plaque child.
	/// </summary>
	public GameObject plaque;
	/// <summary>
	/// Written by DoPlaqueMiniAni with the resting position below the picture frame where the mini
	/// plaque stops.
	/// </summary>
	public Vector3 plaquePosSave;
	private GameplayManager gameplayManager;
	private PaintingManager paintingManager;
	private GridcelsManager gridcelsManager;
	private NumbercluesManager numbercluesManager;
	private PlayerActionsZalvozo playerActionsZalvozo;
	/// <summary>
	/// These five references are found by child name on the chosen plaque in StartEndOfLevelAni, so
	/// they point into whichever plaque was picked.
	/// </summary>
	private GameObject plaquePaintingTitleLabel;
	private GameObject plaqueRibbon1;
	private GameObject plaqueRibbon2;
	private GameObject plaqueRibbon3;
	private GameObject plaqueContinueButton;
	private float scaleToUseForScalingUpPainting;
	/// <summary>
	/// Height of the painting once it is fully scaled up. It is computed before the scale tween
	/// starts, and it is used to place the painting so its top edge sits a fixed gap below the top
	/// of the screen.
	/// </summary>
	private float scaledPaintingOnEaselHeight;
	/// <summary>
	/// The doAniForRibbon flags mark ribbons that animate in as newly won. A ribbon left false is
	/// either shown static or hidden, depending on its ShouldStayHidden flag.
	/// </summary>
	private bool doAniForRibbon1;
	private bool doAniForRibbon2;
	private bool doAniForRibbon3;
	/// <summary>
	/// Set true by PositionAndSetActiveRibbons for ribbon slots the painting's difficulty does not
	/// have: slots 2 and 3 for a Normal painting, slot 3 for a Pro painting.
	/// </summary>
	private bool ribbon1ShouldStayHidden;
	private bool ribbon2ShouldStayHidden;
	private bool ribbon3ShouldStayHidden;
	/// <summary>
	/// Horizontal nudge, in plaque-local units, applied while a ribbon is scaled up so the enlarged
	/// ribbons spread apart. For example, Pro uses -21 and +21, and Master uses -39, 0 and +39.
	/// </summary>
	private float ribbon1XOffsetOnScaleUp;
	private float ribbon2XOffsetOnScaleUp;
	private float ribbon3XOffsetOnScaleUp;
	/// <summary>
	/// Set only on the final leave-the-scene path of ContinueButtonPressed, so repeated presses
	/// cannot start a second scene load or ad.
	/// </summary>
	private bool continueButtonWasPressed;
	public float tempFloat;
	public float tempFloat2;
	public float tempFloat3;
	public float tempFloat4;
	public float tempFloat5;

	private void Awake()
	{
		// Each manager is found by exact GameObject name. If one of these objects is missing, Find
		// returns null and the GetComponent call throws.
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
		// The action set from the global manager, read each frame by Update to spot the
		// select/paint action.
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		// Tip strings use real newlines here. ShowContinueButton also turns the two characters
		// "/n" into a newline, for strings written that way.
		tipsStringsArray = new string[15]
		{
			"Check out How to Play for painting strategies.", "Do yourself a favor! Cross out the squares\nyou know are blank.", "The numbers of a row always read\nleft to right.", "The numbers of a column always read\ntop to bottom.", "If you guess, even only once, then you can't trust the gray numbers.", "Multiple numbers MUST have at least one blank square separating them.", "Trouble with a painting? Try it again with the Helping Hand on.", "Don't guess! It'll lead to painting chaos!", "It can be easier to start a painting over rather than try to locate a mistake.", "You get 2 ribbons for completing\na Pro painting.",
			"You get 3 ribbons for completing\na Master painting.", "On large paintings, select the easel to change sections.", "Mystery Masterpiece paintings reward particularly talented artists.", "When painting a Mystery Masterpiece, check on your award progress by pausing.", "There are 6 player profile slots, so each family member can play their own game."
		};
	}

	private void OnDestroy()
	{
		// Drops the cached manager references when this component is destroyed.
		gameplayManager = null;
		paintingManager = null;
		numbercluesManager = null;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Runs only while the global inputsEnabled is true. StartEndOfLevelAni clears that flag and
	/// ShowContinueButton sets it again, so presses during the animations are ignored.
	/// </summary>
	private void Update()
	{
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}
		// Unity's bool conversion is false for null or destroyed objects, so nothing happens
		// before StartEndOfLevelAni has picked a plaque.
		if ((bool)plaque)
		{
			// The unlocked-room plaque is tested first: while it and its button are active it
			// takes the press, even if the main plaque's button is still active.
			if (plaqueUnlockedNewRoom.activeSelf && plaqueUnlockedNewRoomContinueButton.activeSelf && (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space)))
			{
				// ContinueButtonPressed_FromNewHallPlaque disables this item when clicked, so a
				// held or repeated press cannot simulate a second click.
				if (plaqueUnlockedNewRoomContinueButton.GetComponent<tk2dUIItem>().enabled)
				{
					plaqueUnlockedNewRoomContinueButton.GetComponent<tk2dUIItem>().SimulateClick();
				}
			}
			else if (plaque.activeSelf && plaqueContinueButton.activeSelf && (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space)) && plaqueContinueButton.GetComponent<tk2dUIItem>().enabled)
			{
				// SimulateClick sends keyboard and controller presses through the same tk2d UI
				// click path a touch or mouse click uses, so the button's own handler does the
				// work.
				plaqueContinueButton.GetComponent<tk2dUIItem>().SimulateClick();
			}
		}
	}

	/// <summary>
	/// A public coroutine that must be started with StartCoroutine. It runs each phase in order by
	/// yielding on child coroutines, and it ends once the fly-up step has scheduled everything else
	/// with tweens and Invoke.
	/// </summary>
	public IEnumerator StartEndOfLevelAni()
	{
		// Grid input, global input and the pause button are all shut off before anything animates.
		// Global input stays off until ShowContinueButton.
		gridcelsManager.InputOnGridcelsEnabled = false;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = false;
		gameplayManager.pauseMenuButton.GetComponent<tk2dUIItem>().enabled = false;
		// The big plaque, which has stat rows and award labels, is used only when the mystery
		// masterpiece mode and the mmForGlory flag are both on. Every other case uses the mini
		// plaque.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
		{
			plaque = plaqueBig;
		}
		else
		{
			plaque = plaqueMini;
		}
		// These child names must exist on both plaque objects. FindChild returns null for a
		// missing name, and the .gameObject access then throws.
		plaquePaintingTitleLabel = plaque.transform.FindChild("TitleLabel").gameObject;
		plaquePaintingTitleLabel.GetComponent<tk2dTextMesh>().text = gameplayManager.paintingTitleString;
		plaqueRibbon1 = plaque.transform.FindChild("Ribbon1").gameObject;
		plaqueRibbon2 = plaque.transform.FindChild("Ribbon2").gameObject;
		plaqueRibbon3 = plaque.transform.FindChild("Ribbon3").gameObject;
		plaqueContinueButton = plaque.transform.FindChild("Button_Continue").gameObject;
		// Looping and shuffle are turned off so the playlist does not move to a new track during
		// the 1.4 s fade to silence.
		// FadeOutGridcels_And_NiceWork_And_FlyPaintingOnEaselToCenterishOfScreen later swaps in
		// the end-of-level playlist.
		PlaylistController aPlayListController = PlaylistController.Instances[0];
		aPlayListController.loopPlaylist = false;
		aPlayListController.isShuffle = false;
		aPlayListController.FadeToVolume(0f, 1.4f, null);
		// Yielding on StartCoroutine waits until the child coroutine finishes, so the 1 s pause,
		// the playfield fade and the grid animation run one after another, not at the same time.
		yield return StartCoroutine(DelaySomeTime(1f));
		yield return StartCoroutine(FadeOutPlayfield());
		float delayTime = 0f;
		// The explode path starts the nice-work label itself, near its end. The flail path leaves
		// the label to the fade step and adds a 0.2 s pause after the flail.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			yield return StartCoroutine(ExplodeGridcels());
		}
		else
		{
			yield return StartCoroutine(FlailGridcels());
			delayTime = 0.2f;
		}
		// With delayTime 0, DelaySomeTime still waits one frame, because its loop tests timer >= 0
		// before counting down.
		yield return StartCoroutine(DelaySomeTime(delayTime));
		yield return StartCoroutine(FadeOutGridcels_And_NiceWork_And_FlyPaintingOnEaselToCenterishOfScreen());
	}

	/// <summary>
	/// Counts down by frame time and yields once per frame while the timer is at least 0. It always
	/// yields at least once and overshoots by up to a frame: 1 s at 60 fps takes about 61 frames.
	/// </summary>
	private IEnumerator DelaySomeTime(float theDelayTime)
	{
		float timer = theDelayTime;
		while (timer >= 0f)
		{
			yield return null;
			timer -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Fades every play-screen element from alpha 1 to 0 over aniTime. The alpha is timer/aniTime,
	/// clamped, and it is set on every element every frame.
	/// </summary>
	private IEnumerator FadeOutPlayfield()
	{
		float aniTime = 1f;
		// The four arrow child sprites are looked up even when the virtual gamepad is off, so each
		// arrow button needs a child named "Sprite" in every setup.
		tk2dSprite leftArrowSprite = gameplayManager.vg_button_left_sprite.transform.Find("Sprite").GetComponent<tk2dSprite>();
		tk2dSprite rightArrowSprite = gameplayManager.vg_button_right_sprite.transform.Find("Sprite").GetComponent<tk2dSprite>();
		tk2dSprite upArrowSprite = gameplayManager.vg_button_up_sprite.transform.Find("Sprite").GetComponent<tk2dSprite>();
		tk2dSprite downArrowSprite = gameplayManager.vg_button_down_sprite.transform.Find("Sprite").GetComponent<tk2dSprite>();
		// Disabling the colliders stops presses during the fade. Activating each up-state object
		// makes the buttons fade out in their released look, even if one was held down.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			gameplayManager.vg_button_left.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_left.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
			gameplayManager.vg_button_right.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_right.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
			gameplayManager.vg_button_up.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_up.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
			gameplayManager.vg_button_down.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_down.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
			gameplayManager.vg_button_paint.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_paint.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
			gameplayManager.vg_button_x.GetComponent<BoxCollider>().enabled = false;
			gameplayManager.vg_button_x.GetComponent<tk2dUIUpDownButton>().upStateGO.SetActive(true);
		}
		float timer = aniTime;
		bool doLoop = true;
		while (doLoop)
		{
			// Example with aniTime 1: after 0.25 s, timer is 0.75 and alpha is 0.75. When timer
			// drops below zero, the clamp pins alpha at 0.
			float theAlpha = Mathf.Clamp(timer / aniTime, 0f, 1f);
			numbercluesManager.SetOpacityOfAllNumberclues(theAlpha);
			numbercluesManager.SetOpacityOfAllNumberclueBacks(theAlpha);
			gridcelsManager.SetOpacityOfAllDividers(theAlpha);
			paintingTitleLabel.color = new Color(paintingTitleLabel.color.r, paintingTitleLabel.color.g, paintingTitleLabel.color.b, theAlpha);
			dimensionsLabel.color = new Color(dimensionsLabel.color.r, dimensionsLabel.color.g, dimensionsLabel.color.b, theAlpha);
			gameplayManager.paintbrushButtonSprite.color = new Color(1f, 1f, 1f, theAlpha);
			gameplayManager.xButtonSprite.color = new Color(1f, 1f, 1f, theAlpha);
			gameplayManager.zoomButtonSprite.color = new Color(1f, 1f, 1f, theAlpha);
			gameplayManager.pauseMenuButtonSprite.color = new Color(1f, 1f, 1f, theAlpha);
			// The cursor fades when either a game controller or the virtual gamepad is in use.
			// With the virtual gamepad, the button bodies and their arrows fade too.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
			{
				gridcelsManager.gridcelCursor.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, theAlpha);
			}
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
			{
				gridcelsManager.gridcelCursor.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_left_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_right_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_up_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_down_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_paint_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				gameplayManager.vg_button_x_sprite.color = new Color(1f, 1f, 1f, theAlpha);
				leftArrowSprite.color = new Color(1f, 1f, 1f, theAlpha);
				rightArrowSprite.color = new Color(1f, 1f, 1f, theAlpha);
				upArrowSprite.color = new Color(1f, 1f, 1f, theAlpha);
				downArrowSprite.color = new Color(1f, 1f, 1f, theAlpha);
			}
			// The stop test comes after the alpha is applied, so the last pass runs with timer <=
			// 0 and leaves every element fully transparent.
			if (timer <= 0f)
			{
				doLoop = false;
			}
			timer -= Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Makes the section's cells burst outward from its centre in a ripple. The first pass gives
	/// each cell a start delay and a push vector that both grow with its distance from the centre.
	/// The second pass moves each cell along its vector by flailCurve until every cell has
	/// finished.
	/// </summary>
	private IEnumerator FlailGridcels()
	{
		// Integer division picks the centre cell. A width of 10 gives 5 and a width of 5 gives 2,
		// so even sizes lean toward the higher index.
		Vector2 centermostGridcel = new Vector2(paintingManager.sectionSizeWidth / 2, paintingManager.sectionSizeHeight / 2);
		MasterAudio.PlaySound("endOfLevelGridcelEffect");
		// Picks one of three clatter sounds by section size. Both sides must fit a band, so a 6x20
		// section gets the largest sound.
		if (paintingManager.sectionSizeWidth <= 6 && paintingManager.sectionSizeHeight <= 6)
		{
			MasterAudio.PlaySound("dominoes_clak_echoey_5x5");
		}
		else if (paintingManager.sectionSizeWidth <= 12 && paintingManager.sectionSizeHeight <= 12)
		{
			MasterAudio.PlaySound("dominoes_clak_echoey_10x10");
		}
		else
		{
			MasterAudio.PlaySound("dominoes_clak_echoey_20x20");
		}
		for (int rowLoop3 = 0; rowLoop3 < paintingManager.sectionSizeHeight; rowLoop3++)
		{
			for (int colLoop3 = 0; colLoop3 < paintingManager.sectionSizeWidth; colLoop3++)
			{
				Vector2 anIndex2 = default(Vector2);
				anIndex2.x = colLoop3;
				anIndex2.y = rowLoop3;
				Vector2 pushDirVector = default(Vector2);
				pushDirVector.x = colLoop3 - centermostGridcel.x;
				pushDirVector.y = rowLoop3 - centermostGridcel.y;
				// Delay is distance × 0.25 before the size bands below. Example: a 10x10 section
				// has its centre at (5,5). Cell (0,0) has vector (-5,-5) and distance ≈7.07, so
				// 1.77 × 0.15 ≈ 0.27 s. Its push is 3.7 × 0.7 = 2.59, which makes the vector
				// ≈(-12.95,-12.95). The centre cell gets a zero vector and does not move.
				float theDelay = Vector2.Distance(new Vector2(0f, 0f), pushDirVector) * 0.25f;
				float pushStrength = 3.7f;
				// The bands are tested from smallest to largest and need both sides to fit. Larger
				// sections get shorter delay factors, so the ripple does not drag on, and weaker
				// pushes.
				if (paintingManager.sectionSizeWidth <= 6 && paintingManager.sectionSizeHeight <= 6)
				{
					theDelay *= 0.22f;
				}
				else if (paintingManager.sectionSizeWidth <= 8 && paintingManager.sectionSizeHeight <= 8)
				{
					theDelay *= 0.22f;
					pushStrength *= 0.8f;
				}
				else if (paintingManager.sectionSizeWidth <= 16 && paintingManager.sectionSizeHeight <= 16)
				{
					theDelay *= 0.15f;
					pushStrength *= 0.7f;
				}
				else if (paintingManager.sectionSizeWidth <= 30 && paintingManager.sectionSizeHeight <= 30)
				{
					theDelay *= 0.08f;
					pushStrength *= 0.6f;
				}
				else
				{
					theDelay *= 0.08f;
					pushStrength *= 0.5f;
				}
				pushDirVector *= pushStrength;
				GridcelScript aGridcelScript2 = gridcelsManager.GetGridcel(anIndex2);
				aGridcelScript2.flailAniDelay = theDelay;
				aGridcelScript2.flailAniPushDirVector = pushDirVector;
				// The cell's resting local x,y is stored here so each frame can place it at origin
				// + vector × ease instead of adding to where it moved last frame.
				aGridcelScript2.flailAniOrigPos.x = aGridcelScript2.transform.localPosition.x;
				aGridcelScript2.flailAniOrigPos.y = aGridcelScript2.transform.localPosition.y;
			}
		}
		float timer = 0f;
		float aniMoveTime = 0.71f;
		bool done = false;
		// Each pass assumes done and clears it if any cell is still short of aniMoveTime. The loop
		// therefore ends only once every cell, including the most delayed one, has played its full
		// 0.71 s.
		while (!done)
		{
			done = true;
			for (int rowLoop2 = 0; rowLoop2 < paintingManager.sectionSizeHeight; rowLoop2++)
			{
				for (int colLoop2 = 0; colLoop2 < paintingManager.sectionSizeWidth; colLoop2++)
				{
					Vector2 anIndex = default(Vector2);
					anIndex.x = colLoop2;
					anIndex.y = rowLoop2;
					GridcelScript aGridcelScript = gridcelsManager.GetGridcel(anIndex);
					// The fraction is read before this frame's progress is added, so a cell
					// reports done only on the pass after its progress reaches aniMoveTime.
					float thePercentDone = aGridcelScript.flailTimeProgress / aniMoveTime;
					// A cell waits until the shared timer passes its own delay. The centre cell,
					// whose delay is 0, starts on the second frame, because the timer is still 0
					// on the first.
					if (timer > aGridcelScript.flailAniDelay)
					{
						float theEase = flailCurve.Evaluate(thePercentDone);
						// z is forced to -1.1 while the cells move, whatever their local z was
						// before.
						aGridcelScript.transform.localPosition = new Vector3(aGridcelScript.flailAniOrigPos.x + aGridcelScript.flailAniPushDirVector.x * theEase, aGridcelScript.flailAniOrigPos.y + aGridcelScript.flailAniPushDirVector.y * theEase, -1.1f);
						aGridcelScript.flailTimeProgress += Time.deltaTime;
					}
					if (thePercentDone < 1f)
					{
						done = false;
					}
				}
			}
			timer += Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Three phases for mystery masterpieces. First, every cell shakes with random rotation for
	/// 1.06 s. Then each cell gets an upward-and-outward velocity. Finally, the cells fly along
	/// those velocities under a per-frame gravity and fade out, and the nice-work label starts near
	/// the end of the flight.
	/// </summary>
	private IEnumerator ExplodeGridcels()
	{
		MasterAudio.PlaySound("mm_explosion");
		float timer = 0f;
		float aniShakeTime = 1.06f;
		float innerRangeStart = aniShakeTime * 0f;
		float innerRangeEnd = aniShakeTime * 0.8f;
		bool done = false;
		while (!done)
		{
			done = true;
			for (int rowLoop3 = 0; rowLoop3 < paintingManager.sectionSizeHeight; rowLoop3++)
			{
				for (int colLoop3 = 0; colLoop3 < paintingManager.sectionSizeWidth; colLoop3++)
				{
					Vector2 anIndex2 = default(Vector2);
					anIndex2.x = colLoop3;
					anIndex2.y = rowLoop3;
					GridcelScript aGridcelScript2 = gridcelsManager.GetGridcel(anIndex2);
					// All cells share the same timing because no delay is used here, so the shake
					// starts and ends together for the whole grid.
					float thePercentDone2 = aGridcelScript2.flailTimeProgress / aniShakeTime;
					float theEase = shakeCurve.Evaluate(thePercentDone2);
					// A fresh random angle each frame, limited to ±21° × the curve value, gives a
					// jitter, not a smooth swing.
					aGridcelScript2.transform.localEulerAngles = new Vector3(0f, 0f, Random.Range((0f - 21f) * theEase, 21f * theEase));
					aGridcelScript2.flailTimeProgress += Time.deltaTime;
					if (thePercentDone2 < 1f)
					{
						done = false;
					}
				}
			}
			timer += Time.deltaTime;
			yield return null;
		}
		Vector2 centermostGridcel = new Vector2(paintingManager.sectionSizeWidth / 2, paintingManager.sectionSizeHeight / 2);
		for (int rowLoop3 = 0; rowLoop3 < paintingManager.sectionSizeHeight; rowLoop3++)
		{
			for (int colLoop2 = 0; colLoop2 < paintingManager.sectionSizeWidth; colLoop2++)
			{
				Vector2 anIndex = default(Vector2);
				anIndex.x = colLoop2;
				anIndex.y = rowLoop3;
				GridcelScript aGridcelScript = gridcelsManager.GetGridcel(anIndex);
				// Random part: x in [-0.3, 0.3] and y in [0.8, 2.1], both then × 0.8, which gives
				// x within ±0.24 and y in 0.64..1.68. The outward part is 0.35 × the offset from
				// the centre, so a cell three columns right of the centre adds 1.05 to x.
				Vector2 randomUpwardsVect = new Vector2(Random.Range(-1f, 1f) * 0.3f, Random.Range(0f, 1f) * 1.3f + 0.8f);
				Vector2 aPushDirVector = default(Vector2);
				aPushDirVector.x = colLoop2 - centermostGridcel.x;
				aPushDirVector.y = rowLoop3 - centermostGridcel.y;
				randomUpwardsVect.x *= 0.8f;
				randomUpwardsVect.y *= 0.8f;
				aPushDirVector.x *= 0.35f;
				aPushDirVector.y *= 0.35f;
				aGridcelScript.flailAniPushDirVector.x = randomUpwardsVect.x + aPushDirVector.x;
				aGridcelScript.flailAniPushDirVector.y = randomUpwardsVect.y + aPushDirVector.y;
				// Delay and progress are reset so the flight phase times each cell from zero, not
				// from where the shake left it.
				aGridcelScript.flailAniDelay = 0f;
				aGridcelScript.flailTimeProgress = 0f;
			}
		}
		timer = 0f;
		float aniMoveTime = 1.1f;
		done = false;
		float gravity = 0.07f;
		// The shake-phase values of innerRangeStart and innerRangeEnd are replaced: the fade
		// window now runs from half of aniMoveTime to all of it.
		innerRangeStart = aniMoveTime * 0.5f;
		innerRangeEnd = aniMoveTime;
		bool startedNiceWorkAni = false;
		while (!done)
		{
			done = true;
			for (int rowLoop2 = 0; rowLoop2 < paintingManager.sectionSizeHeight; rowLoop2++)
			{
				for (int colLoop = 0; colLoop < paintingManager.sectionSizeWidth; colLoop++)
				{
					Vector2 anIndex3 = default(Vector2);
					anIndex3.x = colLoop;
					anIndex3.y = rowLoop2;
					GridcelScript aGridcelScript3 = gridcelsManager.GetGridcel(anIndex3);
					float thePercentDone3 = aGridcelScript3.flailTimeProgress / aniMoveTime;
					Vector2 aPushVector = aGridcelScript3.flailAniPushDirVector;
					// The velocity is a per-frame step in world units: each frame moves the cell
					// by it and then lowers its y part by 0.07, which traces an arc. z is set to
					// -8 during the flight.
					aGridcelScript3.transform.position = new Vector3(aGridcelScript3.transform.position.x + aPushVector.x, aGridcelScript3.transform.position.y + aPushVector.y, -8f);
					aGridcelScript3.flailAniPushDirVector.y += 0f - gravity;
					aGridcelScript3.flailTimeProgress += Time.deltaTime;
					if (thePercentDone3 < 1f)
					{
						done = false;
					}
					// The window result is inverted and clamped into 0..1 before it is used as the
					// cell's opacity.
					float fadeAlpha = MiscUtils.ConstrainTimeRange(timer, innerRangeStart, innerRangeEnd);
					fadeAlpha = 1f - fadeAlpha;
					fadeAlpha = Mathf.Clamp(fadeAlpha, 0f, 1f);
					aGridcelScript3.SetOpacity(fadeAlpha);
					// The label starts once the timer passes 0.99 s (0.9 × 1.1). The flag keeps it
					// to one start, even though the test runs for every cell.
					if (timer > aniMoveTime * 0.9f && !startedNiceWorkAni)
					{
						StartNiceWorkAni();
						startedNiceWorkAni = true;
					}
				}
			}
			timer += Time.deltaTime;
			yield return null;
		}
		// The cells are forced fully transparent and then deactivated, so they are gone whatever
		// alpha the last frame left them at.
		gridcelsManager.SetOpacityOfAllGridcels(0f);
		gridcelsManager.SetActiveOfAllGridcels(theActive: false);
	}

	/// <summary>
	/// Switches to the end-of-level music and removes the grid (normal paintings only). It then
	/// tweens the painting up and larger, and fades in the gallery floor, wall and side panels. The
	/// spotlight, plaque and canvas steps are scheduled with Invoke, timed against the 2.2 s
	/// painting move.
	/// </summary>
	private IEnumerator FadeOutGridcels_And_NiceWork_And_FlyPaintingOnEaselToCenterishOfScreen()
	{
		PlaylistController aPlayListController = PlaylistController.Instances[0];
		aPlayListController.StopPlaylist();
		aPlayListController.StartPlaylist("Gameplay_EndOfLevel");
		// A duration of 0 sets the new playlist straight to the player's music volume, undoing the
		// fade to zero from the start of the sequence.
		aPlayListController.FadeToVolume(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol(), 0f, null);
		// Mystery masterpieces already faded and deactivated their cells in ExplodeGridcels, so
		// only the flail path fades the cells here.
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			float aniTime = 1f;
			bool niceWorkAniStarted = false;
			float timer;
			for (timer = aniTime; timer >= 0f; timer -= Time.deltaTime)
			{
				float theAlpha = Mathf.Clamp(timer / aniTime, 0f, 1f);
				gridcelsManager.SetOpacityOfAllGridcels(theAlpha);
				// The label starts when 38% of the fade remains, which is about 0.62 s in.
				if (timer < aniTime * 0.38f && !niceWorkAniStarted)
				{
					niceWorkAniStarted = true;
					StartNiceWorkAni();
				}
				yield return null;
			}
			gridcelsManager.SetOpacityOfAllGridcels(0f);
			gridcelsManager.SetActiveOfAllGridcels(theActive: false);
		}
		float screenWidth = gameplayManager.mainTk2dCamera.ScreenExtents.width;
		float screenHeight = gameplayManager.mainTk2dCamera.ScreenExtents.height;
		// The base scale is the smaller of the two screen-to-painting ratios, so the whole
		// painting would just fit the screen. Example: extents 1024x768 and bounds 100x50 give
		// 10.24 and 15.36, so 10.24 is used. In landscape, not glory mode, with a wide bitmap, it
		// is then × 0.24 ≈ 2.46.
		float neededScaleX = screenWidth / paintingOnEasel.renderer.bounds.size.x;
		float neededScaleY = screenHeight / paintingOnEasel.renderer.bounds.size.y;
		float scaleToUse = ((neededScaleX < neededScaleY) ? neededScaleX : neededScaleY);
		// The reduction factor depends on orientation, on glory mode (which shrinks the painting
		// further to leave room for the big plaque) and on whether the bitmap is at least as wide
		// as it is tall.
		if (Screen.width > Screen.height)
		{
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
			{
				if (paintingManager.paintingBitmap.width >= paintingManager.paintingBitmap.height)
				{
					scaleToUse *= 0.17f;
				}
				else
				{
					scaleToUse *= 0.16f;
				}
			}
			else if (paintingManager.paintingBitmap.width >= paintingManager.paintingBitmap.height)
			{
				scaleToUse *= 0.24f;
			}
			else
			{
				scaleToUse *= 0.26f;
			}
		}
		else if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
		{
			if (paintingManager.paintingBitmap.width >= paintingManager.paintingBitmap.height)
			{
				scaleToUse *= 0.22f;
			}
			else
			{
				scaleToUse *= 0.2f;
			}
		}
		else if (paintingManager.paintingBitmap.width >= paintingManager.paintingBitmap.height)
		{
			scaleToUse *= 0.35f;
		}
		else
		{
			scaleToUse *= 0.26f;
		}
		// Uses the current bounds times the final scale factor, which assumes bounds grow in step
		// with the local scale the tween will reach.
		scaledPaintingOnEaselHeight = paintingOnEasel.renderer.bounds.size.y * scaleToUse;
		Vector3 topMiddleOfScreen = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 1f, 1f));
		Vector3 moveToPoint = new Vector3(topMiddleOfScreen.x, topMiddleOfScreen.y, -0.9f);
		float distBetweenCenterOfPaintingAndTopOfScreen = scaledPaintingOnEaselHeight * 0.5f;
		moveToPoint += new Vector3(0f, 0f - distBetweenCenterOfPaintingAndTopOfScreen);
		// The top gap is 11% of the viewport height in world units (12% in portrait). Example: a
		// viewport 10 units tall gives a 1.1-unit gap, so the painting's top edge stops 1.1 units
		// below the screen top.
		float wantedTopGapSpace = mainCamera.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y - mainCamera.ViewportToWorldPoint(new Vector3(0f, 0.89f, 0f)).y;
		if (Screen.height > Screen.width)
		{
			wantedTopGapSpace = mainCamera.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y - mainCamera.ViewportToWorldPoint(new Vector3(0f, 0.88f, 0f)).y;
		}
		moveToPoint += new Vector3(0f, 0f - wantedTopGapSpace);
		// The frame is built in DoPictureframeAni only after this move completes, because it is
		// sized from the painting's final on-screen bounds.
		DOTween.To(() => paintingOnEasel.transform.position, delegate(Vector3 x)
		{
			paintingOnEasel.transform.position = x;
		}, moveToPoint, 2.2f).SetEase(Ease.InOutQuad).Play()
			.OnComplete(DoPictureframeAni);
		// Scale and position share the same 2.2 s and easing, so the painting grows as it rises
		// and both finish together. The target is paintingManager.paintingOnEasel's current local
		// scale times scaleToUse.
		DOTween.To(() => paintingOnEasel.transform.localScale, delegate(Vector3 x)
		{
			paintingOnEasel.transform.localScale = x;
		}, new Vector3(paintingManager.paintingOnEasel.transform.localScale.x * scaleToUse, paintingManager.paintingOnEasel.transform.localScale.y * scaleToUse, paintingManager.paintingOnEasel.transform.localScale.z * scaleToUse), 2.2f).SetEase(Ease.InOutQuad).Play();
		DOTween.To(() => easel.GetComponent<tk2dSprite>().color, delegate(Color x)
		{
			easel.GetComponent<tk2dSprite>().color = x;
		}, new Color(1f, 1f, 1f, 0f), 0.25f).Play();
		floorAndSpotlightContainer.SetActive(value: true);
		if (Screen.width > Screen.height)
		{
			// Dividing by the camera zoom factor keeps the floor tile the same on-screen size at
			// any zoom. Portrait uses a larger base scale.
			repeatedFloorSprite.transform.localScale = new Vector3(0.8f * (1f / gameplayManager.mainTk2dCamera.ZoomFactor), 0.8f * (1f / gameplayManager.mainTk2dCamera.ZoomFactor), 1f);
		}
		else
		{
			repeatedFloorSprite.transform.localScale = new Vector3(1.85f * (1f / gameplayManager.mainTk2dCamera.ZoomFactor), 1.85f * (1f / gameplayManager.mainTk2dCamera.ZoomFactor), 1f);
		}
		// The floor starts invisible and is activated afterwards, so it does not flash at full
		// alpha before its fade-in tween.
		repeatedFloorSprite.color = new Color(1f, 1f, 1f, 0f);
		repeatedFloorSprite.gameObject.SetActive(value: true);
		Vector3 FloorSpritePosWorldPt = gameplayManager.mainTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.135f, 0f));
		// ForceBuild rebuilds the tiled sprite at its new scale, so the bounds height read next is
		// current. The floor's centre is then set half its height below the point 13.5% up the
		// viewport, which puts its top edge on that line.
		repeatedFloorSprite.ForceBuild();
		FloorSpritePosWorldPt += new Vector3(0f, (0f - repeatedFloorSprite.renderer.bounds.size.y) * 0.5f);
		repeatedFloorSprite.gameObject.transform.position = new Vector3(FloorSpritePosWorldPt.x, FloorSpritePosWorldPt.y, repeatedFloorSprite.gameObject.transform.position.z);
		DOTween.To(() => repeatedFloorSprite.color, delegate(Color x)
		{
			repeatedFloorSprite.color = x;
		}, new Color(1f, 1f, 1f, 1f), 2.8f).SetDelay(0.5f).Play();
		backWall.SetActive(value: true);
		tk2dSprite aSprite2 = backWall.GetComponent<tk2dSprite>();
		// The back wall starts at one fixed colour and shifts to another over 2.8 s after 0.5 s,
		// while the darkener goes from clear to 55% black over the same time.
		aSprite2.color = new Color32(115, 162, 214, byte.MaxValue);
		DOTween.To(() => aSprite2.color, delegate(Color x)
		{
			aSprite2.color = x;
		}, new Color(0.86667f, 0.803921f, 0.73333f, 1f), 2.8f).SetDelay(0.5f).Play();
		backWallDarkener.SetActive(value: true);
		tk2dSprite aSprite = backWallDarkener.GetComponent<tk2dSprite>();
		aSprite.color = new Color32(0, 0, 0, 0);
		DOTween.To(() => aSprite.color, delegate(Color x)
		{
			aSprite.color = x;
		}, new Color(0f, 0f, 0f, 0.55f), 2.8f).SetDelay(0.5f).Play();
		// Timed to match the 2.2 s painting move, so the spotlight's position is read from the
		// painting's final place.
		Invoke("DoBigSpotlightAni", 2.2f);
		bool forceDoPlaqeMiniAni = false;
		// The mini plaque is used unless the mystery masterpiece and glory modes are both on and
		// the helping hand is off. So with the helping hand on, the mini animation runs on
		// whichever plaque StartEndOfLevelAni chose.
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn || (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn) || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn || forceDoPlaqeMiniAni)
		{
			Invoke("DoPlaqueMiniAni", 3.2f);
		}
		else
		{
			Invoke("DoPlaqueBigAni", 3.2f);
		}
		// The mystery masterpiece canvas is painted and faded in at the same moment the plaque
		// starts to rise.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			Invoke("DoMysteryMasterpieceFadeInCanvasAni", 3.2f);
		}
		// Landscape only: black side panels close in from beyond 20% and 80% of the UI viewport
		// width, fading in over 1.6 s after a 0.8 s delay.
		if (Screen.width > Screen.height)
		{
			blackSidePanelLeft.gameObject.SetActive(value: true);
			blackSidePanelLeft.color = new Color(0f, 0f, 0f, 0f);
			blackSidePanelRight.gameObject.SetActive(value: true);
			blackSidePanelRight.color = new Color(0f, 0f, 0f, 0f);
			float leftX = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.2f, 0f, 0f)).x;
			blackSidePanelLeft.transform.position = new Vector3(leftX, blackSidePanelLeft.transform.position.y, blackSidePanelLeft.transform.position.z);
			// After this shift, the left panel's right edge sits on the 20% line; this is its
			// resting position. It then starts a further quarter of its width to the left and
			// slides back in.
			blackSidePanelLeft.transform.Translate(-blackSidePanelLeft.renderer.bounds.size.x * 0.5f, 0f, 0f);
			Vector3 panelLeftDestPos = blackSidePanelLeft.transform.position;
			blackSidePanelLeft.transform.Translate((0f - blackSidePanelLeft.renderer.bounds.size.x) * 0.25f, 0f, 0f);
			float rightX = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.8f, 0f, 0f)).x;
			blackSidePanelRight.transform.position = new Vector3(rightX, blackSidePanelRight.transform.position.y, blackSidePanelRight.transform.position.z);
			// Mirror of the left panel: the left edge rests on the 80% line, and the panel starts
			// a quarter of its width further right.
			blackSidePanelRight.transform.Translate(blackSidePanelRight.renderer.bounds.size.x * 0.5f, 0f, 0f);
			Vector3 panelRightDestPos = blackSidePanelRight.transform.position;
			blackSidePanelRight.transform.Translate(blackSidePanelRight.renderer.bounds.size.x * 0.25f, 0f, 0f);
			float panelAniTime = 1.6f;
			float delayTime = 0.8f;
			DOTween.To(() => blackSidePanelLeft.transform.position, delegate(Vector3 x)
			{
				blackSidePanelLeft.transform.position = x;
			}, panelLeftDestPos, panelAniTime).SetEase(Ease.OutSine)
				.SetDelay(delayTime)
				.Play();
			DOTween.To(() => blackSidePanelLeft.color, delegate(Color x)
			{
				blackSidePanelLeft.color = x;
			}, new Color(0f, 0f, 0f, 1f), panelAniTime).SetDelay(0.8f).Play();
			DOTween.To(() => blackSidePanelRight.color, delegate(Color x)
			{
				blackSidePanelRight.color = x;
			}, new Color(0f, 0f, 0f, 1f), panelAniTime).SetDelay(0.8f).Play();
			DOTween.To(() => blackSidePanelRight.transform.position, delegate(Vector3 x)
			{
				blackSidePanelRight.transform.position = x;
			}, panelRightDestPos, panelAniTime).SetEase(Ease.OutSine)
				.SetDelay(delayTime)
				.Play();
		}
	}

	/// <summary>
	/// Shows a scaling, dropping, fading "nice work" label that then fades away. It is called once
	/// from either grid-clearing path.
	/// </summary>
	private void StartNiceWorkAni()
	{
		// The UI camera matrix is refreshed first so ScreenExtents reflects the current screen
		// before it is used for size and position.
		gameplayManager.uiTk2dCamera.UpdateCameraMatrix();
		niceWorkLabel.gameObject.SetActive(value: true);
		float wantedTextWidthPercentOfScreenWidth = gameplayManager.uiTk2dCamera.ScreenExtents.size.x * 0.45f;
		if (Screen.height > Screen.width)
		{
			wantedTextWidthPercentOfScreenWidth = gameplayManager.uiTk2dCamera.ScreenExtents.size.x * 0.7f;
		}
		float textCurrentWidth = niceWorkLabel.renderer.bounds.size.x;
		// The target width is 45% of the UI screen width (70% in portrait), divided by the label's
		// current rendered width. Example: a screen 20 units wide and a label 5 units wide give 9
		// / 5 = 1.8. The label starts at 0.9 and grows to 1.8.
		float wantedTextScaleFactor = wantedTextWidthPercentOfScreenWidth / textCurrentWidth;
		Vector3 startScale = new Vector3(wantedTextScaleFactor, wantedTextScaleFactor, wantedTextScaleFactor);
		niceWorkLabel.transform.localScale = startScale * 0.5f;
		niceWorkLabel.color = new Color(1f, 1f, 1f, 0f);
		float aniTime = 0.65f;
		Tween growAni = DOTween.To(() => niceWorkLabel.transform.localScale, delegate(Vector3 x)
		{
			niceWorkLabel.transform.localScale = x;
		}, startScale, aniTime).SetEase(Ease.OutQuart);
		// Heights are read after the scale was halved, so the start offset (two label heights) and
		// the half-height lift are measured at the starting size.
		float offsetUpStartDist = niceWorkLabel.renderer.bounds.size.y * 2f;
		niceWorkLabel.transform.position = new Vector3(gameplayManager.uiTk2dCamera.ScreenExtents.center.x, gameplayManager.uiTk2dCamera.ScreenExtents.center.y + niceWorkLabel.renderer.bounds.size.y * 0.5f + offsetUpStartDist, -10f);
		Vector3 moveToPoint = new Vector3(gameplayManager.uiTk2dCamera.ScreenExtents.center.x, gameplayManager.uiTk2dCamera.ScreenExtents.center.y + niceWorkLabel.renderer.bounds.size.y * 0.5f, -10f);
		aniTime = 0.35f;
		Tween positionTweenAni = DOTween.To(() => niceWorkLabel.transform.position, delegate(Vector3 x)
		{
			niceWorkLabel.transform.position = x;
		}, moveToPoint, aniTime).SetEase(niceWorkMoveCurve);
		aniTime = 1f;
		Tween setVisibleAni = DOTween.To(() => niceWorkLabel.color, delegate(Color x)
		{
			niceWorkLabel.color = x;
		}, new Color(1f, 1f, 1f, 1f), aniTime).SetEase(Ease.OutQuart);
		aniTime = 1.5f;
		Tween fadeAway = DOTween.To(() => niceWorkLabel.color, delegate(Color x)
		{
			niceWorkLabel.color = x;
		}, new Color(1f, 1f, 1f, 0f), aniTime).SetEase(Ease.OutQuart);
		// Timeline: the 0.65 s grow, the 1 s fade-in and the 0.35 s drop all start at 0. The
		// appended 1 s hold begins after the longest of them, at 1 s. The 1.5 s fade-out then runs
		// from 2 s to 3.5 s.
		Sequence theSeq = DOTween.Sequence();
		theSeq.Append(growAni);
		theSeq.Insert(0f, setVisibleAni);
		theSeq.Insert(0f, positionTweenAni);
		theSeq.AppendInterval(1f);
		theSeq.Append(fadeAway);
		theSeq.Play();
	}

	/// <summary>
	/// Invoked 2.2 s after the fly-up starts. It puts the spotlight at the painting, then shifts or
	/// stretches it by screen orientation and the bitmap's width/height ratio, adjusts it for glory
	/// mode, and fades it in over 0.6 s.
	/// </summary>
	private void DoBigSpotlightAni()
	{
		bigSpotlight.SetActive(value: true);
		bigSpotlight.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		// The float cast keeps the fraction. An exact square gives exactly 1, so the == 1 test
		// below works for square bitmaps.
		float aspectRatio = paintingManager.paintingBitmap.width / (float)paintingManager.paintingBitmap.height;
		bigSpotlight.transform.position = new Vector3(paintingOnEasel.transform.position.x, paintingOnEasel.transform.position.y, 0.4f);
		if (Screen.width > Screen.height)
		{
			// Wide bitmaps move the spotlight up and keep its scale. Square and tall ones keep its
			// position and get a wider x scale: the narrower the bitmap, the wider the scale.
			// Example: a 10x15 bitmap has ratio 0.667, which skips the < 0.5 case and gets 0.18 in
			// landscape.
			if (aspectRatio > 2f)
			{
				bigSpotlight.transform.Translate(0f, 32f, 0f);
			}
			else if (aspectRatio > 1f)
			{
				bigSpotlight.transform.Translate(0f, 6f, 0f);
			}
			else if (aspectRatio == 1f)
			{
				bigSpotlight.transform.localScale = new Vector3(0.13f, 0.11f, 0.11f);
			}
			else if (aspectRatio < 0.5f)
			{
				bigSpotlight.transform.localScale = new Vector3(0.28f, 0.11f, 0.11f);
			}
			else if (aspectRatio < 1f)
			{
				bigSpotlight.transform.localScale = new Vector3(0.18f, 0.11f, 0.11f);
			}
		}
		else if (aspectRatio > 2f)
		{
			bigSpotlight.transform.Translate(0f, 38f, 0f);
		}
		else if (aspectRatio > 1f)
		{
			bigSpotlight.transform.Translate(0f, 19f, 0f);
		}
		else if (aspectRatio == 1f)
		{
			bigSpotlight.transform.localScale = new Vector3(3f / 25f, 0.11f, 0.11f);
		}
		else if (aspectRatio < 0.5f)
		{
			bigSpotlight.transform.localScale = new Vector3(0.22f, 0.11f, 0.11f);
		}
		else if (aspectRatio < 1f)
		{
			bigSpotlight.transform.localScale = new Vector3(0.16f, 0.11f, 0.11f);
		}
		// Glory mode scales the spotlight up on top of the shape-based setup, and by how much
		// depends on orientation and ratio.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
		{
			if (Screen.width > Screen.height)
			{
				if (aspectRatio > 2f)
				{
					bigSpotlight.transform.localScale *= 1f;
				}
				else if (aspectRatio >= 1f)
				{
					bigSpotlight.transform.localScale *= 1.2f;
				}
				else
				{
					bigSpotlight.transform.localScale *= 1.2f;
				}
			}
			else if (aspectRatio > 2f)
			{
				bigSpotlight.transform.localScale *= 1.4f;
			}
			else if (aspectRatio >= 1f)
			{
				bigSpotlight.transform.localScale *= 1.4f;
			}
			else
			{
				bigSpotlight.transform.localScale *= 1f;
			}
		}
		bigSpotlight.GetComponent<SpriteRenderer>().DOFade(1f, 0.6f);
	}

	/// <summary>
	/// Called when the painting's move tween completes. It activates and sizes the frame, then
	/// fades it in from transparent over 0.75 s.
	/// </summary>
	private void DoPictureframeAni()
	{
		pictureFrameHolder.SetActive(value: true);
		MoveAndSizeupPictureframePlanks();
		tk2dSlicedSprite aSlicedSprite = pictureFrameHolder.GetComponent<tk2dSlicedSprite>();
		aSlicedSprite.color = new Color(1f, 1f, 1f, 0f);
		DOTween.To(() => aSlicedSprite.color, delegate(Color x)
		{
			aSlicedSprite.color = x;
		}, new Color(1f, 1f, 1f, 1f), 0.75f).SetEase(Ease.InSine)
			.Play();
	}

	/// <summary>
	/// The painting is drawn by the main camera and the frame by the UI camera, so points are
	/// carried across through viewport coordinates. The frame's sliced dimensions are the
	/// painting's span plus the plank widths, divided by the sprite scale because the sliced
	/// dimensions are in unscaled units.
	/// </summary>
	public void MoveAndSizeupPictureframePlanks()
	{
		Vector3 paintingScreenPos = gameplayManager.mainTk2dCamera.camera.WorldToViewportPoint(paintingOnEasel.renderer.bounds.center);
		pictureFrameHolder.transform.position = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(paintingScreenPos);
		// After being centred on the painting, the frame is lowered 2.5 UI units.
		pictureFrameHolder.transform.position = new Vector3(pictureFrameHolder.transform.position.x, pictureFrameHolder.transform.position.y - 2.5f);
		Vector3 botLeftCorner = gameplayManager.mainTk2dCamera.camera.WorldToViewportPoint(new Vector3(paintingOnEasel.renderer.bounds.min.x, paintingOnEasel.renderer.bounds.min.y, 0f));
		Vector3 topRightCorner = gameplayManager.mainTk2dCamera.camera.WorldToViewportPoint(new Vector3(paintingOnEasel.renderer.bounds.max.x, paintingOnEasel.renderer.bounds.max.y, 0f));
		Vector3 botLeftWorldPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(botLeftCorner);
		Vector3 topRightWorldPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(topRightCorner);
		tk2dSlicedSprite aSlicedSprite = pictureFrameHolder.GetComponent<tk2dSlicedSprite>();
		if (Screen.width > Screen.height)
		{
			aSlicedSprite.scale = new Vector3(0.6f, 0.6f, 0.6f);
		}
		else
		{
			aSlicedSprite.scale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		Vector2 newDimens = default(Vector2);
		float theLeftPlankWidth = 40f * aSlicedSprite.scale.x;
		float theRightPlankWidth = 41f * aSlicedSprite.scale.x;
		float theBotPlankWidth = 41f * aSlicedSprite.scale.x;
		float theTopPlankWidth = 48f * aSlicedSprite.scale.x;
		// Example in landscape (scale 0.6): a painting 300 UI units wide gives 300 + 24 + 24.6 =
		// 348.6, and 348.6 / 0.6 = 581 unscaled units. The height adds the bottom (41) and top
		// (48) planks the same way.
		newDimens.x = topRightWorldPos.x - botLeftWorldPos.x;
		newDimens.x += theLeftPlankWidth + theRightPlankWidth;
		newDimens.x *= 1f / aSlicedSprite.scale.x;
		newDimens.y = topRightWorldPos.y - botLeftWorldPos.y;
		newDimens.y += theBotPlankWidth + theTopPlankWidth;
		newDimens.y *= 1f / aSlicedSprite.scale.x;
		aSlicedSprite.dimensions = newDimens;
	}

	/// <summary>
	/// Invoked at 3.2 s in mystery masterpiece mode. It paints the full picture onto the cells and
	/// then fades in the painting's inner canvas.
	/// </summary>
	private void DoMysteryMasterpieceFadeInCanvasAni()
	{
		// The global mystery flag is cleared only around PaintTheWholePainting and then set back.
		// Later steps such as ShowContinueButton and ContinueButtonPressed branch on it and need
		// it true.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn = false;
		gridcelsManager.PaintTheWholePainting();
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn = true;
		Transform tmpTrans = paintingOnEasel.transform.FindChild("PaintingOnEaselInside");
		SpriteRenderer srOfEaselInside = tmpTrans.GetComponent<SpriteRenderer>();
		// Starts the inner canvas material fully transparent, then fades it to opaque over 0.75 s.
		tmpTrans.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		DOTween.To(() => srOfEaselInside.material.color, delegate(Color x)
		{
			srOfEaselInside.material.color = x;
		}, new Color(1f, 1f, 1f, 1f), 0.75f).Play();
	}

	/// <summary>
	/// Public and not called in this class. It clears the wall darkener in 0.05 s.
	/// </summary>
	public void FadeOutBackWallDarkener()
	{
		DOTween.To(() => backWallDarkener.GetComponent<tk2dSprite>().color, delegate(Color x)
		{
			backWallDarkener.GetComponent<tk2dSprite>().color = x;
		}, new Color(0f, 0f, 0f, 0f), 0.05f).Play();
	}

	/// <summary>
	/// Raises the small plaque from below the screen to under the picture frame. When the slide
	/// ends it runs either the ribbon awards or the continue button.
	/// </summary>
	public void DoPlaqueMiniAni()
	{
		plaque.SetActive(value: true);
		tk2dSprite plaqueCanvasSprite = plaque.GetComponent<tk2dSprite>();
		// Ribbons are positioned before the plaque is scaled and moved. Their positions come from
		// marker children, so they move with the plaque afterwards.
		PositionAndSetActiveRibbons();
		if (Screen.width > Screen.height)
		{
			// Multiplies the current scale by the target height over the current height, so the
			// plaque ends 38% of the UI screen height tall (30% in portrait) from whatever scale
			// it had.
			plaqueCanvasSprite.transform.localScale *= gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.38f / plaqueCanvasSprite.renderer.bounds.size.y;
		}
		else
		{
			plaqueCanvasSprite.transform.localScale *= gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.3f / plaqueCanvasSprite.renderer.bounds.size.y;
		}
		Vector3 botMiddleOfScreen = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f));
		botMiddleOfScreen.z = -10f;
		plaque.transform.position = botMiddleOfScreen;
		// Starting 52% of the plaque's height below the bottom-middle point of the screen puts it
		// just out of view.
		plaque.transform.Translate(0f, (0f - plaqueCanvasSprite.renderer.bounds.size.y) * 0.52f, 0f);
		tk2dSlicedSprite tmpSlicedSprite = pictureFrameHolder.GetComponent<tk2dSlicedSprite>();
		// The resting point is centred under the frame, with its centre 56% of the plaque's height
		// below the frame's lower bound, so the plaque hangs just under the frame.
		Vector3 endPos = new Vector3(pictureFrameHolder.transform.position.x, tmpSlicedSprite.renderer.bounds.min.y, plaque.transform.position.z);
		if (Screen.width > Screen.height)
		{
			endPos.y -= plaqueCanvasSprite.renderer.bounds.size.y * 0.56f;
		}
		else
		{
			endPos.y -= plaqueCanvasSprite.renderer.bounds.size.y * 0.56f;
		}
		plaquePosSave = endPos;
		bool doShowContinueButton2 = false;
		// doShowContinueButton2 is true when the helping hand is off or the room is the training
		// hall. The mystery masterpiece non-glory case forces it back to false.
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn)
		{
			doShowContinueButton2 = true;
		}
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall")
		{
			doShowContinueButton2 = true;
		}
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
		{
			doShowContinueButton2 = false;
			GameObject titleLabel = plaque.transform.Find("TitleLabel").gameObject;
			// In the mystery masterpiece non-glory case the title label moves to local y 17.6.
			titleLabel.transform.localPosition = new Vector3(titleLabel.transform.localPosition.x, 17.6f, titleLabel.transform.localPosition.z);
		}
		Tween mTween = DOTween.To(() => plaque.transform.position, delegate(Vector3 x)
		{
			plaque.transform.position = x;
		}, endPos, 0.35f);
		// When true, the slide ends in DoAwardRibbonsAni, which in turn shows the continue button.
		// Otherwise the slide ends straight in ShowContinueButton.
		if (doShowContinueButton2)
		{
			mTween.OnComplete(DoAwardRibbonsAni);
		}
		else
		{
			mTween.OnComplete(ShowContinueButton);
		}
		mTween.SetEase(Ease.OutQuad).Play();
		// This runs after PositionAndSetActiveRibbons, so with the helping hand on outside the
		// training hall, the ribbons it set up are hidden and a helping-hand icon is shown
		// instead.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName != "Training Hall")
		{
			plaque.transform.FindChild("HelpingHandIcon").gameObject.SetActive(value: true);
			plaqueRibbon1.SetActive(value: false);
			plaqueRibbon2.SetActive(value: false);
			plaqueRibbon3.SetActive(value: false);
		}
	}

	/// <summary>
	/// The big plaque for glory mode. It rises to 60% of the UI screen height (50% in portrait)
	/// under the frame, then runs DoAwardRibbonsAni. Its stat rows are filled in right away, while
	/// the plaque is still moving.
	/// </summary>
	public void DoPlaqueBigAni()
	{
		PositionAndSetActiveRibbons();
		plaque.SetActive(value: true);
		tk2dSprite plaqueCanvasSprite = plaque.GetComponent<tk2dSprite>();
		if (Screen.width > Screen.height)
		{
			plaqueCanvasSprite.transform.localScale *= gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.6f / plaqueCanvasSprite.renderer.bounds.size.y;
		}
		else
		{
			plaqueCanvasSprite.transform.localScale *= gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.5f / plaqueCanvasSprite.renderer.bounds.size.y;
		}
		Vector3 botMiddleOfScreen = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f));
		botMiddleOfScreen.z = -10f;
		plaque.transform.position = botMiddleOfScreen;
		plaque.transform.Translate(0f, (0f - plaqueCanvasSprite.renderer.bounds.size.y) * 0.52f, 0f);
		tk2dSlicedSprite tmpSlicedSprite = pictureFrameHolder.GetComponent<tk2dSlicedSprite>();
		Vector3 endPos = new Vector3(pictureFrameHolder.transform.position.x, tmpSlicedSprite.renderer.bounds.min.y, plaque.transform.position.z);
		if (Screen.width > Screen.height)
		{
			endPos.y -= plaqueCanvasSprite.renderer.bounds.size.y * 0.52f;
		}
		else
		{
			endPos.y -= plaqueCanvasSprite.renderer.bounds.size.y * 0.54f;
		}
		DOTween.To(() => plaque.transform.position, delegate(Vector3 x)
		{
			plaque.transform.position = x;
		}, endPos, 0.35f).SetEase(Ease.OutQuad).OnComplete(DoAwardRibbonsAni)
			.Play();
		// Minutes are clamped to 0..99 and seconds to 0..60. Example: a playing time of 125.4 s
		// gives 2 minutes and floor(125.4 - 120) = 5 seconds, formatted "2:05".
		int intPart = Mathf.FloorToInt(gameplayManager.playingTime / 60f);
		intPart = Mathf.Clamp(intPart, 0, 99);
		int floatPart = Mathf.FloorToInt(gameplayManager.playingTime - intPart * 60);
		floatPart = Mathf.Clamp(floatPart, 0, 60);
		string gameplayingTimeString = string.Format("{0:0}:{1:00}", intPart, floatPart);
		intPart = Mathf.FloorToInt(gameplayManager.GetTimerStarAwardTime() / 60f);
		intPart = Mathf.Clamp(intPart, 0, 99);
		floatPart = Mathf.FloorToInt(gameplayManager.GetTimerStarAwardTime() - intPart * 60);
		floatPart = Mathf.Clamp(floatPart, 0, 60);
		string awardTimeString = string.Format("{0:0}:{1:00}", intPart, floatPart);
		// The award target goes on the first line and the player's own value on the second. The
		// wasted-paint and X rows below use the same layout.
		string timeString = awardTimeString + "\n" + gameplayingTimeString;
		tk2dTextMesh tmpTextMesh = plaque.transform.FindChild("TimerStatsLabelWithNums").GetComponent<tk2dTextMesh>();
		tmpTextMesh.text = timeString;
		// Commit and ForceBuild rebuild the text mesh, so the bounds read next match the new text.
		// The caption is then lined up with the numbers' left edge.
		tmpTextMesh.Commit();
		tmpTextMesh.ForceBuild();
		tk2dTextMesh tmpLabelTextMesh = plaque.transform.FindChild("TimerStatsLabel").GetComponent<tk2dTextMesh>();
		tmpLabelTextMesh.transform.position = new Vector3(tmpTextMesh.renderer.bounds.min.x, tmpLabelTextMesh.transform.position.y, tmpLabelTextMesh.transform.position.z);
		tmpLabelTextMesh.Commit();
		tmpLabelTextMesh.ForceBuild();
		// The player's wasted-paint count is clamped to 0..9999 before it is shown. The X count
		// below is clamped the same way.
		string wasteString = gameplayManager.GetWastedPaintAwardNum() + "\n" + Mathf.Clamp(gameplayManager.wastedPaint, 0, 9999);
		tk2dTextMesh tmpTextMesh2 = plaque.transform.FindChild("WastedPaintStatsLabelWithNums").GetComponent<tk2dTextMesh>();
		tmpTextMesh2.text = wasteString;
		tmpTextMesh2.Commit();
		tmpTextMesh2.ForceBuild();
		tk2dTextMesh tmpLabelTextMesh2 = plaque.transform.FindChild("WastedPaintStatsLabel").GetComponent<tk2dTextMesh>();
		tmpLabelTextMesh2.transform.position = new Vector3(tmpTextMesh2.renderer.bounds.min.x, tmpLabelTextMesh2.transform.position.y, tmpLabelTextMesh2.transform.position.z);
		tmpLabelTextMesh2.Commit();
		tmpLabelTextMesh2.ForceBuild();
		string xsString = gameplayManager.GetXsUsedAwardNum() + "\n" + Mathf.Clamp(gameplayManager.numTimesAnXIsPlaced, 0, 9999);
		tk2dTextMesh tmpTextMesh3 = plaque.transform.FindChild("XsStatsLabelWithNums").GetComponent<tk2dTextMesh>();
		tmpTextMesh3.text = xsString;
		tmpTextMesh3.Commit();
		tk2dTextMesh tmpLabelTextMesh3 = plaque.transform.FindChild("XsStatsLabel").GetComponent<tk2dTextMesh>();
		tmpLabelTextMesh3.transform.position = new Vector3(tmpTextMesh3.renderer.bounds.min.x, tmpLabelTextMesh3.transform.position.y, tmpLabelTextMesh3.transform.position.z);
		tmpLabelTextMesh3.Commit();
		tmpLabelTextMesh3.ForceBuild();
	}

	/// <summary>
	/// Works in two steps. First, the painting's own difficulty sets how many ribbon slots the
	/// plaque has and where they go. Then the difficulty just played, together with earlier
	/// completions, decides which ribbons animate in as new and which show static. Example: a Pro
	/// painting played on Pro after an earlier Normal clear shows ribbon 1 static and animates
	/// ribbon 2, and ribbon 3 stays hidden.
	/// </summary>
	public void PositionAndSetActiveRibbons()
	{
		switch (paintingManager.difficultyLevelCapabilities)
		{
		// Positions come from marker children named per difficulty. Each ribbon starts on the
		// empty sprite, and the slots this difficulty does not use are marked to stay hidden.
		case GameplayCommonStuff.DifficultyLevels.NORMAL:
			plaqueRibbon1.transform.position = plaque.transform.FindChild("RibbonPosition-Normal").transform.position;
			plaqueRibbon1.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			ribbon2ShouldStayHidden = true;
			ribbon3ShouldStayHidden = true;
			break;
		case GameplayCommonStuff.DifficultyLevels.PRO:
			plaqueRibbon1.transform.position = plaque.transform.FindChild("RibbonPosition-Pro1").transform.position;
			plaqueRibbon2.transform.position = plaque.transform.FindChild("RibbonPosition-Pro2").transform.position;
			plaqueRibbon1.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			plaqueRibbon2.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			ribbon3ShouldStayHidden = true;
			ribbon1XOffsetOnScaleUp = -21f;
			ribbon2XOffsetOnScaleUp = 21f;
			break;
		case GameplayCommonStuff.DifficultyLevels.MASTER:
			plaqueRibbon1.transform.position = plaque.transform.FindChild("RibbonPosition-Master1").transform.position;
			plaqueRibbon2.transform.position = plaque.transform.FindChild("RibbonPosition-Master2").transform.position;
			plaqueRibbon3.transform.position = plaque.transform.FindChild("RibbonPosition-Master3").transform.position;
			plaqueRibbon1.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			plaqueRibbon2.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			plaqueRibbon3.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
			ribbon1XOffsetOnScaleUp = -39f;
			ribbon2XOffsetOnScaleUp = 0f;
			ribbon3XOffsetOnScaleUp = 39f;
			break;
		}
		doAniForRibbon1 = false;
		doAniForRibbon2 = false;
		doAniForRibbon3 = false;
		switch (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel)
		{
		case GameplayCommonStuff.DifficultyLevels.NORMAL:
			// In mystery masterpiece mode, every ribbon up to the played difficulty animates,
			// whatever was completed before.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
			{
				doAniForRibbon1 = true;
				SetRibbonForNotDoingRibbonAni(2);
				SetRibbonForNotDoingRibbonAni(3);
			}
			else
			{
				// Outside mystery mode, ribbon 1 animates only on a first-ever clear at any
				// difficulty, ribbon 2 only if the painting was never cleared on Pro or Master,
				// and ribbon 3 only if it was never cleared on Master.
				if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnNormal && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
				{
					doAniForRibbon1 = true;
				}
				else
				{
					SetRibbonForNotDoingRibbonAni(1);
				}
				SetRibbonForNotDoingRibbonAni(2);
				SetRibbonForNotDoingRibbonAni(3);
			}
			break;
		case GameplayCommonStuff.DifficultyLevels.PRO:
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
			{
				doAniForRibbon1 = true;
				doAniForRibbon2 = true;
				SetRibbonForNotDoingRibbonAni(3);
				break;
			}
			doAniForRibbon1 = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnNormal || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
			{
				doAniForRibbon1 = false;
				SetRibbonForNotDoingRibbonAni(1);
			}
			doAniForRibbon2 = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
			{
				doAniForRibbon2 = false;
				SetRibbonForNotDoingRibbonAni(2);
			}
			SetRibbonForNotDoingRibbonAni(3);
			break;
		case GameplayCommonStuff.DifficultyLevels.MASTER:
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
			{
				doAniForRibbon1 = true;
				doAniForRibbon2 = true;
				doAniForRibbon3 = true;
				break;
			}
			doAniForRibbon1 = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnNormal || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
			{
				doAniForRibbon1 = false;
				SetRibbonForNotDoingRibbonAni(1);
			}
			doAniForRibbon2 = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
			{
				doAniForRibbon2 = false;
				SetRibbonForNotDoingRibbonAni(2);
			}
			doAniForRibbon3 = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster)
			{
				doAniForRibbon3 = false;
				SetRibbonForNotDoingRibbonAni(3);
			}
			break;
		}
		Color medalWinColor = new Color(0.25f, 0.25f, 0.25f, 1f);
		string colorString = "prizeribbon_plainblue";
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			colorString = "prizeribbon_checkmark";
		}
		// Ribbon 1 always gets the won sprite, since finishing at any difficulty earns at least
		// the first ribbon.
		plaqueRibbon1.GetComponent<tk2dSprite>().SetSprite(colorString);
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
			{
				plaqueRibbon2.GetComponent<tk2dSprite>().SetSprite(colorString);
			}
			else
			{
				// A ribbon not earned at the played difficulty is shown dim grey (medalWinColor)
				// at a fixed small scale: 0.45 in mystery mode and 0.62 otherwise.
				plaqueRibbon2.GetComponent<tk2dSprite>().color = medalWinColor;
				plaqueRibbon2.GetComponent<tk2dSprite>().scale = Vector2.one;
				plaqueRibbon2.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
			}
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
			{
				plaqueRibbon3.GetComponent<tk2dSprite>().SetSprite(colorString);
			}
			else
			{
				plaqueRibbon3.GetComponent<tk2dSprite>().color = medalWinColor;
				plaqueRibbon3.GetComponent<tk2dSprite>().scale = Vector2.one;
				plaqueRibbon3.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
			}
		}
		else
		{
			// Outside mystery mode, ribbon 2 also shows as won if the painting was cleared on Pro
			// or Master before, even when the current run was on Normal.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
			{
				plaqueRibbon2.GetComponent<tk2dSprite>().SetSprite(colorString);
			}
			else
			{
				plaqueRibbon2.GetComponent<tk2dSprite>().color = medalWinColor;
				plaqueRibbon2.GetComponent<tk2dSprite>().scale = Vector2.one;
				plaqueRibbon2.transform.localScale = new Vector3(0.62f, 0.62f, 0.62f);
			}
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
			{
				plaqueRibbon3.GetComponent<tk2dSprite>().SetSprite(colorString);
			}
			else
			{
				plaqueRibbon3.GetComponent<tk2dSprite>().color = medalWinColor;
				plaqueRibbon3.GetComponent<tk2dSprite>().scale = Vector2.one;
				plaqueRibbon3.transform.localScale = new Vector3(0.62f, 0.62f, 0.62f);
			}
		}
	}

	/// <summary>
	/// Marks a ribbon as not animating and shows it as it is, or hides it if its slot was marked to
	/// stay hidden. ribbonNum must be 1, 2 or 3: any other value leaves tmpRibbon null, and
	/// SetActive then throws.
	/// </summary>
	private void SetRibbonForNotDoingRibbonAni(int ribbonNum)
	{
		GameObject tmpRibbon = null;
		bool tmpDoShouldStayHidden = false;
		switch (ribbonNum)
		{
		case 1:
			doAniForRibbon1 = false;
			tmpRibbon = plaqueRibbon1;
			tmpDoShouldStayHidden = ribbon1ShouldStayHidden;
			break;
		case 2:
			doAniForRibbon2 = false;
			tmpRibbon = plaqueRibbon2;
			tmpDoShouldStayHidden = ribbon2ShouldStayHidden;
			break;
		case 3:
			doAniForRibbon3 = false;
			tmpRibbon = plaqueRibbon3;
			tmpDoShouldStayHidden = ribbon3ShouldStayHidden;
			break;
		}
		if (tmpDoShouldStayHidden)
		{
			tmpRibbon.SetActive(value: false);
		}
		else
		{
			tmpRibbon.SetActive(value: true);
		}
	}

	/// <summary>
	/// Pops each ribbon flagged as new: scale up to 1.2 with a fade-in and an x spread, hold 1 s,
	/// then settle back, with each ribbon starting 0.07 s after the one before. The first animated
	/// ribbon's sequence carries the callback that moves the sequence on.
	/// </summary>
	public void DoAwardRibbonsAni()
	{
		// The resting scale is read from ribbon 1 before anything moves, and every animated ribbon
		// settles back to it.
		float xScaleToAniTo = plaqueRibbon1.transform.localScale.x;
		bool hasSetAwardAni = false;
		for (int i = 0; i < 3; i++)
		{
			// aRibbon and tmpSprite are declared inside the loop body, so the tween lambdas in
			// each pass capture that pass's ribbon, not the last one.
			GameObject aRibbon = null;
			bool doAnAni = false;
			float aXOffsetOnScaleUp = 0f;
			switch (i)
			{
			case 0:
				aRibbon = plaqueRibbon1;
				doAnAni = doAniForRibbon1;
				aXOffsetOnScaleUp = ribbon1XOffsetOnScaleUp;
				break;
			case 1:
				aRibbon = plaqueRibbon2;
				doAnAni = doAniForRibbon2;
				aXOffsetOnScaleUp = ribbon2XOffsetOnScaleUp;
				break;
			case 2:
				aRibbon = plaqueRibbon3;
				doAnAni = doAniForRibbon3;
				aXOffsetOnScaleUp = ribbon3XOffsetOnScaleUp;
				break;
			}
			if (!doAnAni)
			{
				continue;
			}
			aRibbon.SetActive(value: true);
			// Each later ribbon is pulled i units toward the camera, so overlapping enlarged
			// ribbons draw in order.
			aRibbon.transform.Translate(0f, 0f, -i);
			Tween scaleUpAni = DOTween.To(() => aRibbon.transform.localScale, delegate(Vector3 x)
			{
				aRibbon.transform.localScale = x;
			}, new Vector3(1.2f, 1.2f, 1f), 0.25f).SetEase(Ease.OutQuad);
			tk2dSprite tmpSprite = aRibbon.GetComponent<tk2dSprite>();
			Tween becomeVisibleColorAni = DOTween.To(() => tmpSprite.color, delegate(Color x)
			{
				tmpSprite.color = x;
			}, new Color(1f, 1f, 1f, 1f), 0.25f).SetEase(Ease.OutQuad);
			bool doMoveRibbonOnXWhenScaleUp = true;
			// When a Master painting is played on Normal, the ribbons grow in place with no x
			// spread.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.NORMAL && paintingManager.difficultyLevelCapabilities == GameplayCommonStuff.DifficultyLevels.MASTER)
			{
				doMoveRibbonOnXWhenScaleUp = false;
			}
			Tween mPositionXTween = null;
			if (doMoveRibbonOnXWhenScaleUp)
			{
				mPositionXTween = DOTween.To(() => aRibbon.transform.localPosition, delegate(Vector3 x)
				{
					aRibbon.transform.localPosition = x;
				}, new Vector3(aRibbon.transform.localPosition.x + aXOffsetOnScaleUp, aRibbon.transform.localPosition.y, aRibbon.transform.localPosition.z), 0.25f).SetEase(Ease.OutQuad);
			}
			Tween scaleDownAni = DOTween.To(() => aRibbon.transform.localScale, delegate(Vector3 x)
			{
				aRibbon.transform.localScale = x;
			}, new Vector3(xScaleToAniTo, xScaleToAniTo, xScaleToAniTo), 0.3f).SetEase(plaqueRibbonAniCurve);
			Tween mPositionXTween2 = null;
			if (doMoveRibbonOnXWhenScaleUp)
			{
				// The return target is built from the local position captured when this tween is
				// created, before the outward slide runs, so the ribbon ends exactly where it
				// started.
				mPositionXTween2 = DOTween.To(() => aRibbon.transform.localPosition, delegate(Vector3 x)
				{
					aRibbon.transform.localPosition = x;
				}, new Vector3(aRibbon.transform.localPosition.x, aRibbon.transform.localPosition.y, aRibbon.transform.localPosition.z), 0.3f).SetEase(plaqueRibbonAniCurve);
			}
			Sequence theSeq = DOTween.Sequence();
			// Example: ribbon index 0 grows for 0.25 s, holds to 1.25 s and settles by 1.55 s,
			// when its callback fires. Ribbon index 2 starts at 0.14 s and settles by 1.69 s.
			theSeq.AppendInterval(i * 0.07f);
			float startInsertTime = theSeq.Duration();
			theSeq.Append(scaleUpAni);
			theSeq.Insert(startInsertTime, becomeVisibleColorAni);
			if (doMoveRibbonOnXWhenScaleUp)
			{
				theSeq.Insert(startInsertTime, mPositionXTween);
			}
			theSeq.AppendInterval(1f);
			startInsertTime = theSeq.Duration();
			theSeq.Insert(startInsertTime, scaleDownAni);
			if (doMoveRibbonOnXWhenScaleUp)
			{
				theSeq.Insert(startInsertTime, mPositionXTween2);
			}
			// Only the first animated ribbon gets the callback: DoGloryAnis in glory mode,
			// otherwise ShowContinueButton.
			if (!hasSetAwardAni)
			{
				if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
				{
					theSeq.AppendCallback(DoGloryAnis);
				}
				else
				{
					theSeq.AppendCallback(ShowContinueButton);
				}
				hasSetAwardAni = true;
			}
			theSeq.Play();
			AddPulseForeverAniToRibbon(aRibbon, 0f);
		}
		// If no ribbon animated, the callback never ran, so outside mystery mode the continue
		// button is shown at once.
		if (!hasSetAwardAni && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			ShowContinueButton();
		}
	}

	/// <summary>
	/// Starts an endless yoyo between the object's current scale and 6% larger, 0.3 s each way,
	/// after 2 s plus extraDelay. The target is taken when this is called. Example: a scale of 0.5
	/// pulses between 0.5 and 0.53.
	/// </summary>
	private void AddPulseForeverAniToRibbon(GameObject theGameObj, float extraDelay)
	{
		DOTween.To(() => theGameObj.transform.localScale, delegate(Vector3 x)
		{
			theGameObj.transform.localScale = x;
		}, new Vector3(theGameObj.transform.localScale.x * 1.06f, theGameObj.transform.localScale.y * 1.06f, theGameObj.transform.localScale.z * 1.06f), 0.3f).SetDelay(2f + extraDelay)
			.SetEase(Ease.OutQuad)
			.SetLoops(-1, LoopType.Yoyo)
			.Play();
	}

	/// <summary>
	/// Glory mode only: plays the three award groups (timer, wasted paint, Xs) 1.3 s apart. A won
	/// group pops its ribbon and flashes its giant label before its stats fade in. A group not won
	/// shows a dim empty ribbon and fades its stats in slowly. The continue button waits for the
	/// third group.
	/// </summary>
	public void DoGloryAnis()
	{
		// Every won ribbon settles back to the RibbonTimer child's current x scale.
		float xScaleToAniTo = plaque.transform.FindChild("RibbonTimer").localScale.x;
		float offsetInTimeForFadeinGroup = 1.3f;
		bool hasSetAwardAni = false;
		for (int i = 0; i < 3; i++)
		{
			GameObject aRibbon = null;
			GameObject aGiantTextLabel = null;
			GameObject aStatsLabel = null;
			GameObject aWithNumsStatsLabel = null;
			bool wasWon = false;
			switch (i)
			{
			case 0:
				aRibbon = plaque.transform.FindChild("RibbonTimer").gameObject;
				aGiantTextLabel = plaque.transform.FindChild("BeatTheClockLabel").gameObject;
				aStatsLabel = plaque.transform.FindChild("TimerStatsLabel").gameObject;
				aWithNumsStatsLabel = plaque.transform.FindChild("TimerStatsLabelWithNums").gameObject;
				wasWon = wonBeatTheTimer;
				break;
			case 1:
				aRibbon = plaque.transform.FindChild("RibbonWastedPaint").gameObject;
				aGiantTextLabel = plaque.transform.FindChild("PrecisionPaintingLabel").gameObject;
				aStatsLabel = plaque.transform.FindChild("WastedPaintStatsLabel").gameObject;
				aWithNumsStatsLabel = plaque.transform.FindChild("WastedPaintStatsLabelWithNums").gameObject;
				wasWon = wonPrecisionPainting;
				break;
			case 2:
				aRibbon = plaque.transform.FindChild("RibbonXs").gameObject;
				aGiantTextLabel = plaque.transform.FindChild("XtraAwesomeLabel").gameObject;
				aStatsLabel = plaque.transform.FindChild("XsStatsLabel").gameObject;
				aWithNumsStatsLabel = plaque.transform.FindChild("XsStatsLabelWithNums").gameObject;
				wasWon = wonXtraAwesome;
				break;
			}
			if (wasWon)
			{
				aRibbon.SetActive(value: true);
				Tween scaleUpAni3 = DOTween.To(() => aRibbon.transform.localScale, delegate(Vector3 x)
				{
					aRibbon.transform.localScale = x;
				}, new Vector3(0.85f, 0.85f, 1f), 0.25f).SetEase(Ease.OutQuad);
				tk2dSprite tmpSprite2 = aRibbon.GetComponent<tk2dSprite>();
				tmpSprite2.color = new Color(1f, 1f, 1f, 0f);
				Tween becomeVisibleColorAni = DOTween.To(() => tmpSprite2.color, delegate(Color x)
				{
					tmpSprite2.color = x;
				}, new Color(1f, 1f, 1f, 1f), 0.25f).SetEase(Ease.OutQuad);
				// A won ribbon slides 15 units right while it grows. The return tween's target was
				// captured before the slide, so the ribbon comes back to its start.
				Tween mPositionXTween = DOTween.To(() => aRibbon.transform.localPosition, delegate(Vector3 x)
				{
					aRibbon.transform.localPosition = x;
				}, new Vector3(aRibbon.transform.localPosition.x + 15f, aRibbon.transform.localPosition.y, aRibbon.transform.localPosition.z), 0.25f).SetEase(Ease.OutQuad);
				Tween mPositionXTween2 = DOTween.To(() => aRibbon.transform.localPosition, delegate(Vector3 x)
				{
					aRibbon.transform.localPosition = x;
				}, new Vector3(aRibbon.transform.localPosition.x, aRibbon.transform.localPosition.y, aRibbon.transform.localPosition.z), 0.3f).SetEase(plaqueRibbonAniCurve);
				Tween scaleDownAni3 = DOTween.To(() => aRibbon.transform.localScale, delegate(Vector3 x)
				{
					aRibbon.transform.localScale = x;
				}, new Vector3(xScaleToAniTo, xScaleToAniTo, xScaleToAniTo), 0.3f).SetEase(plaqueRibbonAniCurve);
				Sequence ribbonSeq = DOTween.Sequence();
				ribbonSeq.AppendInterval(i * offsetInTimeForFadeinGroup);
				float startInsertTime = ribbonSeq.Duration();
				ribbonSeq.Append(scaleUpAni3);
				ribbonSeq.Insert(startInsertTime, becomeVisibleColorAni);
				ribbonSeq.Insert(startInsertTime, mPositionXTween);
				ribbonSeq.AppendInterval(1f);
				startInsertTime = ribbonSeq.Duration();
				ribbonSeq.Insert(startInsertTime, scaleDownAni3);
				ribbonSeq.Insert(startInsertTime, mPositionXTween2);
				ribbonSeq.Play();
				// The pulse delay adds the same group offset, so each won ribbon starts pulsing 2
				// s after its own group begins.
				AddPulseForeverAniToRibbon(aRibbon, i * offsetInTimeForFadeinGroup);
			}
			else
			{
				aRibbon.SetActive(value: true);
				aRibbon.transform.localScale = new Vector3(0.68f, 0.68f, 0.68f);
				Color medalWinColor = new Color(0.25f, 0.25f, 0.25f, 1f);
				aRibbon.GetComponent<tk2dSprite>().SetSprite("prizeribbon_empty");
				aRibbon.GetComponent<tk2dSprite>().color = medalWinColor;
				tk2dSprite tmpSprite = aRibbon.GetComponent<tk2dSprite>();
				// A ribbon that was not won fades from transparent to dim grey over 0.65 s,
				// starting at its group's offset.
				tmpSprite.color = new Color(0.25f, 0.25f, 0.25f, 0f);
				DOTween.To(() => tmpSprite.color, delegate(Color x)
				{
					tmpSprite.color = x;
				}, new Color(0.25f, 0.25f, 0.25f, 1f), 0.65f).SetEase(Ease.OutQuad)
					.SetDelay(i * offsetInTimeForFadeinGroup)
					.Play();
			}
			aGiantTextLabel.SetActive(value: true);
			aGiantTextLabel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			tk2dTextMesh aGiantLabelTk2dTextMesh = aGiantTextLabel.GetComponent<tk2dTextMesh>();
			aGiantLabelTk2dTextMesh.color = new Color(aGiantLabelTk2dTextMesh.color.r, aGiantLabelTk2dTextMesh.color.g, aGiantLabelTk2dTextMesh.color.b, 0f);
			aStatsLabel.SetActive(value: true);
			tk2dTextMesh aStatsLabelTk2dTextMesh = aStatsLabel.GetComponent<tk2dTextMesh>();
			aStatsLabelTk2dTextMesh.color = new Color(aStatsLabelTk2dTextMesh.color.r, aStatsLabelTk2dTextMesh.color.g, aStatsLabelTk2dTextMesh.color.b, 0f);
			aWithNumsStatsLabel.SetActive(value: true);
			tk2dTextMesh aStatsLabelTk2dTextMesh2 = aWithNumsStatsLabel.GetComponent<tk2dTextMesh>();
			aStatsLabelTk2dTextMesh2.color = new Color(aStatsLabelTk2dTextMesh2.color.r, aStatsLabelTk2dTextMesh2.color.g, aStatsLabelTk2dTextMesh2.color.b, 0f);
			Tween parentUpScaleTween = DOTween.To(() => aGiantTextLabel.transform.localScale, delegate(Vector3 x)
			{
				aGiantTextLabel.transform.localScale = x;
			}, new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.OutQuad);
			aGiantLabelTk2dTextMesh.color = new Color(aGiantLabelTk2dTextMesh.color.r, aGiantLabelTk2dTextMesh.color.g, aGiantLabelTk2dTextMesh.color.b, 0f);
			// tk2d text meshes have a second colour, color2, so both colours are faded to keep the
			// whole label fading in step.
			aGiantLabelTk2dTextMesh.color2 = new Color(aGiantLabelTk2dTextMesh.color2.r, aGiantLabelTk2dTextMesh.color2.g, aGiantLabelTk2dTextMesh.color2.b, 0f);
			Tween setVisibleAni = DOTween.To(() => aGiantLabelTk2dTextMesh.color, delegate(Color x)
			{
				aGiantLabelTk2dTextMesh.color = x;
			}, new Color(aGiantLabelTk2dTextMesh.color.r, aGiantLabelTk2dTextMesh.color.g, aGiantLabelTk2dTextMesh.color.b, 1f), 0.25f).SetEase(Ease.OutQuad);
			Tween setVisibleAni2 = DOTween.To(() => aGiantLabelTk2dTextMesh.color2, delegate(Color x)
			{
				aGiantLabelTk2dTextMesh.color2 = x;
			}, new Color(aGiantLabelTk2dTextMesh.color2.r, aGiantLabelTk2dTextMesh.color2.g, aGiantLabelTk2dTextMesh.color2.b, 1f), 0.25f).SetEase(Ease.OutQuad);
			Tween fadeAway = DOTween.To(() => aGiantLabelTk2dTextMesh.color, delegate(Color x)
			{
				aGiantLabelTk2dTextMesh.color = x;
			}, new Color(aGiantLabelTk2dTextMesh.color.r, aGiantLabelTk2dTextMesh.color.g, aGiantLabelTk2dTextMesh.color.b, 0f), 0.25f).SetEase(Ease.OutQuad);
			Tween fadeAway2 = DOTween.To(() => aGiantLabelTk2dTextMesh.color2, delegate(Color x)
			{
				aGiantLabelTk2dTextMesh.color2 = x;
			}, new Color(aGiantLabelTk2dTextMesh.color2.r, aGiantLabelTk2dTextMesh.color2.g, aGiantLabelTk2dTextMesh.color2.b, 0f), 0.25f).SetEase(Ease.OutQuad);
			aStatsLabelTk2dTextMesh.color = new Color(aStatsLabelTk2dTextMesh.color.r, aStatsLabelTk2dTextMesh.color.g, aStatsLabelTk2dTextMesh.color.b, 0f);
			float timeToComeIn = 0.35f;
			// Stats fade in over 0.35 s after a won flash, or slowly over 1 s when the award was
			// not won.
			if (!wasWon)
			{
				timeToComeIn = 1f;
			}
			Tween setStatsVisibleAni = DOTween.To(() => aStatsLabelTk2dTextMesh.color, delegate(Color x)
			{
				aStatsLabelTk2dTextMesh.color = x;
			}, new Color(aStatsLabelTk2dTextMesh.color.r, aStatsLabelTk2dTextMesh.color.g, aStatsLabelTk2dTextMesh.color.b, 1f), timeToComeIn).SetEase(Ease.OutQuad);
			aStatsLabelTk2dTextMesh2.color = new Color(aStatsLabelTk2dTextMesh2.color.r, aStatsLabelTk2dTextMesh2.color.g, aStatsLabelTk2dTextMesh2.color.b, 0f);
			timeToComeIn = 0.35f;
			if (!wasWon)
			{
				timeToComeIn = 1f;
			}
			Tween setStatsVisibleAni2 = DOTween.To(() => aStatsLabelTk2dTextMesh2.color, delegate(Color x)
			{
				aStatsLabelTk2dTextMesh2.color = x;
			}, new Color(aStatsLabelTk2dTextMesh2.color.r, aStatsLabelTk2dTextMesh2.color.g, aStatsLabelTk2dTextMesh2.color.b, 1f), timeToComeIn).SetEase(Ease.OutQuad);
			if (wasWon)
			{
				// Example for a won third group (i = 2): it starts at 2.6 s, grows and fades in by
				// 2.85 s, holds to 3.85 s, fades out by 4.1 s, and its stats are in by 4.45 s,
				// when ShowContinueButton runs.
				Sequence theSeq = DOTween.Sequence();
				theSeq.AppendInterval(i * offsetInTimeForFadeinGroup);
				float startInsertTime = theSeq.Duration();
				theSeq.Append(parentUpScaleTween);
				theSeq.Insert(startInsertTime, setVisibleAni);
				theSeq.Insert(startInsertTime, setVisibleAni2);
				theSeq.AppendInterval(1f);
				startInsertTime = theSeq.Duration();
				theSeq.Insert(startInsertTime, fadeAway);
				theSeq.Insert(startInsertTime, fadeAway2);
				startInsertTime = theSeq.Duration();
				theSeq.Insert(startInsertTime, setStatsVisibleAni);
				theSeq.Insert(startInsertTime, setStatsVisibleAni2);
				if (i == 2 && !hasSetAwardAni)
				{
					theSeq.AppendCallback(ShowContinueButton);
					hasSetAwardAni = true;
				}
				theSeq.Play();
				continue;
			}
			// A group that was not won skips the giant label. Example at i = 2: stats fade in from
			// 2.6 s to 3.6 s, and then the continue button appears.
			aGiantTextLabel.SetActive(value: false);
			Sequence theSeq2 = DOTween.Sequence();
			theSeq2.AppendInterval(i * offsetInTimeForFadeinGroup);
			float startInsertTime2 = theSeq2.Duration();
			theSeq2.Insert(startInsertTime2, setStatsVisibleAni);
			theSeq2.Insert(startInsertTime2, setStatsVisibleAni2);
			if (i == 2 && !hasSetAwardAni)
			{
				theSeq2.AppendCallback(ShowContinueButton);
				hasSetAwardAni = true;
			}
			theSeq2.Play();
		}
	}

	/// <summary>
	/// The end point of every plaque path. It shows the plaque's button, ends the input lock from
	/// StartEndOfLevelAni and submits achievement progress. It then slides in a tip (normal play)
	/// or a no-X label (mystery masterpieces).
	/// </summary>
	public void ShowContinueButton()
	{
		plaqueContinueButton.SetActive(value: true);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = true;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SubmitAllAchievementProgressesToServer();
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
		{
			tipsLabel.GetComponent<tk2dTextMesh>().scale = new Vector3(0.23f, 0.23f, 0.23f);
			tipsLabel.GetComponent<tk2dTextMesh>().wordWrapWidth = 328;
			if (Screen.height > Screen.width)
			{
				tipsLabel.GetComponent<tk2dTextMesh>().scale = new Vector3(0.26f, 0.26f, 0.26f);
				tipsLabel.GetComponent<tk2dTextMesh>().wordWrapWidth = 328;
			}
			// tipsIndex is used as is, with no range check, so it must lie within the 15 tips set
			// in Awake.
			string tipString = tipsStringsArray[ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex];
			tipString = tipString.Replace("/n", "\n");
			tipsLabel.GetComponent<tk2dTextMesh>().text = tipString;
			tipsLabel.SetActive(value: true);
			Vector3 botMiddleOfScreen = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f));
			botMiddleOfScreen.z = -10f;
			tipsLabel.transform.position = botMiddleOfScreen;
			// The tip starts 52% of its height below the bottom-middle of the screen. It rises to
			// 57% of its height above it, with an OutBack overshoot over 0.42 s.
			tipsLabel.transform.Translate(0f, (0f - tipsLabel.renderer.bounds.size.y) * 0.52f, 0f);
			Vector3 endPointPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f));
			endPointPos.y += tipsLabel.renderer.bounds.size.y * 0.57f;
			endPointPos.z = -10f;
			DOTween.To(() => tipsLabel.transform.position, delegate(Vector3 x)
			{
				tipsLabel.transform.position = x;
			}, endPointPos, 0.42f).SetEase(Ease.OutBack)
				.Play();
		}
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
		{
			if (!gameplayManager.liftedFinger)
			{
				noXsLabel.GetComponent<tk2dTextMesh>().text = "No X's!\nNo Lift!";
				// maxChars is raised to the length of the longer text, so the text mesh has room
				// for every character of the two-line message.
				noXsLabel.GetComponent<tk2dTextMesh>().maxChars = noXsLabel.GetComponent<tk2dTextMesh>().text.Length;
			}
			// The label only appears when no X was placed. The lift wording above only changes
			// what it says.
			if (gameplayManager.numTimesAnXIsPlaced == 0)
			{
				noXsLabel.SetActive(value: true);
				// In landscape, the label slides in from the screen's right edge to just right of
				// the plaque, 20% up its height. In portrait, it rises from the bottom centre to
				// just below the plaque, anchored at its top and drawn smaller.
				Vector3 startPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1f, 0.5f, 0f)).x, plaque.renderer.bounds.min.y + plaque.renderer.bounds.size.y * 0.2f, -10f);
				if (Screen.height > Screen.width)
				{
					startPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f)).x, gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f)).y, -10f);
				}
				noXsLabel.transform.position = startPos;
				Vector3 endPos = new Vector3(plaque.renderer.bounds.max.x + plaque.renderer.bounds.size.x * 0.02f, plaque.renderer.bounds.min.y + plaque.renderer.bounds.size.y * 0.2f, -10f);
				if (Screen.height > Screen.width)
				{
					endPos = new Vector3(startPos.x, plaque.renderer.bounds.min.y - plaque.renderer.bounds.size.x * 0.02f, -10f);
					noXsLabel.GetComponent<tk2dTextMesh>().anchor = TextAnchor.UpperCenter;
					noXsLabel.GetComponent<tk2dTextMesh>().scale = new Vector3(0.65f, 0.65f, 0.65f);
				}
				DOTween.To(() => noXsLabel.transform.position, delegate(Vector3 x)
				{
					noXsLabel.transform.position = x;
				}, endPos, 0.28f).SetEase(Ease.OutQuad)
					.Play();
			}
		}
	}

	/// <summary>
	/// Replaces the main plaque with the unlocked-room plaque. The new plaque slides in from the
	/// right to the screen centre at the main plaque's height while the main plaque slides off to
	/// the left, both in 0.27 s, and the title pulses forever.
	/// </summary>
	private void UnlockedNewRoomPlaqueAni()
	{
		MasterAudio.PlaySound("simple_chime");
		tipsLabel.SetActive(value: false);
		plaqueUnlockedNewRoom.SetActive(value: true);
		plaqueUnlockedNewRoom.transform.FindChild("TitleLabel2").GetComponent<tk2dTextMesh>().text = unlockedRoomName;
		// Scales the plaque so it ends 35% of the UI screen height tall (30% in portrait),
		// starting from its current scale.
		float scaleVal = gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.35f / plaqueUnlockedNewRoom.renderer.bounds.size.y;
		if (Screen.height > Screen.width)
		{
			scaleVal = gameplayManager.uiTk2dCamera.ScreenExtents.size.y * 0.3f / plaqueUnlockedNewRoom.renderer.bounds.size.y;
		}
		plaqueUnlockedNewRoom.transform.localScale *= scaleVal;
		Vector3 botMiddleOfScreen = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0f));
		Vector3 moveToPoint = new Vector3(botMiddleOfScreen.x, plaque.transform.position.y, plaqueUnlockedNewRoom.transform.position.z);
		// The start x is the right edge of the viewport plus 52% of the main plaque's width, which
		// is used to push the new plaque off screen.
		plaqueUnlockedNewRoom.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(Vector3.one).x + plaque.renderer.bounds.size.x * 0.52f, moveToPoint.y, moveToPoint.z);
		DOTween.To(() => plaqueUnlockedNewRoom.transform.position, delegate(Vector3 x)
		{
			plaqueUnlockedNewRoom.transform.position = x;
		}, moveToPoint, 0.27f).SetEase(Ease.OutQuad)
			.Play();
		Vector3 moveToPoint2 = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(Vector3.zero).x - plaque.renderer.bounds.size.x * 0.52f, plaque.transform.position.y, plaque.transform.position.z);
		DOTween.To(() => plaque.transform.position, delegate(Vector3 x)
		{
			plaque.transform.position = x;
		}, moveToPoint2, 0.27f).SetEase(Ease.OutQuad)
			.Play();
		GameObject titleObj = plaqueUnlockedNewRoom.transform.FindChild("TitleLabel").gameObject;
		// SetRelative makes the target an added 0.04 on x and y, so the title yoyos between its
		// own scale and slightly larger, every 0.35 s, with no end.
		DOTween.To(() => titleObj.transform.localScale, delegate(Vector3 x)
		{
			titleObj.transform.localScale = x;
		}, new Vector3(0.04f, 0.04f, 0f), 0.35f).SetRelative().SetEase(Ease.InOutSine)
			.SetLoops(-1, LoopType.Yoyo)
			.Play();
	}

	/// <summary>
	/// Disables this button's UI item first, so neither a tap nor Update's SimulateClick can
	/// trigger it twice, then hands off to the shared handler.
	/// </summary>
	public void ContinueButtonPressed_FromNewHallPlaque()
	{
		plaqueUnlockedNewRoomContinueButton.GetComponent<tk2dUIItem>().enabled = false;
		ContinueButtonPressed();
	}

	/// <summary>
	/// Every press deactivates the grid and clue managers. The first press shows the unlocked-room
	/// plaque if one is due. Otherwise the photographers animation runs if that flag is set.
	/// Otherwise the scene is left, and only that last path sets the guard that blocks later
	/// presses.
	/// </summary>
	public void ContinueButtonPressed()
	{
		if (continueButtonWasPressed)
		{
			return;
		}
		gridcelsManager.gameObject.SetActive(value: false);
		numbercluesManager.gameObject.SetActive(value: false);
		if (doUnlockedNewRoomAni)
		{
			doUnlockedNewRoomAni = false;
			UnlockedNewRoomPlaqueAni();
		}
		else if (doRoomCompletedPhotographersAni)
		{
			plaque.SetActive(value: false);
			plaqueUnlockedNewRoom.SetActive(value: false);
			tipsLabel.SetActive(value: false);
			// The plaques and the tip are hidden before the photographers coroutine starts. The
			// coroutine runs on this component.
			StartCoroutine(photographersManager.StartPhotographersAni());
		}
		else
		{
			continueButtonWasPressed = true;
			if (plaqueContinueButton.activeSelf)
			{
				plaqueContinueButton.GetComponent<tk2dUIItem>().enabled = false;
			}
			// Stops every running DOTween tween, including the endless ribbon and title pulses,
			// before the scene is left.
			DOTween.KillAll();
			// Mystery masterpieces return to the halls scene and normal paintings to level select.
			// In both cases the achievements scene comes first when any achievement was just won,
			// and the return scene is stored for it to use.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
			{
				ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = "Halls_tk2d";
				if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count > 0)
				{
					gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
					Application.LoadLevel("Achievements_tk2d");
				}
				else
				{
					gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
					Application.LoadLevel("Halls_tk2d");
				}
			}
			else
			{
				ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = "LevelSelect_tk2d";
				if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count > 0)
				{
					gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
					Application.LoadLevel("Achievements_tk2d");
					return;
				}
				if (gameplayManager.playAnAdAtTheEndOfTheLevel)
				{
					bool showAd = false;
					// An ad is allowed if none has been recorded yet (stored time 0) or if more
					// than 600 s of Time.time have passed since the last one.
					if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.timeWhenAdWasShown == 0f || Time.time - ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.timeWhenAdWasShown > 600f)
					{
						showAd = true;
					}
					if (!showAd)
					{
						print("**AD Stuff - NOT enough time has passed to play an ad:" + (Time.time - ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.timeWhenAdWasShown));
					}
					if (showAd)
					{
						print("**AD Stuff - playing an ad.");
						// If an ad is ready, the show time is recorded, the music stopped and the
						// button hidden, and the method returns without loading a scene. If no ad
						// is ready, the code falls through to the normal level-select transition.
						if (HZInterstitialAd.IsAvailable())
						{
							ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.timeWhenAdWasShown = Time.time;
							gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
							PlaylistController aPlayListController = PlaylistController.Instances[0];
							aPlayListController.StopPlaylist();
							plaqueContinueButton.SetActive(value: false);
							HZInterstitialAd.Show();
							return;
						}
					}
				}
				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
				// Uses a 0.35 s transition to level select and passes the main camera's aspect
				// ratio.
				ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.35f, Camera.main.aspect);
			}
		}
	}
}
