/*
 * Drives an in-game tutorial for painting puzzles on a gridcel board. A PlayMaker FSM is chosen
 * per painting title and advanced by "Go to next state" and "Go to next substate" events. A
 * scripted hand, an arrow, speech and splat bubbles and pooled highlight sprites are animated with
 * DOTween and tagged with "tut..." ids, so pause, resume and kill work through those ids. While
 * the player is allowed to act, allowed-cell lists with a paint or X mode check each touched
 * gridcel and track completion. CreateMyStuff must run before ResetTutorial, because it fills the
 * sprite pool and the cached bubble positions that the reset and the animations read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class TutorialManager : MonoBehaviour
{
	private const int hotweenGridcelAni_intID = 100006;
	private const int hotweenArrowAni_intID = 100007;
	private const int hotweenArrowSeqAni_intID = 100008;
	private const int hotweenNumberclueAni_intID = 100009;
	private const int hotweenAGirlWithAPonytailHandPaintingSeq_intID = 100010;

	
	/// <summary>
	/// The painting-specific FSM that receives every event; SetTutorialFSM points it at one of the
	/// seven fields below, and it stays null or unchanged if no title matches.
	/// </summary>
	public PlayMakerFSM tutorial_current;
	public PlayMakerFSM tutorial_sunflower;
	public PlayMakerFSM tutorial_sunriseAtTheBeach;
	public PlayMakerFSM tutorial_frankensteinsMonster;
	public PlayMakerFSM tutorial_volcanoIsland;
	public PlayMakerFSM tutorial_aGirlWithAPonytail;
	public PlayMakerFSM tutorial_highHeel;
	public PlayMakerFSM tutorial_ostrich;
	
	/// <summary>
	/// Parent of all tutorial visuals; CreateMyStuff and ResetTutorial switch it on while they work
	/// and switch it off again before returning.
	/// </summary>
	public GameObject tutorialGraphics; 
	public GameObject hand; 
	public GameObject textLabel; 
	public GameObject arrow; 
	public GameObject voiceBubble; 
	public GameObject splatBubble; 
	public tk2dSprite artistHead; 
	public tk2dTextMesh splatBubbleLabel;
	public GameObject buttonContinue; 
	/// <summary>
	/// Cleared on every ResetTutorial; nothing else in this class reads or sets it.
	/// </summary>
	public bool disallowClicksOnPaintAndXButtons; 
	/// <summary>
	/// While true, Update ignores continue input; PauseTutorial and UnPauseTutorial set it together
	/// with pausing or playing the tagged tweens.
	/// </summary>
	public bool tutorialIsPaused;
	/// <summary>
	/// Chooses whether Update advances on release of SelectOrPaint (true) or on press of
	/// SelectOrPaint or Space (false).
	/// </summary>
	public bool useKeyboardOnUp;
	
	public GridcelsManager gridcelsManager; 
	public GameplayManager gameplayManager; 
	private NumbercluesManager numbercluesManager;
	private GeneralStuff generalStuff;
	private ZalvozoTypewriterEffect typewriterScript;
	private PlayerActionsZalvozo playerActionsZalvozo;
	/// <summary>
	/// Tracks whether the hand sprite is at its pressed 0.75 scale, so consecutive paint or X calls
	/// skip the shrink tween and act at once.
	/// </summary>
	private bool handIsScaledDown;

	/// <summary>
	/// Target indices for PaintGridcel and XaGridcel, stored here because those run as no-argument
	/// tween OnComplete callbacks.
	/// </summary>
	private int gridcelToPaintX;
	private int gridcelToPaintY;
	private int gridcelToXX;
	private int gridcelToXY;

	/// <summary>
	/// Pool source: CreateMyStuff makes 15 highlight copies (indices 0 to 14) and 10 questionmark
	/// copies (indices 15 to 24) from these two prefabs.
	/// </summary>
	public tk2dSprite gridcelTutorialHighlight_prefab;
	public tk2dSprite gridcelQuestionmark_prefab;

	/// <summary>
	/// When false, UnhideContinueButton does nothing, so the FSM can finish typing text without
	/// offering the continue button.
	/// </summary>
	public bool allowShowingOfContinueButtonAfterTypewriter = true;

	/// <summary>
	/// True while only the scripted hand may act; it makes IsThisAValidGridcelToPaint accept any
	/// cell and makes the player-tracking methods ignore calls. AllowPlayerToPaint sets it to the
	/// inverse of its argument.
	/// </summary>
	public bool onlyAllowHandToPaint = true;

	/// <summary>
	/// Cells, as (x, y) gridcel indices, that the current step lets the player paint or X; each
	/// SetAllowedGridcels_ method clears and refills it.
	/// </summary>
	private List<Vector2> allowedGridcelsForPaintingOrXing = new List<Vector2>();
	/// <summary>
	/// Cells the player has completed in the current step, compared by count with the allowed list
	/// to detect completion.
	/// </summary>
	private List<Vector2> playerPaintedOrXdGridcels = new List<Vector2>();
	/// <summary>
	/// Pool of 25 sprites shared by every highlight and questionmark animation, addressed by fixed
	/// indices in the sequences below.
	/// </summary>
	private List<tk2dSprite> gridcelSpritesForHighlights = new List<tk2dSprite>();

	/// <summary>
	/// 'p' makes the tracker count cells that became FULL, 'x' cells that became X; other values
	/// make nothing count.
	/// </summary>
	public 	char trackPaintOrXByPlayer = 'p';

	/// <summary>
	/// When true, GoToNextState hides the continue button and UnscaleHand's completion also fires
	/// GoToNextState.
	/// </summary>
	public 	bool goToNextStateOnHandActions = true;

	/// <summary>
	/// Target scale of the splat bubble pop-in; CreateMyStuff sets it to (1, 1, 1).
	/// </summary>
	private Vector3 splatBubbleDefaultScale;

	public float tempFloat;
	public float tempFloat2;

	/// <summary>
	/// Duration of one questionmark fade leg; with four yoyo loops one block animation lasts 4 ×
	/// 0.35 = 1.4 s, and the sequences wait 3.97 × 0.35 ≈ 1.39 s between waves.
	/// </summary>
	private float questionmarkBlockAniTime = 0.35f;

	/// <summary>
	/// Voice bubble spots in UI-camera world space, one set per orientation; CreateMyStuff fills
	/// them and MoveVoiceBubble picks one by letter and by Screen.width &gt; Screen.height.
	/// </summary>
	private Vector3 voiceBubblePos_LandscapeA = new Vector3();
	private Vector3 voiceBubblePos_LandscapeB = new Vector3();
	private Vector3 voiceBubblePos_PortraitA = new Vector3();
	private Vector3 voiceBubblePos_PortraitB = new Vector3();
	private Vector3 voiceBubblePos_LandscapeC = new Vector3();
	private Vector3 voiceBubblePos_PortraitC = new Vector3();
	private Vector3 voiceBubblePos_LandscapeD = new Vector3();
	private Vector3 voiceBubblePos_PortraitD = new Vector3();

	/// <summary>
	/// Splat bubble spots, likewise one per orientation, picked by MoveSplatBubble.
	/// </summary>
	private Vector3 splatBubblePosA_Landscape = new Vector3();
	private Vector3 splatBubblePosA_Portrait = new Vector3();
	private Vector3 splatBubblePosB_Landscape = new Vector3();
	private Vector3 splatBubblePosB_Portrait = new Vector3();
	private Vector3 splatBubblePosC_Landscape = new Vector3();
	private Vector3 splatBubblePosC_Portrait = new Vector3();
	
	/// <summary>
	/// Fetches the player actions unconditionally because Update reads them on every frame; every
	/// other lookup is skipped when the tutorial is off, leaving those references null.
	/// </summary>
	void Awake()
	{
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		
		if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
		{
			return;
		}

		// Scene objects are found by exact name, so renaming "GeneralStuff" or
		// "NumbercluesManager" in the scene would break these lookups.
		generalStuff = GameObject.Find("GeneralStuff").GetComponent<GeneralStuff>();
		numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
	
		typewriterScript = textLabel.GetComponent<ZalvozoTypewriterEffect>();

		// All painting FSMs start disabled, so none runs until StartTutorialGeneral enables the
		// one chosen by SetTutorialFSM.
		DisableTutorialFSMs();
		tutorialGraphics.SetActive(false);
	}


	/// <summary>
	/// Releases references held by this component and destroys the PlayMaker FSM components it
	/// points at, so none of them outlive this manager.
	/// </summary>
	void OnDestroy()
	{
		gameplayManager = null;
		numbercluesManager = null;
		generalStuff = null;
		gridcelsManager = null;
		gameplayManager = null;
		buttonContinue = null;
		splatBubbleLabel = null;
		artistHead = null;
		splatBubble = null;
		voiceBubble = null;
		arrow = null;
		textLabel = null;
		hand = null;
		allowedGridcelsForPaintingOrXing = null;
		playerPaintedOrXdGridcels = null;
		typewriterScript = null;
		gridcelTutorialHighlight_prefab = null;
		gridcelQuestionmark_prefab = null;


		// Only the list slots are cleared; the instantiated sprite objects themselves are not
		// destroyed here.
		for(int i = 0; i < gridcelSpritesForHighlights.Count; i++)
		{
			gridcelSpritesForHighlights[i] = null;
		}
		gridcelSpritesForHighlights = null;


		Destroy(tutorial_aGirlWithAPonytail);
		Destroy(tutorial_current);
		Destroy(tutorial_frankensteinsMonster);
		Destroy(tutorial_highHeel);
		Destroy(tutorial_ostrich);
		Destroy(tutorial_sunflower);
		Destroy(tutorial_sunriseAtTheBeach);
		Destroy(tutorial_volcanoIsland);
		tutorial_aGirlWithAPonytail = null;
		tutorial_current = null;
		tutorial_frankensteinsMonster = null;
		tutorial_highHeel = null;
		tutorial_ostrich = null;
		tutorial_sunflower = null;
		tutorial_sunriseAtTheBeach = null;
		tutorial_volcanoIsland = null;
		tutorialGraphics = null;
	}


	/// <summary>
	/// Builds the 25-sprite pool and computes every cached bubble position from the current camera
	/// setup and board layout. Positions are made by projecting a world point through the main
	/// camera to viewport space and back out through the UI camera, so the bubbles line up with
	/// board items on screen. The graphics root is active only while this runs, since the bubble
	/// renderer bounds used for offsets are read from it.
	/// </summary>
	public void CreateMyStuff()
	{
		// Indices 0 to 14 get highlight sprites and 15 to 24 questionmark sprites; the highlight
		// and questionmark sequences rely on exactly this split, and KillGridelHighlightAnimations
		// walks all 25.
		for(int i = 0; i < 25; i++)
		{
			tk2dSprite sprite;

			if(i < 15)
			{
				sprite = Instantiate(gridcelTutorialHighlight_prefab);
			}
			else
			{
				sprite = Instantiate(gridcelQuestionmark_prefab);
			}
			gridcelSpritesForHighlights.Add(sprite);
			sprite.gameObject.SetActive(false);
		}


		tutorialGraphics.gameObject.SetActive(true);

		
		// Landscape A sits up and to the left of the lower-left number-clue backing: it is shifted
		// left by 57% of the voice bubble width and up by 65% of its height, at z -15.
		Vector3 screenPosA = gameplayManager.mainCamera.WorldToViewportPoint(numbercluesManager.numberclueBackRowLL.transform.position);
		Vector3 voiceBubblePos =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPosA);
		voiceBubblePos.x -= voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.x * 0.57f;
		voiceBubblePos.y += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.65f;
		voiceBubblePos.z = -15f;
		voiceBubblePos_LandscapeA = voiceBubblePos;

		// Landscape B is anchored on gridcel (3, 2) with no offset.
		GridcelScript aGridcel = gridcelsManager.GetGridcel(new Vector2(3,2));
		Vector3 screenPos2 = gameplayManager.mainCamera.WorldToViewportPoint(aGridcel.transform.position);
		Vector3 voiceBubblePos2 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos2);
		voiceBubblePos2.z = -15f;
		voiceBubblePos_LandscapeB = voiceBubblePos2;


		voiceBubblePos_LandscapeC = voiceBubblePos_LandscapeA;
		
		
		// Landscape D uses the same anchor as A, but shifted only half a width left and a full
		// 1.25 heights up, which puts it higher than A.
		screenPosA = gameplayManager.mainCamera.WorldToViewportPoint(numbercluesManager.numberclueBackRowLL.transform.position);
		Vector3 voiceBubblePos3 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPosA);
		voiceBubblePos3.x -= voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.x * 0.5f;
		voiceBubblePos3.y += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 1.25f;
		voiceBubblePos3.z = -15f;
		voiceBubblePos_LandscapeD = voiceBubblePos3;

		
		// qqq is the viewport y of the grid's lower-right corner; it is then passed back through
		// WorldToViewportPoint as a world y, and the result is the vertical anchor for the
		// portrait A and C spots.
		float qqq = gameplayManager.mainCamera.WorldToViewportPoint(gridcelsManager.lowerRightMostCornerOfGridcels).y;
		float screenRightSideY = gameplayManager.mainCamera.WorldToViewportPoint(new Vector3(0f, qqq, 0f)).y;
		// Portrait A is at 53% of the screen width and portrait C (further below) at 46%; both are
		// dropped by 74% of the bubble height below that anchor.
		Vector3 voiceBubblePos4 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.53f, screenRightSideY, 0f));
		voiceBubblePos4.y -= voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.74f;
		voiceBubblePos4.z = -15f;
		voiceBubblePos_PortraitA = voiceBubblePos4;


		aGridcel = gridcelsManager.GetGridcel(new Vector2(3,2));
		screenPos2 = gameplayManager.mainCamera.WorldToViewportPoint(aGridcel.transform.position);
		Vector3 voiceBubblePos5 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos2);
		// Portrait B is gridcel (3, 2) nudged right by 3% of the bubble width.
		voiceBubblePos5.x += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.x * 0.03f;
		voiceBubblePos5.z = -15f;
		voiceBubblePos_PortraitB = voiceBubblePos5;

		
		screenRightSideY = gameplayManager.mainCamera.WorldToViewportPoint(new Vector3(0f, qqq, 0f)).y;
		Vector3 voiceBubblePos6 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.46f, screenRightSideY, 0f));
		voiceBubblePos6.y -= voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.74f;
		voiceBubblePos6.z = -15f;
		voiceBubblePos_PortraitC = voiceBubblePos6;
		
		
		voiceBubblePos_PortraitD = voiceBubblePos_PortraitA;


		splatBubbleDefaultScale = new Vector3(1f, 1f, 1f);

		// Landscape splat A is centred horizontally at viewport x 0.5, level with the lower-left
		// clue backing, then shifted left by 0.95 and up by 0.7 voice-bubble sizes.
		Vector3 screenPos_plA = gameplayManager.mainCamera.WorldToViewportPoint(numbercluesManager.numberclueBackRowLL.transform.position);
		Vector3 splatBubbleA = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, screenPos_plA.y, 0f));

		splatBubbleA.x += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.x * -0.95f;
		splatBubbleA.y += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.7f;
		splatBubbleA.z = -15f;
		splatBubblePosA_Landscape = splatBubbleA;

		// Landscape splat B is placed on the easel and raised by 12% of the voice bubble height.
		Vector3 screenPos_plB = gameplayManager.mainCamera.WorldToViewportPoint(gameplayManager.easel.transform.position);
		Vector3 splatBubbleB = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos_plB);

		splatBubbleB.y += voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.12f;
		splatBubbleB.z = -15f;
		splatBubblePosB_Landscape = splatBubbleB;
		
		
		// Portrait splat A uses the same grid-corner anchor as portrait voice A at viewport x 0.5,
		// dropped by 97% of the voice bubble height.
		float qqq2 = gameplayManager.mainCamera.WorldToViewportPoint(gridcelsManager.lowerRightMostCornerOfGridcels).y;
		float screenRightSideY2 = gameplayManager.mainCamera.WorldToViewportPoint(new Vector3(0f, qqq2, 0f)).y;
		Vector3 splatBubble4 =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, screenRightSideY2, 0f));
		splatBubble4.y -= voiceBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.97f;
		splatBubble4.z = -15f;
		splatBubblePosA_Portrait = splatBubble4;

		
		Vector3 screenPos_pl3 = new Vector3();
		// Portrait splat B targets the point 75% across and 92% up the easel's renderer bounds,
		// converting x and y separately through the main camera.
		float midPointEasel = gameplayManager.easel.renderer.bounds.min.x + (gameplayManager.easel.renderer.bounds.size.x * 0.75f);
		screenPos_pl3.x = gameplayManager.mainCamera.WorldToViewportPoint(new Vector3(midPointEasel, 0f, 0f)).x;
		
		float upperSideEasel = gameplayManager.easel.renderer.bounds.min.y + (gameplayManager.easel.renderer.bounds.size.y * 0.92f);
		screenPos_pl3.y = gameplayManager.mainCamera.WorldToViewportPoint(new Vector3(0f, upperSideEasel, 0f)).y;
		
		Vector3 splatBubble6  = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos_pl3);
		splatBubble6.z = -15f;
		splatBubblePosB_Portrait = splatBubble6;



		// If more than half a splat bubble's height remains between the target and the top of the
		// UI view, the bubble is raised by 20% of its height. For example, with a height of 100
		// and a gap of 60, 60 > 50, so y increases by 20.
		float topInWorld = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(Vector2.one).y;
		float diff = topInWorld - splatBubblePosB_Portrait.y;
		if(diff > splatBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.5f)
		{
			splatBubblePosB_Portrait = new Vector3(splatBubblePosB_Portrait.x, splatBubblePosB_Portrait.y + (splatBubble.GetComponent<tk2dSprite>().renderer.bounds.size.y * 0.2f), splatBubblePosB_Portrait.z);
		}

		
		tutorialGraphics.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Picks the FSM by comparing the painting title exactly, including its surrounding double
	/// quotes; an unknown title leaves tutorial_current as it was.
	/// </summary>
	public void SetTutorialFSM()
	{
		if(gameplayManager.paintingTitleString == "\"Sunflower\"")
		{
			tutorial_current = tutorial_sunflower;
		}
		else if(gameplayManager.paintingTitleString == "\"Sunrise at the Beach\"")
		{
			tutorial_current = tutorial_sunriseAtTheBeach;
		}
		else if(gameplayManager.paintingTitleString == "\"Frankenstein's Monster\"")
		{
			tutorial_current = tutorial_frankensteinsMonster;
		}
		else if(gameplayManager.paintingTitleString == "\"Volcano Island\"")
		{
			tutorial_current = tutorial_volcanoIsland;
		}
		else if(gameplayManager.paintingTitleString == "\"A Girl with a Ponytail\"")
		{
			tutorial_current = tutorial_aGirlWithAPonytail;
		}
		else if(gameplayManager.paintingTitleString == "\"High Heel\"")
		{
			tutorial_current = tutorial_highHeel;
		}
		else if(gameplayManager.paintingTitleString == "\"Ostrich\"")
		{
			tutorial_current = tutorial_ostrich;
		}
	}
	
	
	
	/// <summary>
	/// Assumes SetTutorialFSM already set tutorial_current; enabling the FSM component starts the
	/// PlayMaker graph.
	/// </summary>
	public void StartTutorialGeneral()
	{
		tutorial_current.enabled = true;
	}
	
	
	
	/// <summary>
	/// Advances the tutorial on player input only while inputs are on, the tutorial is not paused,
	/// the tutorial is on and the continue button is visible. The button's visibility is the gate,
	/// so the FSM controls when the player may continue by showing or hiding it.
	/// </summary>
	void Update()
	{
		if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}
		
		if(tutorialIsPaused)
		{
			return;
		}
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
		{	
			if(buttonContinue.activeSelf)
			{	
				if(tutorial_current != null)
				{
					if(useKeyboardOnUp)
					{
						if(playerActionsZalvozo.SelectOrPaint.WasReleased)
						{
							GoToNextStateWithClickSound();
						}
					}
					else
					{
						if(playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
						{
							GoToNextStateWithClickSound();
						}
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Returns every tutorial element to its starting state, then sends one "Go to next state"
	/// event so the FSM moves on from its reset state. Requires CreateMyStuff to have run first,
	/// because it reads the cached bubble positions and KillGridelHighlightAnimations indexes all
	/// 25 pooled sprites.
	/// </summary>
	public void ResetTutorial()
	{
		// Board input is off until a step calls AllowPlayerToPaint(true).
		gridcelsManager.InputOnGridcelsEnabled = false;
		tutorialGraphics.SetActive(true);

		disallowClicksOnPaintAndXButtons = false;
		hand.SetActive(false);
		MoveHandToStartPosition();
		buttonContinue.SetActive(false);
		tutorialIsPaused = false;
		handIsScaledDown = false;
		// The transform scale is set here, while the paint and press tweens animate the
		// tk2dSprite.scale property, so the two scales multiply.
		hand.transform.localScale = new Vector3(0.78f, 0.78f, 0.78f);
		hand.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

		MoveVoiceBubble("A");
		MoveSplatBubble("A");
		arrow.SetActive(false);
		splatBubble.SetActive(false);

		DeleteAllDOTweensUsedByTutorial();
		typewriterScript.Reset();

		// Default mode: the hand acts alone, no allowed cells, paint tracking.
		allowShowingOfContinueButtonAfterTypewriter = true;
		onlyAllowHandToPaint = true;
		playerPaintedOrXdGridcels.Clear();
		allowedGridcelsForPaintingOrXing.Clear();
		trackPaintOrXByPlayer = 'p';

		// Both calls pass or imply false, which selects the brush without sound and then turns
		// player input off again.
		gameplayManager.BrushButtonClicked(false);
		AllowPlayerToPaint(false);

		MoveArtistHead(0);
		artistHead.SetSprite("artist_head_lookatyou");
		SnapArtistHeadToCorrectDims();

		// Controller and virtual-gamepad users get the board cursor back at gridcel (0, 0).
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gridcelsManager.SetGridcelCursorToXZeroYZero();
		}
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			gridcelsManager.SetGridcelCursorToXZeroYZero();
		}

		// Tween cleanup is done both before and after the state changes above, so anything started
		// during the reset is also removed before the FSM advances.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn = false;
		KillAllArrowAnimations();
		KillAllNumberclueAnimations();
		KillGridelHighlightAnimations();
		DeleteAllDOTweensUsedByTutorial();
		
		SetClickabilityOfPauseMenuButton(true);
		tutorialGraphics.SetActive(false);
		
		
		// Clears any brush, X or marks mode left from earlier play and hides the zoom button
		// during the tutorial.
		gameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
		gameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
		gameplayManager.zoomButton.SetActive(false);
		gameplayManager.marksModeAddOrErase = GameplayCommonStuff.MarksEdit.MARKSEDIT_NONE;
		KillGridelHighlightAnimations();
		KillAllArrowAnimations();
		KillAllNumberclueAnimations();

		// Must be last: the event may run FSM actions that call back into this class and expect
		// the state set above.
		GoToNextState();
	}
	
	
	
	public void DisableTutorialFSMs()
	{
		tutorial_sunflower.enabled = false;
		tutorial_sunriseAtTheBeach.enabled = false;
		tutorial_frankensteinsMonster.enabled = false;
		tutorial_volcanoIsland.enabled = false;
		tutorial_aGirlWithAPonytail.enabled = false;
		tutorial_highHeel.enabled = false;
		tutorial_ostrich.enabled = false;
	}
	
	
	
	/// <summary>
	/// Enables or disables the tk2dUIItem on the pause button, which makes it clickable or not.
	/// </summary>
	public void SetClickabilityOfPauseMenuButton(bool theClickability)
	{
		gameplayManager.pauseMenuButton.GetComponent<tk2dUIItem>().enabled = theClickability;
	}
	
	
	
	/// <summary>
	/// Freezes every tween under the tutorial ids and hides the board cursor for controller or
	/// virtual-gamepad input when only the hand may paint.
	/// </summary>
	public void PauseTutorial()
	{
		tutorialIsPaused = true;
		
		List<Tween> theAllDOTweensUsedWithTutInId = GetAllDOTweensUsedWithTutInId();
		
		if(theAllDOTweensUsedWithTutInId.Count > 0)
		{
			for(int i = 0; i < theAllDOTweensUsedWithTutInId.Count; i++)
			{	
				Tween aTween = theAllDOTweensUsedWithTutInId[i];
				aTween.Pause<Tween>();
			}
		}
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController && onlyAllowHandToPaint)
		{
			gridcelsManager.gridcelCursor.SetActive(false);
		}
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad && onlyAllowHandToPaint)
		{
			gridcelsManager.gridcelCursor.SetActive(false);
		}
	}
	
	
	
	/// <summary>
	/// Resumes the tagged tweens and shows the board cursor for controller or virtual-gamepad input
	/// only when the player is allowed to paint.
	/// </summary>
	public void UnPauseTutorial()
	{
		tutorialIsPaused = false;
		
		List<Tween> theAllDOTweensUsedWithTutInId = GetAllDOTweensUsedWithTutInId();
		
		if(theAllDOTweensUsedWithTutInId.Count > 0)
		{
			for(int i = 0; i < theAllDOTweensUsedWithTutInId.Count; i++)
			{	
				Tween aTween = theAllDOTweensUsedWithTutInId[i];
				aTween.Play<Tween>();
			}
		}

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			if(onlyAllowHandToPaint)
			{
				gridcelsManager.gridcelCursor.SetActive(false);
			}
			else
			{
				gridcelsManager.gridcelCursor.SetActive(true);
			}
		}
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			if(onlyAllowHandToPaint)
			{
				gridcelsManager.gridcelCursor.SetActive(false);
			}
			else
			{
				gridcelsManager.gridcelCursor.SetActive(true);
			}
		}
	}
	
	
	
	/// <summary>
	/// Sends the main transition event to the current FSM; with no FSM chosen it does nothing.
	/// </summary>
	public void GoToNextState()
	{
		if(tutorial_current == null)
		{
			return;
		}
		
		tutorial_current.Fsm.Event("Go to next state");
		if(goToNextStateOnHandActions)
		{
		    buttonContinue.SetActive(false);
		}
	}
	
	
	
	public void GoToNextStateWithClickSound()
	{
		// Plays the click sound before the transition, so it is heard even if the FSM step changes
		// the UI at once.
		MasterAudio.PlaySound("buttonA6");
		GoToNextState();
	}
	
	
	
	/// <summary>
	/// Sub-state events are how hand, button and tween callbacks report the end of an animation to
	/// the FSM.
	/// </summary>
	public void GoToNextSubState()
	{
		if(tutorial_current == null)
		{
			return;
		}
		
		tutorial_current.Fsm.Event("Go to next substate");
	}
	
	
	
	/// <summary>
	/// Gives the FSM a hook to show the continue button after the typewriter finishes, unless a
	/// step has set allowShowingOfContinueButtonAfterTypewriter to false.
	/// </summary>
	public void UnhideContinueButton()
	{
		if(allowShowingOfContinueButtonAfterTypewriter)
		{
			buttonContinue.SetActive(true);
		}
	}
	
	
	
	/// <summary>
	/// Horizontally centred and 15% of the view height below the bottom edge of the UI camera, so
	/// the hand starts off-screen; z -1.
	/// </summary>
	public Vector3 GetHandStartingPosition()
	{
		Vector3 viewPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, -0.15f, 0f));
		viewPos.z = -1f;
		
		return viewPos;
	}
	
	
	
	public void MoveHandToStartPosition()
	{
		hand.transform.position = GetHandStartingPosition();
	}
	
	
	
	/// <summary>
	/// Off-screen below the bottom-right corner of the UI view.
	/// </summary>
	public void MoveHandToAlternateStartPosition()
	{
		Vector3 viewPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, -0.15f, 0f));
		viewPos.z = -1f;
		
		hand.transform.position = viewPos;
	}
	
	
	
	/// <summary>
	/// On the right edge, a quarter of the way up the view.
	/// </summary>
	public void MoveHandToAlternateStartPositionB()
	{
		Vector3 viewPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.25f, 0f));
		viewPos.z = -1f;
		
		hand.transform.position = viewPos;
	}
	
	
	
	public void SetHandToSmallerScale()
	{
		hand.transform.localScale = new Vector3(0.74f, 0.74f, 0.74f);
	}
	
	
	
	/// <summary>
	/// Converts a gridcel index to a UI-camera world point: gridcel world position with z -11,
	/// projected through the main camera and unprojected through the UI camera; the z of the result
	/// comes from the viewport depth.
	/// </summary>
	public Vector3 GetHandPosForMovingToThisGridcel(int x, int y)
	{
		Vector3 gridcelVertPos = gridcelsManager.GetWorldCoordinates_OfThisGridcelIndex(x, y);
		
		gridcelVertPos.z = -11f;
		Vector3 screenPos = gameplayManager.mainCamera.WorldToViewportPoint(gridcelVertPos);
		Vector3 viewPos =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);
		
		return viewPos;
	}
	
	
	
	/// <summary>
	/// Tweens the hand to a gridcel over moveSpeed seconds (a duration, not a speed). easeType 0
	/// gives Linear, 1 OutQuint, 2 InOutSine, and any other value falls back to Linear. The
	/// finishing sub-state event is only wired while the tutorial is on and the helping-hand
	/// animation is off.
	/// </summary>
	public void MoveHandToGridcel(int xGridcel, int yGridcel, float moveSpeed, int easeType)
	{
		Vector3 handPos = GetHandPosForMovingToThisGridcel(xGridcel, yGridcel);

		Ease ease = Ease.Linear;
		switch(easeType)
		{
			case 0:
				ease = Ease.Linear;
				break;
			case 1:
				ease = Ease.OutQuint;
				break;
			case 2:
				ease = Ease.InOutSine;
				break;
		}
		
		Tweener tweenie = DOTween.To(() => hand.transform.position, x => hand.transform.position = x, handPos, moveSpeed).SetEase(ease);
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && !gameplayManager.helpingHandAniIsOn)
		{
			tweenie.OnComplete(GoToNextSubState);
		}

		// The "tut" id lets pause, resume and DeleteAllDOTweensUsedByTutorial reach this tween.
		tweenie.SetId("tut");
		tweenie.Play();
	}

	/// <summary>
	/// Forwards to MoveHandToGridcel so sequence callbacks can call it.
	/// </summary>
	void MoveHandToGridcel_forHotween(int x, int y, float moveSpeed, int easeType)
	{
		MoveHandToGridcel(x, y, moveSpeed, easeType);
	}
	
	
	
	/// <summary>
	/// Presses the hand and paints a gridcel. If the hand is raised, it shrinks its sprite to 0.75
	/// over 0.2 s and paints on completion; if it is already down, it paints at once. The flag is
	/// set before the shrink ends, so a second call during those 0.2 s paints immediately.
	/// </summary>
	public void DoHandPaintingGridcel(int xGridcel, int yGridcel)
	{
		gridcelToPaintX = xGridcel; //set the variables to store the gridcel indexes
		gridcelToPaintY = yGridcel;
		
		if(!handIsScaledDown)
		{
			float ooo = 0.2f;
			Tweener tween = DOTween.To(() => hand.GetComponent<tk2dSprite>().scale, x => hand.GetComponent<tk2dSprite>().scale = x, new Vector3(0.75f, 0.75f, 0.75f), ooo).SetEase(Ease.InQuad);
			tween.SetId("tut");
			tween.OnComplete(PaintGridcel);
			tween.Play();
			handIsScaledDown = true;
		}
		else
		{
			PaintGridcel();
		}
	}

	/// <summary>
	/// Forwards to DoHandPaintingGridcel so sequence callbacks can call it.
	/// </summary>
	void DoHandPaintingGridcel_forHotween(int x, int y)
	{
		DoHandPaintingGridcel(x, y);
	}



	/// <summary>
	/// Same press flow as DoHandPaintingGridcel, but finishes in XaGridcel, so the cell gets an X
	/// instead of paint.
	/// </summary>
	public void DoHandXingGridcel(int xGridcel, int yGridcel)
	{
		gridcelToXX = xGridcel; //set the variables to store the gridcel indexes
		gridcelToXY = yGridcel;
		
		if(!handIsScaledDown)
		{
			float ooo = 0.2f;
			Tweener tween = DOTween.To(() => hand.GetComponent<tk2dSprite>().scale, x => hand.GetComponent<tk2dSprite>().scale = x, new Vector3(0.75f, 0.75f, 0.75f), ooo).SetEase(Ease.InQuad);
			tween.SetId("tut");
			tween.OnComplete(XaGridcel);
			tween.Play();
			handIsScaledDown = true;
		}
		else
		{
			XaGridcel();
		}
	}
	
	
	
	/// <summary>
	/// Raises the hand back to sprite scale 0.9 over 0.2 s after a 0.08 s delay. Two different
	/// events can come from one call: a sub-state event right now (tutorial on and no helping-hand
	/// animation), and a main state event when the tween completes (tutorial on and
	/// goToNextStateOnHandActions).
	/// </summary>
	public void UnscaleHand()
	{		
		float ooo = 0.2f;
		Tweener tween = DOTween.To(() => hand.GetComponent<tk2dSprite>().scale, x => hand.GetComponent<tk2dSprite>().scale = x, new Vector3(0.9f, 0.9f, 0.9f), ooo).SetEase(Ease.OutQuad);
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && goToNextStateOnHandActions)
		{
			tween.OnComplete(GoToNextState);
		}

		tween.SetId("tut");
		
		
		tween.SetDelay(0.08f);
		tween.Play();
		handIsScaledDown = false;
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && !gameplayManager.helpingHandAniIsOn)
		{
			GoToNextSubState();
		}
	}
	
	
	
	/// <summary>
	/// Paints the stored gridcel as if the player pressed the brush. Stored indices are relative to
	/// the current section; the state check uses absolute indices. For example, section start (5,
	/// 0) plus stored (1, 2) gives absolute (6, 2). A cell holding an X is first set to EMPTY so
	/// the brush press fills it.
	/// </summary>
	public void PaintGridcel()
	{	
		Vector2 theSelectedIndex = gridcelsManager.GetStartingIndexForCurrentSection();
		Vector2 gridcelIndexWhereHandIs = new Vector2(theSelectedIndex.x + gridcelToPaintX, theSelectedIndex.y + gridcelToPaintY);
		GameplayCommonStuff.GridcelStates gridcelStateBeforeBrushpaint = gridcelsManager.GetGridcelState_AllSections(gridcelIndexWhereHandIs);
		
		if((gridcelStateBeforeBrushpaint == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X))
		{
			gridcelsManager.SetGridcelStateAndImage_CurrentSection(new Vector2(gridcelToPaintX, gridcelToPaintY), GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
		}
		// The touch handler acts according to the selected bottom button, so the brush is selected
		// just before the call.
		gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH;
		gridcelsManager.DoSomethingToGridcelTouched_Step2(new Vector2(gridcelToPaintX, gridcelToPaintY));
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && !gameplayManager.helpingHandAniIsOn)
		{
			GoToNextSubState();
		}
	}
	
	
	
	/// <summary>
	/// Marks the stored gridcel with an X by selecting the X button and running the same touch
	/// handler as a player tap; no pre-clear is needed here.
	/// </summary>
	public void XaGridcel()
	{	
		gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_X;
		gridcelsManager.DoSomethingToGridcelTouched_Step2(new Vector2(gridcelToXX, gridcelToXY));
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && !gameplayManager.helpingHandAniIsOn)
		{
			GoToNextSubState();
		}
	}
	
	
	
	/// <summary>
	/// Tweens the hand to the brush ("b") or X ("x") button, converted through the UI camera both
	/// ways, at z -10. Any other string leaves the target at the origin with z -10. Unlike
	/// MoveHandToGridcel, completion always fires a sub-state event.
	/// </summary>
	public void MoveHandToButton(string whichButton, float moveSpeed, int easeType)
	{
		Vector3 handPos = new Vector3();
		
		if(whichButton == "b")
		{
			Vector3 screenPos = gameplayManager.uiTk2dCamera.camera.WorldToViewportPoint(gameplayManager.paintbrushButton.transform.position);
			handPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);
		} 
		else if(whichButton == "x")
		{
			Vector3 screenPos = gameplayManager.uiTk2dCamera.camera.WorldToViewportPoint(gameplayManager.xButton.transform.position);
			handPos = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);
		}
		
		handPos.z = -10f;

		Ease ease = Ease.Linear;
		switch(easeType)
		{
			case 0:
				ease = Ease.Linear;
				break;
			case 1:
				ease = Ease.OutQuint;
				break;
			case 2:
				ease = Ease.InOutSine;
				break;
		}
		
		Tweener tweenie = DOTween.To(() => hand.transform.position, x => hand.transform.position = x, handPos, moveSpeed).SetEase(ease);
		tweenie.OnComplete(GoToNextSubState);
		tweenie.SetId("tut");
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// Press-and-release on a bottom button as one sequence: shrink the sprite to 0.75 (0.2 s),
	/// trigger that button's click, grow to 0.9 (0.2 s), then fire a sub-state event. With an
	/// unknown string the hand still pulses but no button is clicked.
	/// </summary>
	public void DoHandPushingButton(string whichButton)
	{
		float ooo = 0.2f;
		Tweener tweenA = DOTween.To(() => hand.GetComponent<tk2dSprite>().scale, x => hand.GetComponent<tk2dSprite>().scale = x, new Vector3(0.75f, 0.75f, 0.75f), ooo).SetEase(Ease.InQuad);
		tweenA.SetId("tut");

		Tweener tweenB = DOTween.To(() => hand.GetComponent<tk2dSprite>().scale, x => hand.GetComponent<tk2dSprite>().scale = x, new Vector3(0.9f, 0.9f, 0.9f), ooo).SetEase(Ease.InQuad);
		tweenB.SetId("tut");

		// The sequence itself is tagged "tut" so pausing or killing it also covers the nested
		// tweens.
		Sequence seqie = DOTween.Sequence();
		seqie.id = "tut";
		seqie.Append(tweenA);

		if(whichButton == "b")
		{
			seqie.AppendCallback(gameplayManager.BrushButtonClicked);
		}
		else if(whichButton == "x")
		{
			seqie.AppendCallback(gameplayManager.XButtonClicked);
		}

		seqie.Append(tweenB);
		seqie.AppendCallback(GoToNextSubState);
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Points the arrow at a gridcel, rotated to angle degrees and pulled 24 units back along that
	/// direction. For angle -25: cos ≈ 0.906 and sin ≈ -0.423, so the arrow sits 21.7 left and 10.2
	/// up of the cell, with z rotation -115. Any earlier arrow bob is killed first, so at most one
	/// bob loop runs.
	/// </summary>
	public void MoveArrowToGridcelAndRotate(int gridcelX, int gridcelY, float angle, bool doBackAndForthMotion)
	{
		arrow.SetActive(true);
		List<Tween> theAllDOTweensUsedWithArrowAni = DOTween.TweensById("tut_arrowAni");
		if(theAllDOTweensUsedWithArrowAni != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithArrowAni.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithArrowAni[i];
				aTween.Kill();
			}
		}
		
		Vector3 gridcelVertPos = gridcelsManager.GetWorldCoordinates_OfThisGridcelIndex(gridcelX, gridcelY);
		Vector3 screenPos = gameplayManager.mainCamera.WorldToViewportPoint(gridcelVertPos);
		arrow.transform.position =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);
		arrow.transform.position = new Vector3(arrow.transform.position.x - (Mathf.Cos(angle * Mathf.Deg2Rad) * 24f), arrow.transform.position.y - (Mathf.Sin(angle * Mathf.Deg2Rad) * 24f), -20f);
		arrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f + angle);
		
		// The bob is a relative 4.5-unit move back along the angle that loops forever as a yoyo;
		// for -25° that is (-4.08, +1.90) per leg over 0.35 s.
		if(doBackAndForthMotion)
		{
			float theAmmie1 = -4.5f;
			float moveX1 = Mathf.Cos(angle * Mathf.Deg2Rad) * theAmmie1;
			float moveY1 = Mathf.Sin(angle * Mathf.Deg2Rad) * theAmmie1;
			Tweener tweenie1 = DOTween.To(() => arrow.transform.position, x => arrow.transform.position = x, new Vector3(moveX1, moveY1, 0f), 0.35f).SetRelative(true).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
			tweenie1.SetId("tut_arrowAni");
			tweenie1.Play();
		}
	}
	
	
	
	/// <summary>
	/// Points the arrow at a number-clue label, or at the clue backing if that label is missing.
	/// The anchor is the label position plus (0.7, 0.7) at z -21, projected into UI space, then
	/// pushed by backOffLength along the angle. With angle -25 and backOffLength -39, the push is x
	/// ≈ -35.3 and y ≈ +16.5.
	/// </summary>
	public void MoveArrowToNumberclueAndRotate(string rowOrColChar, int rowOrColNum, int numberclueIndex, float angle, bool doBackAndForthMotion, float backOffLength)
	{
		arrow.SetActive(true);
		List<Tween> theAllDOTweensUsedWithArrowAni = DOTween.TweensById("tut_arrowAni");
		if(theAllDOTweensUsedWithArrowAni != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithArrowAni.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithArrowAni[i];
				aTween.Kill();
			}
		}
		
		// Only the first character of rowOrColChar is used, e.g. 'r' or 'c'.
		char theChar = rowOrColChar[0];
		Vector3 thePos;
		tk2dTextMesh aNumberclue = numbercluesManager.GetNumberclueLabel(theChar, rowOrColNum, numberclueIndex);
		if(aNumberclue)
		{
			thePos = aNumberclue.transform.position;
		}
		else
		{
			thePos = numbercluesManager.GetNumbercluebackPos(theChar, rowOrColNum);
		}
		
		Vector3 numberclueVertPos = new Vector3(thePos.x + 0.7f, thePos.y + 0.7f, -21f);
		Vector3 screenPos = gameplayManager.mainCamera.WorldToViewportPoint(numberclueVertPos);
		arrow.transform.position =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);

		
		float xOff = Mathf.Cos(angle * Mathf.Deg2Rad) * backOffLength;
		float yOff = Mathf.Sin(angle * Mathf.Deg2Rad) * backOffLength;
		arrow.transform.position = new Vector3(arrow.transform.position.x + xOff, arrow.transform.position.y + yOff, -20f);
		arrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f + angle);
		
		// With the bob on, the arrow is pulled a further 24 units back along the angle before the
		// endless 4.5-unit yoyo starts, like the gridcel version.
		if(doBackAndForthMotion)
		{
			float theAmmie = -4.5f;
			float moveX = Mathf.Cos(angle * Mathf.Deg2Rad) * theAmmie;
			float moveY = Mathf.Sin(angle * Mathf.Deg2Rad) * theAmmie;
			
			arrow.transform.position = new Vector3(arrow.transform.position.x - (Mathf.Cos(angle * Mathf.Deg2Rad) * 24f), arrow.transform.position.y - (Mathf.Sin(angle * Mathf.Deg2Rad) * 24f), arrow.transform.position.z);
			Tweener tweenieB = DOTween.To(() => arrow.transform.position, x => arrow.transform.position = x, new Vector3(moveX, moveY, 0f), 0.35f).SetRelative(true).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
			tweenieB.SetId("tut_arrowAni");
			tweenieB.Play();
		}
	}
	
	
	
	/// <summary>
	/// Places the arrow between the first two labels of row 0 (indices 0 and 1). The x is their
	/// summed x divided by 1.86; for labels at x 10 and 20 that gives 30 / 1.86 ≈ 16.1. The y comes
	/// from label 0, and the result is then pushed by backOffLength along the angle.
	/// </summary>
	private void MoveArrowToInBetweenNumberclues(string rowOrColChar, int rowOrColNum, int numberclueIndex1, int numberclueIndex2, float angle, float backOffLength)
	{
		Vector3 thePos;
		tk2dTextMesh aNumberclueA = numbercluesManager.GetNumberclueLabel('r', 0, 0);
		tk2dTextMesh aNumberclueB = numbercluesManager.GetNumberclueLabel('r', 0, 1);
		thePos = aNumberclueA.transform.position;

		thePos.x = (aNumberclueA.transform.position.x + aNumberclueB.transform.position.x) / 1.86f;
		
		
		Vector3 numberclueVertPos = new Vector3(thePos.x, thePos.y, -21f);
		Vector3 screenPos = gameplayManager.mainCamera.WorldToViewportPoint(numberclueVertPos);
		arrow.transform.position =  gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(screenPos);
		
		float xOff = Mathf.Cos(angle * Mathf.Deg2Rad) * backOffLength;
		float yOff = Mathf.Sin(angle * Mathf.Deg2Rad) * backOffLength;
		arrow.transform.position = new Vector3(arrow.transform.position.x + xOff, arrow.transform.position.y + yOff, arrow.transform.position.z);
		arrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f + angle);
	}
	
	
	
	/// <summary>
	/// Kills three tween groups, "tut_gridcel", "tut_arrowSeq" and "tut_arrowAni", so gridcel
	/// highlight loops stop along with the arrow, and then hides the arrow. Pooled sprites are not
	/// reset here; KillGridelHighlightAnimations does that.
	/// </summary>
	public void KillAllArrowAnimations()
	{
		List<Tween> theAllDOTweensUsedWithGridcel = DOTween.TweensById("tut_gridcel");
		if(theAllDOTweensUsedWithGridcel != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithGridcel.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithGridcel[i];
				aTween.Kill();
			}
		}
		
		List<Tween> theAllDOTweensUsedWithArrowSeq = DOTween.TweensById("tut_arrowSeq");
		if(theAllDOTweensUsedWithArrowSeq != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithArrowSeq.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithArrowSeq[i];
				aTween.Kill();
			}
		}
		
		List<Tween> theAllDOTweensUsedWithArrowAni = DOTween.TweensById("tut_arrowAni");
		if(theAllDOTweensUsedWithArrowAni != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithArrowAni.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithArrowAni[i];
				aTween.Kill();
			}
		}
		
		arrow.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Moves the voice bubble to a cached spot by letter, choosing landscape when the screen is
	/// wider than tall (a square screen counts as portrait); unknown letters leave it in place.
	/// </summary>
	public void MoveVoiceBubble(string theString)
	{
		if(Screen.width > Screen.height)
		{
			if(theString == "A")
			{
				voiceBubble.transform.position = voiceBubblePos_LandscapeA;
			}
			else if(theString == "B")
			{
				voiceBubble.transform.position = voiceBubblePos_LandscapeB;
			}
			else if(theString == "C")
			{
				voiceBubble.transform.position = voiceBubblePos_LandscapeC;
			}
			else if(theString == "D")
			{
				voiceBubble.transform.position = voiceBubblePos_LandscapeD;
			}
		}
		else
		{
			if(theString == "A")
			{
				voiceBubble.transform.position = voiceBubblePos_PortraitA;
			}
			else if(theString == "B")
			{
				voiceBubble.transform.position = voiceBubblePos_PortraitB;
			}
			else if(theString == "C")
			{
				voiceBubble.transform.position = voiceBubblePos_PortraitC;
			}
			else if(theString == "D")
			{
				voiceBubble.transform.position = voiceBubblePos_PortraitD;
			}
		}
	}
	
	
	
	/// <summary>
	/// Shows the splat bubble with new text at spot A and pops it in from 25% of the default scale
	/// to full size over 0.28 s. Stale splat tweens are killed first so a repeat call restarts the
	/// pop cleanly.
	/// </summary>
	public void DoSplatBubble(string theString)
	{
		splatBubble.SetActive(true);
		List<Tween> theAllDOTweensUsedWithSplatBubble = DOTween.TweensById("tut_splatBubble");
		if(theAllDOTweensUsedWithSplatBubble != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithSplatBubble.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithSplatBubble[i];
				aTween.Kill();
			}
		}
		
		splatBubbleLabel.text = theString;
		MoveSplatBubble("A");
		
		splatBubble.transform.localScale = new Vector3(splatBubbleDefaultScale.x * 0.25f, splatBubbleDefaultScale.y * 0.25f, splatBubbleDefaultScale.z * 0.25f);
		Tweener tweenie = DOTween.To(() => splatBubble.transform.localScale, x => splatBubble.transform.localScale = x, splatBubbleDefaultScale, 0.28f).SetAutoKill(true).SetEase(Ease.OutSine);
		tweenie.SetId("tut_splatBubble");
		
		tweenie.OnComplete(DoSplatBubble_pt2);	
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// Endless relative pulse after the pop: scale x and y move by +0.02 and back every 0.35 s,
	/// e.g. 1.00 to 1.02 and back.
	/// </summary>
	public void DoSplatBubble_pt2()
	{
		Vector3 amount = new Vector3(0.02f, 0.02f, 0f);
		Tweener tweenie = DOTween.To(() => splatBubble.transform.localScale, x => splatBubble.transform.localScale = x, amount, 0.35f).SetRelative(true).SetAutoKill(true).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
		tweenie.SetId("tut_splatBubble");
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// Same orientation rule as MoveVoiceBubble; unknown letters leave the bubble where it is.
	/// </summary>
	public void MoveSplatBubble(string theString)
	{
		if(theString == "A")
		{
			if(Screen.width > Screen.height)
			{
				splatBubble.transform.position = splatBubblePosA_Landscape;
			}
			else
			{
				splatBubble.transform.position = splatBubblePosA_Portrait;
			}
		}
		else if(theString == "B")
		{
			if(Screen.width > Screen.height)
			{
				splatBubble.transform.position = splatBubblePosB_Landscape;
			}
			else
			{
				splatBubble.transform.position = splatBubblePosB_Portrait;
			}
		}
		else if(theString == "C")
		{
			if(Screen.width > Screen.height)
			{
				splatBubble.transform.position = splatBubblePosC_Landscape;
			}
			else
			{
				splatBubble.transform.position = splatBubblePosC_Portrait;
			}
		}
	}
	
	
	
	/// <summary>
	/// Hands control to the player (true) or to the scripted hand (false): it toggles hand-only
	/// mode, board input and, for controller or virtual-gamepad users, the board cursor.
	/// </summary>
	public void AllowPlayerToPaint(bool theAllow)
	{
		onlyAllowHandToPaint = !theAllow;
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			if(theAllow)
			{
				gridcelsManager.gridcelCursor.SetActive(true);
			}
			else
			{
				gridcelsManager.gridcelCursor.SetActive(false);
			}
		}
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			if(theAllow)
			{
				gridcelsManager.gridcelCursor.SetActive(true);
			}
			else
			{
				gridcelsManager.gridcelCursor.SetActive(false);
			}
		}

		if(theAllow)
		{
			gridcelsManager.InputOnGridcelsEnabled = true;
		}
		else
		{
			gridcelsManager.InputOnGridcelsEnabled = false;
		}
	}
	
	
	
	/// <summary>
	/// Sets the global helping-hand flag; ResetTutorial clears it again.
	/// </summary>
	public void TurnOnHelpingHand()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn = true;
	}
	
	
	
	/// <summary>
	/// In hand-only mode every cell passes, so the scripted hand is never blocked; otherwise only
	/// cells in the current allowed list pass.
	/// </summary>
	public bool IsThisAValidGridcelToPaint(Vector2 theGridcel)
	{
		if(onlyAllowHandToPaint)
		{
			return true;
		}
		
		if(allowedGridcelsForPaintingOrXing.Contains(theGridcel))
		{
			return true;
		}
		return false;	
	}
	
	
	
	/// <summary>
	/// Call after the cell's state has changed: the cell is only recorded if it now reads FULL in
	/// 'p' mode or X in 'x' mode. In hand-only mode nothing is recorded.
	/// </summary>
	public void AddThisGridcelToPlayerPaintedOrXdGridcels(Vector2 theGridcel)
	{
		if(onlyAllowHandToPaint)
		{
			return;
		}
		
		bool addItIn = false;
		GameplayCommonStuff.GridcelStates theGridcelState = gridcelsManager.GetGridcelState_AllSections(theGridcel);
		
		if(theGridcelState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL && trackPaintOrXByPlayer == 'p')
		{
			addItIn = true;
		}
		else if(theGridcelState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X && trackPaintOrXByPlayer == 'x')
		{
			addItIn = true;
		}
		if(addItIn)
		{
			playerPaintedOrXdGridcels.Add(theGridcel);
		}
	}
	
	
	
	/// <summary>
	/// Mirror of the add: removes only while the cell still reads FULL for 'p' or X for 'x', so it
	/// must run before the state is cleared.
	/// </summary>
	public void RemoveThisGridcelFromPlayerPaintedOrXdGridcels(Vector2 theGridcel)
	{
		if(onlyAllowHandToPaint)
		{
			return;
		}
		
		bool removeItOut = false;
		GameplayCommonStuff.GridcelStates theGridcelState = gridcelsManager.GetGridcelState_AllSections(theGridcel);

		if(theGridcelState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL && trackPaintOrXByPlayer == 'p')
		{
			removeItOut = true;
		}
		else if(theGridcelState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X && trackPaintOrXByPlayer == 'x')
		{
			removeItOut = true;
		}
		if(removeItOut)
		{
			playerPaintedOrXdGridcels.Remove(theGridcel);
		}
	}
	
	
	
	/// <summary>
	/// Completion is a count match, e.g. Volcano Island 2 allows four row-4 cells, so the fourth
	/// tracked X returns true. In hand-only mode it always returns false.
	/// </summary>
	public bool HasPlayerPaintedOrXdAllTheRequiredGridcels()
	{
		if(onlyAllowHandToPaint)
		{
			return false;
		}
		if(playerPaintedOrXdGridcels.Count() == allowedGridcelsForPaintingOrXing.Count())
		{
			return true;
		}
		return false;
	}
	
	
	
	/// <summary>
	/// Gathers every tween under the seven tutorial ids into one list. A null check runs for each
	/// id so that an id with no tweens adds nothing; the result may be empty but is never null.
	/// </summary>
	private List<Tween> GetAllDOTweensUsedWithTutInId()
	{
		List<Tween> theAllDOTweensUsedWithArrowSeq = DOTween.TweensById("tut_arrowSeq");
		List<Tween> theAllDOTweensUsedWithGridcel = DOTween.TweensById("tut_gridcel");
		List<Tween> theAllDOTweensUsedWithArrowAni = DOTween.TweensById("tut_arrowAni");
		List<Tween> theAllDOTweensUsedWithNumberclueAni = DOTween.TweensById("tut_numberclue");
		List<Tween> theAllDOTweensUsedWithArrowAGirlWithAPonytail = DOTween.TweensById("tut_arrowAGirlWithAPonytail");
		List<Tween> theAllDOTweensUsedWithSplatBubble = DOTween.TweensById("tut_splatBubble");
		List<Tween> theAllDOTweensUsedWithTut = DOTween.TweensById("tut");
		List<Tween> returnedTweens = new List<Tween>();
		
		if(theAllDOTweensUsedWithArrowSeq != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithArrowSeq);
		}
		
		if(theAllDOTweensUsedWithGridcel != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithGridcel);
		}
		
		if(theAllDOTweensUsedWithArrowAni != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithArrowAni);
		}
		
		if(theAllDOTweensUsedWithNumberclueAni != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithNumberclueAni);
		}
		
		if(theAllDOTweensUsedWithArrowAGirlWithAPonytail != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithArrowAGirlWithAPonytail);
		}
		
		if(theAllDOTweensUsedWithSplatBubble != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithSplatBubble);
		}
		
		if(theAllDOTweensUsedWithTut != null)
		{
			returnedTweens.AddRange(theAllDOTweensUsedWithTut);
		}
		
		return returnedTweens;
	}
	
	
	
	/// <summary>
	/// Kills everything GetAllDOTweensUsedWithTutInId finds, including endless loops such as the
	/// splat pulse and the arrow bob.
	/// </summary>
	public void DeleteAllDOTweensUsedByTutorial()
	{
		List<Tween> theAllDOTweensUsedWithTutInId = GetAllDOTweensUsedWithTutInId();
		
		for(int i = 0; i < theAllDOTweensUsedWithTutInId.Count; i++)
		{	
			Tween aTween = theAllDOTweensUsedWithTutInId[i];
			aTween.Kill();
		}
	}
	
	
	
	public void SnapArtistHeadToCorrectDims()
	{
	}
	
	
	
	public void ChangeArtistHeadSprite(string theString)
	{	
		artistHead.SetSprite(theString);
	}
	
	
	
	/// <summary>
	/// Sets the artist head's local position by orientation: landscape (-68.1, -85.7), portrait
	/// (-108.8, -20.4), z -0.2; both branches of whichHead use these same two positions.
	/// </summary>
	public void MoveArtistHead(int whichHead)
	{
		if(whichHead == 0)
		{
			if(Screen.width > Screen.height)
			{
				artistHead.transform.localPosition = new Vector3(-68.1f, -85.7f, -0.2f);
			}
			else
			{
				artistHead.transform.localPosition = new Vector3(-108.8f, -20.4f, -0.2f);
			}
		}
		else
		{
			if(Screen.width > Screen.height)
			{
				artistHead.transform.localPosition = new Vector3(-68.1f, -85.7f, -0.2f);
			}
			else
			{		
				artistHead.transform.localPosition = new Vector3(-108.8f, -20.4f, -0.2f);
			}
		}
	}
	
	
	
	/// <summary>
	/// Empties every gridcel and redraws the canvas, then lets the clue manager grey out clues for
	/// the current section.
	/// </summary>
	public void ClearGridcels()
	{
		gridcelsManager.SetGridcelsToEmptyStateAndThenRenderToCanvas(true);
		numbercluesManager.GreyOutAllNecessaryNumbercluesForCurrentSection();
	}
	
	
	
	/// <summary>
	/// Routes text through the object's typewriter component rather than setting the text mesh
	/// directly.
	/// </summary>
	public void ChangeTextOfThisTk2dTextMesh(GameObject theTk2dTextMeshGameObj, string theString)
	{
		ZalvozoTypewriterEffect theTextMesh = theTk2dTextMeshGameObj.GetComponent<ZalvozoTypewriterEffect>();
		theTextMesh.SetTextOfTextMesh(theString);
	}
	
	
	
	/// <summary>
	/// Fades a sprite to transparent white over fadeTime; easeType 1 is OutQuad, and any other
	/// value is Linear.
	/// </summary>
	public void FadeOutTk2dSprite(GameObject theTk2dSpriteGameObj, float fadeTime, int theEaseType)
	{
		tk2dSprite theTk2dSprite = theTk2dSpriteGameObj.GetComponent<tk2dSprite>();
		Ease ease = Ease.Linear;
		switch(theEaseType)
		{
		case 0:
			ease = Ease.Linear;
			break;
		case 1:
			ease = Ease.OutQuad;
			break;
		}

		Tweener tweenie = DOTween.To(() => theTk2dSprite.color, x => theTk2dSprite.color = x, new Color(1f, 1f, 1f, 0f), fadeTime).SetEase(ease);
		tweenie.SetId("tut");
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// Setter for useKeyboardOnUp, so the FSM can switch which input edge Update listens to.
	/// </summary>
	public void ChangeVoiceBubbleKeyboardInputOnUp(bool useOnUp)
	{
		useKeyboardOnUp = useOnUp;
	}
	
	
	
	public void DoBrushButtonClickedWithSound()
	{
		gameplayManager.BrushButtonClicked(true);
	}
	
	
	
	public void DoBrushButtonClickedWithNoSound()
	{
		gameplayManager.BrushButtonClicked(false);
	}
	
	
	
	public void DoXButtonClickedWithSound()
	{
		gameplayManager.XButtonClicked(true);
	}
	
	
	
	public void DoXButtonClickedWithNoSound()
	{
		gameplayManager.XButtonClicked(false);
	}
	
	
	
	/// <summary>
	/// Passes the flag straight to the gameplay manager for X painting.
	/// </summary>
	public void SetRightMouseOrKeyIsDownForXPainting(bool theVal)
	{
		gameplayManager.rightMouseOrKeyIsDownForXPainting = theVal;
	}
	
	
	
	/// <summary>
	/// Starts a one-shot pulse on pooled sprite index at a gridcel: the sprite is placed on the
	/// cell at depth newZ with the cell's scale, grows by 0.15 and shrinks back, and dims to 0.7
	/// grey and back. Each leg is 0.3 s, so one pulse takes 0.6 s after theDelay. OnStart shows the
	/// sprite only when the delay ends, and OnComplete hides it again.
	/// </summary>
	private void CreateAHighlightGridcelAniOnThisGridcel(int xGridcel, int yGridcel, int index, float newZ, float theDelay)
	{
		GridcelScript aGridcel = gridcelsManager.GetGridcel(new Vector2(xGridcel, yGridcel));
		tk2dSprite theGridcelHighlight = gridcelSpritesForHighlights[index];

		theGridcelHighlight.transform.position = new Vector3(aGridcel.transform.position.x, aGridcel.transform.position.y, newZ);
		theGridcelHighlight.transform.localScale = aGridcel.transform.localScale;
		
		Vector3 amount = new Vector3(0.15f, 0.15f, 0f);
		float atime = 0.3f;
		Tweener tweenie = DOTween.To(() => theGridcelHighlight.transform.localScale, x => theGridcelHighlight.transform.localScale = x, amount, atime).SetRelative(true).SetEase(Ease.InOutQuad).SetId("tut_gridcel").SetLoops(2, LoopType.Yoyo).SetDelay(theDelay).OnStart(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, true);}).OnComplete(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, false);});
		tweenie.Play();
		
		Tweener tweenieB = DOTween.To(() => theGridcelHighlight.color, x => theGridcelHighlight.color = x, new Color(0.7f, 0.7f, 0.7f, 1f), atime).SetEase(Ease.InOutQuad).SetId("tut_gridcel").SetLoops(2, LoopType.Yoyo).SetDelay(theDelay).OnStart(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, true);}).OnComplete(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, false);});
		tweenieB.Play();
	}
	
	
	
	/// <summary>
	/// Same pulse as above, but starts from dark grey 0.141 and adds 0.3 relatively, so RGB goes
	/// from 0.141 to 0.441 and back.
	/// </summary>
	private void CreateABlackHighlightGridcelAniOnThisGridcel(int xGridcel, int yGridcel, int index, float newZ, float theDelay)
	{
		GridcelScript aGridcel = gridcelsManager.GetGridcel(new Vector2(xGridcel, yGridcel));
		tk2dSprite theGridcelHighlight = gridcelSpritesForHighlights[index];

		theGridcelHighlight.transform.position = new Vector3(aGridcel.transform.position.x, aGridcel.transform.position.y, newZ);
		theGridcelHighlight.transform.localScale = aGridcel.transform.localScale;
		theGridcelHighlight.color = new Color(0.141f, 0.141f, 0.141f, 1f);
		
		Vector3 amount = new Vector3(0.15f, 0.15f, 0f);
		float atime = 0.3f;
		Tweener tweenie = DOTween.To(() => theGridcelHighlight.transform.localScale, x => theGridcelHighlight.transform.localScale = x, amount, atime).SetRelative(true).SetEase(Ease.InOutQuad).SetId("tut_gridcel").SetLoops(2, LoopType.Yoyo).SetDelay(theDelay).OnStart(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, true);}).OnComplete(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, false);});
		tweenie.Play();


		Tweener tweenieB = DOTween.To(() => theGridcelHighlight.color, x => theGridcelHighlight.color = x, new Color(0.3f, 0.3f, 0.3f, 1f), atime).SetRelative(true).SetEase(Ease.InOutQuad).SetId("tut_gridcel").SetLoops(2, LoopType.Yoyo).SetDelay(theDelay).OnStart(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, true);}).OnComplete(() => {generalStuff.SetActiveState_fromHOTWeen(theGridcelHighlight.gameObject, false);});
		tweenieB.Play();
	}
	
	
	
	/// <summary>
	/// Endless sweep of highlight pulses along a row ("r": x 0 to 4 at y theRowOrCol) or otherwise
	/// a column (y 4 down to 0 at x theRowOrCol). Callbacks take no time, so all five start
	/// together, staggered only by their delays: 0, 0.085, 0.17, 0.255 and 0.34 s. The sequence
	/// then waits 18 × 0.085 = 1.53 s and restarts.
	/// </summary>
	public void HighlightThisColumnOrRow(string rowOrColstring, int theRowOrCol)
	{
		float delayBetweenGridcels = 0.085f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		if(rowOrColstring == "r")
		{
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(0, theRowOrCol, 0, -0.5f, 0f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(1, theRowOrCol, 1, -0.51f, delayBetweenGridcels * 1f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(2, theRowOrCol, 2, -0.52f, delayBetweenGridcels * 2f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(3, theRowOrCol, 3, -0.53f, delayBetweenGridcels * 3f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(4, theRowOrCol, 4, -0.54f, delayBetweenGridcels * 4f); });
		}
		else
		{
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(theRowOrCol, 4, 0, -0.5f, 0f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(theRowOrCol, 3, 1, -0.51f, delayBetweenGridcels * 1f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(theRowOrCol, 2, 2, -0.52f, delayBetweenGridcels * 2f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(theRowOrCol, 1, 3, -0.53f, delayBetweenGridcels * 3f); });
			seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(theRowOrCol, 0, 4, -0.54f, delayBetweenGridcels * 4f); });
		}
		// The interval alone sets the cycle length; the last pulse finishes at 0.34 + 0.6 = 0.94
		// s, well before its sprite is reused on restart.
		seqie.AppendInterval(delayBetweenGridcels * 18f);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Fades pooled questionmark sprite qbIndex on a gridcel to 60% alpha and back twice (four yoyo
	/// legs of 0.35 s). It sits 0.1 nearer in z than the cell, at scale 0.46, and is shown only
	/// while animating.
	/// </summary>
	public void QuestionmarkBlockAniOnThisGricel(int qbIndex, int xGridcel, int yGridcel)
	{
		tk2dSprite questionmarkBlock = gridcelSpritesForHighlights[qbIndex];
		GridcelScript aGridcel = gridcelsManager.GetGridcel(new Vector2(xGridcel, yGridcel));
		
		questionmarkBlock.transform.position = new Vector3(aGridcel.transform.position.x, aGridcel.transform.position.y, aGridcel.transform.position.z - 0.1f);
		questionmarkBlock.transform.localScale = new Vector3(0.46f, 0.46f, 0.46f);
		
		Color blah = new Color(1f, 1f, 1f, 0.6f);

		Tweener tweenie = DOTween.To(() => questionmarkBlock.color, x => questionmarkBlock.color = x, blah, questionmarkBlockAniTime).SetEase(Ease.InOutQuad).SetId("tut_gridcel").SetLoops(4, LoopType.Yoyo).OnStart(() => {generalStuff.SetActiveState_fromHOTWeen(questionmarkBlock.gameObject, true);}).OnComplete(() => {generalStuff.SetActiveState_fromHOTWeen(questionmarkBlock.gameObject, false);});
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// Kills the gridcel tweens and puts all 25 pooled sprites back to white and hidden; killing
	/// mid-animation would otherwise leave them visible and tinted.
	/// </summary>
	public void KillGridelHighlightAnimations()
	{
		List<Tween> theAllDOTweensUsedWithGridcel = DOTween.TweensById("tut_gridcel");
		if(theAllDOTweensUsedWithGridcel != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithGridcel.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithGridcel[i];
				aTween.Kill();
			}
		}

		for(int i = 0; i < 25; i++)
		{
			tk2dSprite sprite = gridcelSpritesForHighlights[i];
			sprite.color = Color.white;
			sprite.gameObject.SetActive(false);
		}
	}
	
	
	
	/// <summary>
	/// Endless relative scale pulse (+0.15, 0.35 s per leg) on one clue label, tagged so
	/// KillAllNumberclueAnimations can stop it.
	/// </summary>
	public void NumberclueAniOnThisNumberclue(string rowOrColChar, int rowOrColNum, int numberclueIndex)
	{
		char theChar = rowOrColChar[0];
		
		tk2dTextMesh aNumberclue = numbercluesManager.GetNumberclueLabel(theChar, rowOrColNum, numberclueIndex);
		
		Vector3 amount = new Vector3(0.15f, 0.15f, 0f);
		Tweener tweenie = DOTween.To(() => aNumberclue.transform.localScale, x => aNumberclue.transform.localScale = x, amount, 0.35f).SetRelative(true).SetEase(Ease.InOutQuad).SetId("tut_numberclue").SetLoops(-1, LoopType.Yoyo);
		tweenie.Play();
	}
	
	
	
	/// <summary>
	/// After killing the pulses, clue scales are restored, because a killed yoyo stops wherever it
	/// is and can leave a label enlarged.
	/// </summary>
	public void KillAllNumberclueAnimations()
	{
		List<Tween> theAllDOTweensUsedWithNumberclueAni = DOTween.TweensById("tut_numberclue");
		if(theAllDOTweensUsedWithNumberclueAni != null)
		{
			for(int i = 0; i < theAllDOTweensUsedWithNumberclueAni.Count; i++)
			{
				Tween aTween = theAllDOTweensUsedWithNumberclueAni[i];
				aTween.Kill();
			}
		}
		
		numbercluesManager.ResetAllNumbercluesToOriginalScale();
	}	
	
	
	
	/// <summary>
	/// Every SetAllowedGridcels_ method clears both lists and picks the tracking mode before adding
	/// cells, so progress from an earlier step never counts. Sunflower allows one cell, (1, 1).
	/// </summary>
	public void SetAllowedGridcels_Sunflower()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
	}

	
	/// <summary>
	/// Endless scatter of 11 highlight pulses on fixed cells using pool indices 0 to 10, started
	/// 0.2 s apart; the last starts at 2.0 s and the sequence restarts after 2.4 s.
	/// </summary>
	public void HighlightABunchOfRandomishGridcels_SunriseAtTheBeach()
	{
		float delayBetweenGridcels = 0.2f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(0, 1, 0, -0.5f, 0f); });
		
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(1, 4, 1, -0.49f, delayBetweenGridcels * 1f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 0, 2, -0.48f, delayBetweenGridcels * 2f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 3, 3, -0.47f, delayBetweenGridcels * 3f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(0, 3, 4, -0.47f, delayBetweenGridcels * 4f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(2, 4, 5, -0.46f, delayBetweenGridcels * 5f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(2, 2, 6, -0.45f, delayBetweenGridcels * 6f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 1, 7, -0.44f, delayBetweenGridcels * 7f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 4, 8, -0.43f, delayBetweenGridcels * 8f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(1, 0, 9, -0.42f, delayBetweenGridcels * 9f); });

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(1, 2, 10, -0.41f, delayBetweenGridcels * 10f); });

		seqie.AppendInterval(delayBetweenGridcels * 12f);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Endless arrow tour over the first label of rows 0 to 4 (angle -25, back-off -39), then
	/// columns 0 to 4 (angle -75, back-off -36), 0.25 s per stop, 2.5 s per cycle.
	/// </summary>
	public void MoveArrowAroundToAllTheNumberclues()
	{
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 0, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 1, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 2, 0, -25f, false, -39f); });
		
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 3, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 4, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 0, 0, -75f, false, -36f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 1, 0, -75f, false, -36f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 2, 0, -75f, false, -36f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 3, 0, -75f, false, -36f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 4, 0, -75f, false, -36f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.SetId("tut_arrowSeq");
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Endless questionmark pair sliding along row 4: (0,4)+(1,4), (1,4)+(2,4), (2,4)+(3,4),
	/// (3,4)+(4,4), about 1.39 s per step. Pool indices 15 to 18 alternate, so a sprite is reused
	/// only after its 1.4 s fade has ended.
	/// </summary>
	public void QuestionmarkBlocks_SunriseAtTheBeach()
	{
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetId("tut_gridcel");
		seqie.SetLoops(-1, LoopType.Restart);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(15, 0, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(16, 1, 4); });
		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(17, 1, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(18, 2, 4); });
		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(15, 2, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(16, 3, 4); });
		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(17, 3, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(18, 4, 4); });
		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);

		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, the five cells of column 2.
	/// </summary>
	public void SetAllowedGridcels_SunriseAtTheBeach()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';

		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 0f));
	}
	
	
	/// <summary>
	/// Endless arrow walk down column 2 from (2,4) to (2,0), 0.25 s per cell. At -215° the 24-unit
	/// back-off puts the arrow about 19.7 right and 13.8 below each cell, rotated to -305°.
	/// </summary>
	public void MoveArrowAroundColumn2Gridcels()
	{	
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 4, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 3, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 2, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 1, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 0, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Same walk down column 3.
	/// </summary>
	public void MoveArrowAroundColumn3Gridcels()
	{	
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 4, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 3, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 2, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 1, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 0, -215f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.SetId("tut_arrowSeq");
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, the five cells of column 3.
	/// </summary>
	public void SetAllowedGridcels_SunriseAtTheBeach2()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 0f));
	}
	
	
	
	/// <summary>
	/// Endless pair of dark pulses on (2,4) and (3,4), both starting at once, repeating every 1.4
	/// s.
	/// </summary>
	public void BlackHighlightAFewGridcels_SunriseAtTheBeach()
	{
		float delayBetweenGridcels = 0.35f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetId("tut_gridcel");
		seqie.SetLoops(-1, LoopType.Restart);
		
		seqie.AppendCallback(() => { CreateABlackHighlightGridcelAniOnThisGridcel(2, 4, 0, -0.5f, 0f); });
		
		seqie.AppendCallback(() => { CreateABlackHighlightGridcelAniOnThisGridcel(3, 4, 1, -0.49f, 0f); });

		seqie.AppendInterval(delayBetweenGridcels * 4f);
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, 12 cells: columns 0, 1 and 4 in rows 0 to 3.
	/// </summary>
	public void SetAllowedGridcels_SunriseAtTheBeach3()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 0f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 0f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 0f));

		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));

		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));

		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
	}
	
	
	
	/// <summary>
	/// Like the full clue tour, but only row clues 0 to 3, 1.0 s per cycle.
	/// </summary>
	public void MoveArrowAroundNumbercluesRows0to3()
	{
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 0, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 1, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 2, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 3, 0, -25f, false, -39f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Endless pulses along row 2 from x 1 to 4, started 0.71 s apart; the cycle lasts 2.84 s.
	/// </summary>
	public void HighlightFourGridcels_FrankensteinsMonster()
	{	
		float delayBetweenCels = 0.71f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(1, 2, 0, -0.5f, 0f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(2, 2, 1, -0.49f, delayBetweenCels * 1f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(3, 2, 2, -0.48f, delayBetweenCels * 2f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 2, 3, -0.47f, delayBetweenCels * 3f); });
		seqie.AppendInterval(4f * delayBetweenCels);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, 20 cells: columns 1 to 4, all rows.
	/// </summary>
	public void SetAllowedGridcels_FrankensteinsMonster()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 0f));
	}
	
	
	
	/// <summary>
	/// Paint mode, the five cells of column 2.
	/// </summary>
	public void SetAllowedGridcels_VolcanoIsland()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 0f));
	}
	
	
	/// <summary>
	/// Row-4 sweep like HighlightThisColumnOrRow, except that cell (2,4) gets the dark pulse.
	/// </summary>
	public void DoRow4HighlightWithABlackGridecel_VolcanoIsland()
	{
		float delayBetweenGridcels = 0.085f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(0, 4, 0, -0.5f, 0f); });
		seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(1, 4, 1, -0.51f, delayBetweenGridcels * 1f); });
		seqie.AppendCallback(() => { this.CreateABlackHighlightGridcelAniOnThisGridcel(2, 4, 2, -0.52f, delayBetweenGridcels * 2f); });
		seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(3, 4, 3, -0.53f, delayBetweenGridcels * 3f); });
		seqie.AppendCallback(() => { this.CreateAHighlightGridcelAniOnThisGridcel(4, 4, 4, -0.54f, delayBetweenGridcels * 4f); });
		seqie.AppendInterval(delayBetweenGridcels * 18f);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// The four row-4 cells other than (2,4) pulse together, because the delay step is 0; the cycle
	/// lasts 0.85 s.
	/// </summary>
	public void HighlightFourGridcels_VolcanoIsland()
	{	
		float delayBetweenCels = 0f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(0, 4, 0, -0.5f, 0f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(1, 4, 1, -0.49f, delayBetweenCels * 1f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(3, 4, 2, -0.48f, delayBetweenCels * 2f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 4, 3, -0.47f, delayBetweenCels * 3f); });
		seqie.AppendInterval(0.85f);

		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Arrow visits the row-4 cells other than (2,4) at -25°, 0.25 s each.
	/// </summary>
	public void MoveArrowToRow4Gridcels()
	{
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(0, 4, -25f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(1, 4, -25f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 4, -25f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(4, 4, -25f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// X mode: the four row-4 cells other than (2,4) must be X'd.
	/// </summary>
	public void SetAllowedGridcels_VolcanoIsland2()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'x';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 4f));
	}
	
	
	
	/// <summary>
	/// Paint mode, 16 cells: rows 0 to 3 in every column except 2.
	/// </summary>
	public void SetAllowedGridcels_VolcanoIsland3()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 0f));
	}
	
	
	
	/// <summary>
	/// Endless three-cell questionmark window sliding down column 3: rows 4-3-2, then 3-2-1, then
	/// 2-1-0, using pool indices 15 to 23.
	/// </summary>
	public void QuestionmarkBlocks_AGirlWithAPonytail()
	{
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(15, 3, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(16, 3, 3); });
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(17, 3, 2); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(18, 3, 3); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(19, 3, 2); });
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(20, 3, 1); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(21, 3, 2); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(22, 3, 1); });
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(23, 3, 0); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Endless hand demo (own id, so KillAllArrowAnimations inside it does not stop it) that paints
	/// three cells of column 3 per pass. The windows are rows 4-3-2, 3-2-1 and 2-1-0, each shown
	/// twice; the first showing ends with a 1.75 s bobbing arrow on column clue 3. Intervals match
	/// the durations of the move and press tweens they wait for. The hand tweens it starts can
	/// still fire GoToNextSubState or GoToNextState through their own callbacks, depending on the
	/// flags.
	/// </summary>
	public void CreateAGirlWithAPonytailHandPaintingSeq()
	{
		float timeToScaleHandDown = 0.2f;
		float timeToMoveBetweenGridcels = 0.3f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowAGirlWithAPonytail");
		
		// Starts each loop by clearing arrow and highlight tweens left from the previous step or
		// the previous loop.
		seqie.AppendCallback(KillAllArrowAnimations);
		
		seqie.AppendInterval(1f);
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 4, 1f, 0); });
		
		seqie.AppendInterval(1f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 4); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 3, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 3); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendInterval(0.35f);
		
		seqie.AppendCallback(() => { MoveArrowToNumberclueAndRotate("c", 3, 0, -90f, true, -13f); });
		
		seqie.AppendInterval(1.75f);
		
		seqie.AppendCallback(KillAllArrowAnimations);
		
		// Raising the hand resets handIsScaledDown, so the next paint call runs the shrink tween
		// again.
		seqie.AppendCallback(UnscaleHand);
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 4, timeToMoveBetweenGridcels * 0.85f, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels * 0.85f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 4); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 3, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 3); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendInterval(0.05f);
		
		seqie.AppendCallback(UnscaleHand);
		
		
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(KillAllArrowAnimations);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 3, 0.35f, 0); });
		seqie.AppendInterval(0.35f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 3); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 1, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 1); });
		
		seqie.AppendInterval(0.35f);
		
		seqie.AppendCallback(() => { MoveArrowToNumberclueAndRotate("c", 3, 0, -90f, true, -13f); });
		
		seqie.AppendInterval(1.75f);
		
		seqie.AppendCallback(KillAllArrowAnimations);
		
		seqie.AppendCallback(UnscaleHand);
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 3, timeToMoveBetweenGridcels * 0.85f, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels * 0.85f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 3); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 1, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 1); });
		
		seqie.AppendInterval(0.05f);
		
		seqie.AppendCallback(UnscaleHand);
		
		
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(KillAllArrowAnimations);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, 0.35f, 0); });
		seqie.AppendInterval(0.35f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 1, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 1); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 0, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 0); });
		
		seqie.AppendInterval(0.35f);
		
		seqie.AppendCallback(() => { MoveArrowToNumberclueAndRotate("c", 3, 0, -90f, true, -13f); });
		
		seqie.AppendInterval(1.75f);
		
		seqie.AppendCallback(KillAllArrowAnimations);
		
		seqie.AppendCallback(UnscaleHand);
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 2, timeToMoveBetweenGridcels * 0.85f, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels * 0.85f);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 2); });
		
		seqie.AppendInterval(timeToScaleHandDown);
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 1, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 1); });
		
		seqie.AppendCallback(() => { MoveHandToGridcel_forHotween(3, 0, timeToMoveBetweenGridcels, 0); });
		
		seqie.AppendInterval(timeToMoveBetweenGridcels);
		
		seqie.AppendCallback(() => { DoHandPaintingGridcel_forHotween(3, 0); });
		
		seqie.AppendInterval(0.05f);
		
		seqie.AppendCallback(UnscaleHand);
		seqie.AppendInterval(timeToScaleHandDown);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, the five cells of column 2.
	/// </summary>
	public void SetAllowedGridcels_AGirlWithAPonytail()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 0f));
	}
	
	
	
	/// <summary>
	/// Paint mode, 10 cells: columns 0 and 1, all rows.
	/// </summary>
	public void SetAllowedGridcels_AGirlWithAPonytail2()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 0f));
	}
	
	
	
	/// <summary>
	/// Arrow alternates between the first labels of column clues 0 and 1, 0.45 s each.
	/// </summary>
	public void MoveArrowToTwoColumns_AGirlWithAPonytail()
	{
		float theDelayBetweenArrowMoving = 0.45f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 0, 0, -90f, false, -38f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("c", 1, 0, -90f, false, -38f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Swaps the splat text without re-running the pop-in animation.
	/// </summary>
	public void ChangeSplatLabel_AGirlWithAPonytail()
	{
		splatBubbleLabel.text = "Now,\npaint these columns";
	}
	
	
	
	/// <summary>
	/// Arrow alternates between the first labels of row clues 1 and 0, 0.5 s each.
	/// </summary>
	public void MoveArrowToTwoColumns_AGirlWithAPonytail2()
	{
		float theDelayBetweenArrowMoving = 0.5f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");

		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 1, 0, -25f, false, -38f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 0, 0, -25f, false, -38f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Pulses the 2×2 block at x 3 to 4, rows 1 and 0, one row at a time; each row waits 0.5 s.
	/// </summary>
	public void HighlightFourGridcels_AGirlWithAPonytail()
	{
		float delayBetweenCels = 0.125f;
		
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(3, 1, 0, -0.5f, 0f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 1, 1, -0.49f, delayBetweenCels * 1f); });
		seqie.AppendInterval(delayBetweenCels * 4);

		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(3, 0, 2, -0.48f, 0f); });
		seqie.AppendCallback(() => { CreateAHighlightGridcelAniOnThisGridcel(4, 0, 3, -0.47f, delayBetweenCels * 1f); });
		seqie.AppendInterval(delayBetweenCels * 4);
		
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Arrow visits the same four cells at 145°, 0.25 s each.
	/// </summary>
	public void MoveArrowTo4Gridcels_AGirlWithAPonytail()
	{
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 1, 145f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(4, 1, 145f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 0, 145f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(4, 0, 145f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// X mode: the four cells of the block at x 3 to 4, rows 0 to 1.
	/// </summary>
	public void SetAllowedGridcels_AGirlWithAPonytail3()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'x';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 0f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 0f));
	}
	
	
	
	/// <summary>
	/// Paint mode, six cells: x 3 to 4 in rows 2 to 4.
	/// </summary>
	public void SetAllowedGridcels_AGirlWithAPonytail4()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 4f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));
	}
	
	
	
	/// <summary>
	/// Arrow holds on row 0's first clue for 0.75 s, then steps over cells (0,0), (1,0) and (2,0)
	/// at -55°, 0.25 s each.
	/// </summary>
	public void MoveArrowToNumClueAnd3Gridcels_HighHeel()
	{
		float theDelayBetweenArrowMoving = 0.25f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");

		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 0, 0, -35f, false, -43f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving * 3);

		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(0, 0, -55f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(1, 0, -55f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(2, 0, -55f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Arrow alternates between the gap between row 0's first two labels and cell (3,0), 0.65 s
	/// each.
	/// </summary>
	public void MoveArrowToInbetweenNumClueAndGridcel_HighHeel()
	{
		float theDelayBetweenArrowMoving = 0.65f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		
		seqie.AppendCallback(() => { this.MoveArrowToInBetweenNumberclues("r", 0, 0, 1, -90f, -30f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(3, 0, -90f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Arrow alternates between row 0's second label (angle -135°) and cell (4,0) (angle -145°),
	/// 0.65 s each.
	/// </summary>
	public void MoveArrowToNumClueAnd1Gridcel_HighHeel()
	{
		float theDelayBetweenArrowMoving = 0.65f;
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");

		seqie.AppendCallback(() => { this.MoveArrowToNumberclueAndRotate("r", 0, 1, -135f, false, -28f); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);

		seqie.AppendCallback(() => { this.MoveArrowToGridcelAndRotate(4, 0, -145f, false); });
		seqie.AppendInterval(theDelayBetweenArrowMoving);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Places the arrow on row 0's labels 0 and 1 only to read the two positions, shifts them left
	/// by 5.2 and 3.5, and then loops: snap to the first in 0.01 s, hold 0.75 s, slide to the
	/// second in 0.5 s, hold 0.75 s.
	/// </summary>
	public void SlideArrowFromNumclueToNumclue_HighHeel()
	{
		this.MoveArrowToNumberclueAndRotate("r", 0, 0, -90f, false, -37f);
		Vector3 arrowPosA = arrow.transform.position;
		arrowPosA.x += -5.2f;

		this.MoveArrowToNumberclueAndRotate("r", 0, 1, -90f, false, -37f);
		Vector3 arrowPosB = arrow.transform.position;
		arrowPosB.x += -3.5f;


		float moveTimeA = 0.01f;
		Tweener tweenieA = DOTween.To(() => arrow.transform.position, x => arrow.transform.position = x, arrowPosA, moveTimeA);
		
		float moveTimeB = 0.5f;
		Tweener tweenieB = DOTween.To(() => arrow.transform.position, x => arrow.transform.position = x, arrowPosB, moveTimeB);
		
		
		Sequence seqie = DOTween.Sequence();
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_arrowSeq");
		seqie.Append(tweenieA);
		seqie.AppendInterval(0.75f);
		seqie.Append(tweenieB);
		seqie.AppendInterval(0.75f);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, 20 cells: rows 1 to 4, every column.
	/// </summary>
	public void SetAllowedGridcels_HighHeel()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';

		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 4f));
	}
	
	
	
	/// <summary>
	/// Endless four-cell questionmark window down column 1: rows 4 to 1, then rows 3 to 0, using
	/// pool indices 15 to 22.
	/// </summary>
	public void QuestionmarkBlocks_Ostrich()
	{
		Sequence seqie = DOTween.Sequence();
		
		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");
		
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(15, 1, 4); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(16, 1, 3); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(17, 1, 2); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(18, 1, 1); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(19, 1, 3); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(20, 1, 2); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(21, 1, 1); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(22, 1, 0); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Despite its name it uses questionmark blocks: rows 3 to 1 of column 1 twice per cycle, with
	/// pool indices 15 to 17 and then 19 to 21.
	/// </summary>
	public void BlackHighlightAFewGridcels_Ostrich()
	{
		Sequence seqie = DOTween.Sequence();

		seqie.SetLoops(-1, LoopType.Restart);
		seqie.SetId("tut_gridcel");

		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(15, 1, 3); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(16, 1, 2); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(17, 1, 1); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);

		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(19, 1, 3); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(20, 1, 2); });
		seqie.AppendCallback(() => { QuestionmarkBlockAniOnThisGricel(21, 1, 1); });

		seqie.AppendInterval(3.97f * questionmarkBlockAniTime);
		
		seqie.Play();
	}
	
	
	
	/// <summary>
	/// Paint mode, 22 cells: columns 0, 2, 3 and 4 in full, plus (1,0) and (1,4).
	/// </summary>
	public void SetAllowedGridcels_Ostrich()
	{
		allowedGridcelsForPaintingOrXing.Clear();
		playerPaintedOrXdGridcels.Clear();
		trackPaintOrXByPlayer = 'p';
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(0f, 0f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(1f, 4f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(2f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(3f, 0f));
		
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 4f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 3f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 2f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 1f));
		allowedGridcelsForPaintingOrXing.Add(new Vector2(4f, 0f));
	}
	
}
