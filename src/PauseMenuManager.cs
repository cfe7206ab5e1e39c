using UnityEngine;
using DarkTonic.MasterAudio;
using System;
using DG.Tweening;

public class PauseMenuManager : MonoBehaviour
{
	// tk2dSprite Vars
	public tk2dSprite pauseMenuPlaque_Standalone;	
	public tk2dSprite pauseMenuPlaque_Mobile;
	public tk2dSprite restartMenuPlaque;	
	public tk2dSprite optionsMenu;
	public tk2dSlicedSprite rebindControlsMenu;
	public tk2dSprite quitMenuPlaque;
	public tk2dSprite quitMenuOverwritePlaque;
	public tk2dSprite quitToDesktopMenuPlaque;
	public tk2dSprite optionsMenu_standalone;
	public tk2dSprite optionsMenu_mobile;
	public tk2dSprite screenDimmerSprite;

	public GameObject gameControllerArrow;
	public GameObject pauseButton;

	public OptionsMenuScript optionsMenuScript;
	public RebindControlsScript rebindControlsScript;

	// Misc Vars
	public tk2dSprite pauseMenuPlaque;	// set this to the current mobile/standalone plaque, so other things don't have to change code
	int numButtonsInXMax = 4;
	int numButtonsInYMax = 12;		// set this in PrepareGamecontrollerStuffForThisPlaque(), when sliding plaques on/off
	GameObject[,] arrowOverGameObjects = new GameObject[4,12];

	Vector2 arrowIndex = new Vector2(0.0f, 0.0f);		// [x][y], used for what Gamepad/Keyboard is currently over
	Vector2 arrowIndexAfterSlide = new Vector2(0.0f, 0.0f);

	bool hideArrowAfterSlide = false;

	public float tempFloat = 0.0f;

	GameplayManager gameplayManager;
	GridcelsManager gridcelsManager;
	PaintingManager paintingManager;
	TutorialManager tutorialManager;
	PlayerActionsZalvozo playerActionsZalvozo;

	tk2dUIScrollbar musicSlider;
	tk2dUIScrollbar soundSlider;

	tk2dSprite gameControllerArrowSprite;

	GameObject currentOnScreenPlaque = null;	// which plaque is currently onscreen
	GameObject slidingOffPlaque = null;	

	bool quitToDesktopClicked = false;

	void Awake()
	{
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
		tutorialManager = GameObject.Find("TutorialManager").GetComponent<TutorialManager>();
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		gameControllerArrowSprite = gameControllerArrow.transform.Find("Arrow").GetComponent<tk2dSprite>();

		// arrow for menus
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerArrow;

		// optionsMenu starts as the mobile variant; later code compares plaques to
		// optionsMenu.gameObject, so it must reference a real plaque before any menu opens.
		optionsMenu = optionsMenu_mobile;	// init options menu, cuz it slides off from the current plaque, so gotta know what will be sliding off
		// The script stays disabled until the pause menu opens; Update and controller handling
		// only run while enabled.
		TurnMyScriptOnOrOff(false);

		// start gameControllerArrow sitting Loop animation
		Tweener arrowBobTween = DOTween.To(() => gameControllerArrowSprite.transform.localPosition, x => gameControllerArrowSprite.transform.localPosition = x, new Vector3(0, 2.2f, 0), 0.25f);
		arrowBobTween.SetRelative();
		arrowBobTween.SetEase(Ease.InOutExpo);
		arrowBobTween.SetLoops(-1, LoopType.Yoyo);
		arrowBobTween.Play();	
	}


	void OnDisable(){
		// Removing a handler that was never added is harmless, so this is safe even on the first
		// disable from Awake.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerArrow;	// arrow for menus
		ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;	
	}


	void OnDestroy()
	{
		gridcelsManager = null;
		tutorialManager = null;
		gameplayManager = null;
		paintingManager = null;
		playerActionsZalvozo = null;
		pauseMenuPlaque = null;
	}


	void Update()
	{
		// if using a gamecontroller
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController){
			UpdateAlternateButtonInput();
			return;
		}


		// Mouse or touch mode
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress && Input.GetMouseButtonDown(0)){
			rebindControlsScript.AbortBindingFromTouchedScreen();
			return;
		}
	}	// end: Update()


	public void TurnMyScriptOnOrOff(bool theOnOrOff){
		// Toggling enabled also fires OnEnable/OnDisable; OnDisable removes both handlers, and
		// turning on adds them again, so each on/off pair leaves one subscription.
		gameObject.GetComponent<PauseMenuManager>().enabled = theOnOrOff;

		if(theOnOrOff == true){
			ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerArrow;	// arrow for menus
			ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;	// called when using a device & controller, called to disable/enable hotspots, and pause menu gamecontroller arrow, etc
		} else {
			ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerArrow;	// arrow for menus
			ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
		}


	}


	public void InitPauseMenuStuff()
	{
		TurnMyScriptOnOrOff(true);

		pauseMenuPlaque = pauseMenuPlaque_Mobile;	// default, to show Restart and Options buttons

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn == true ){
			// In MM-for-glory mode a different child plaque replaces the mobile one, so all later
			// references to pauseMenuPlaque use it.
			pauseMenuPlaque = gameObject.transform.FindChild("PauseMenuMM_Mobile").gameObject.GetComponent<tk2dSprite>();		// don't show Restart and Options buttons
		}

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject
		// Only the controller grid was wanted here; the script goes back off until the menu is
		// actually shown.
		TurnMyScriptOnOrOff(false);
	}


	public void SlideOnPauseMenu()
	{
		quitToDesktopClicked = false;

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		// gamecontroller arrow
		TurnMyScriptOnOrOff(true);

		// if MM, init the label values
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn == true){
			InitMysteryMasterpieceLabels();
		
			PositionAndSetActiveRibbons();
		}

		// Slide the menu onto the screen from top
		MasterAudio.PlaySound("buttonA6");

		pauseMenuPlaque.gameObject.SetActive(true);

		// prepare to slide pausemenu plaque right into screen from top
		Vector3 pausePlaqueStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                      gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, 0)).y - pauseMenuPlaque.renderer.bounds.size.y * 0.56f,

		                                      -2.5f	// want this 2 layers above the "screen dim" sprite
		                                      );

		pauseMenuPlaque.transform.position = pausePlaqueStartPos;

		// Then, slide pausemenu plaque into it	
		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );

		// Tweens localPosition toward a world-space point, which only matches if the plaque's
		// parent has no offset.
		DOTween.To(()=>pauseMenuPlaque.transform.localPosition, x=> pauseMenuPlaque.transform.localPosition= x, pausePlaqueDestPos, 0.3f)
			.SetEase(Ease.OutSine).OnComplete(DoStuffRightAfterPauseMenuSlideOn).Play();


		// turn ON the screenDimmer sprite
		screenDimmerSprite.gameObject.SetActive(true);
		screenDimmerSprite.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.transform.position.x, gameplayManager.uiTk2dCamera.camera.transform.position.y, screenDimmerSprite.transform.position.z);
		// White at zero alpha, then tweened to black, so the fade darkens as it appears.
		screenDimmerSprite.color = new Color(1,1,1, 0.0f);		// transparent
		float theOpacity = 0.75f;
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn == true){
			// In MM-for-glory mode the game is fully hidden behind the plaque.
			theOpacity = 1.0f;
		}

		DOTween.To(()=>screenDimmerSprite.color,x=>screenDimmerSprite.color= x, new Color(0,0,0, theOpacity), 0.3f).Play();	

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		// Cleared so no controller input is taken until the slide-on finishes and sets the pause
		// plaque here.
		currentOnScreenPlaque = null;
	}	// end: SlideOnPauseMenu()


	void DoStuffRightAfterPauseMenuSlideOn()
	{
		gameControllerArrow.SetActive(true);		// in this script, show arrow by giving it an arrowIndex, [0,0] and fixing its position
		// Uses arrowIndexAfterSlide, which PrepareGamecontrollerStuffForThisPlaque above already
		// set for this plaque.
		SetGameControllerArrowPosition((int)arrowIndexAfterSlide.x, (int)arrowIndexAfterSlide.y);
		arrowIndex = arrowIndexAfterSlide;

		hideArrowAfterSlide = false;

		// if not using gamecontroller, ugly arrow sprite gets shown at times
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == false){
			gameControllerArrow.SetActive(false);
		}

		currentOnScreenPlaque = pauseMenuPlaque.gameObject;

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.Menus;

		GC.Collect();

	}	// end: DoStuffRightAfterPauseMenuSlideOn()


	void DoStuffJustBeforeReturningToGameplay()
	{
		// turn "gameplay button/sprites" on
		pauseMenuPlaque.gameObject.SetActive(false);	
		restartMenuPlaque.gameObject.SetActive(false);
		quitMenuPlaque.gameObject.SetActive(false);
		optionsMenu.gameObject.SetActive(false);
		screenDimmerSprite.gameObject.SetActive(false);

		pauseButton.SetActive(true);
		gameplayManager.paintbrushButton.SetActive(true);
		gameplayManager.xButton.SetActive(true);
		gameplayManager.ShowOrHideZoomButton(true);	// show it only if needed

		if(gameplayManager.buttonsAtBottomOfScreenForZoomMode == false){
			gameplayManager.paintingTitleLabel.gameObject.SetActive(true);
		}

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad == true)
		{ 
			gameplayManager.vg_button_left.SetActive(true);	
			gameplayManager.vg_button_right.SetActive(true);	
			gameplayManager.vg_button_up.SetActive(true);	
			gameplayManager.vg_button_down.SetActive(true);	
			
			gameplayManager.vg_button_paint.SetActive(true);	
			gameplayManager.vg_button_x.SetActive(true);

			// show these again
			gameplayManager.dimensionsLabel.gameObject.SetActive(true);

			// in vGamepad mode, don't want to show these again
			gameplayManager.paintbrushButton.SetActive(false);
			gameplayManager.xButton.SetActive(false);
		}

		// turn "gridcelCursor" back ON
		gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY;
		// Resetting to (0,0) before the next open; the slide-on then overwrites it with the
		// plaque's start index.
		arrowIndex = new Vector2(0,0);

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gridcelsManager.gridcelCursor.SetActive(true);
		}

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad == true)	// old mode for some devices
		{ 
			gridcelsManager.gridcelCursor.SetActive(true);
		}

		// if tutorial is on, turn tutorial back on
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn == true){
			tutorialManager.tutorialGraphics.SetActive(true);
			tutorialManager.UnPauseTutorial();		// it wouldn't have been null just now, due to pauseMenuManager.SlideOnPauseMenu() having been called
		}

		// gamecontroller arrow
		TurnMyScriptOnOrOff(false);

		// Orientation changes stay locked while a tutorial is running.
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn == false){	// init & allow screen orientation changes
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
		}

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.GridcelCursor;

		GC.Collect();
	}	// end: DoStuffJustBeforeReturningToGameplay()


	public void SlideOffPauseMenuToLeftAndHide()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// prepare to slide pausemenu plaque to left and out of screen, ready to be brought back on
		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).x - pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).y, 
		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );
		slidingOffPlaque = pauseMenuPlaque.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(pauseMenuPlaque.gameObject, pausePlaqueDestPos);
	}	// end: SlideOffPauseMenuToLeftAndHide()


	public void SlideOffPauseMenuToBottom_AndResumeGameplay()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn == true){
			// With a tutorial on the plaque is hidden at once rather than seen sliding down.
			pauseMenuPlaque.gameObject.SetActive(false);
		}
		SlideOffPlaqueToBottom_AndResumeGameplay(pauseMenuPlaque.gameObject);

	}


	public void RestartButtonClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}
		
		// if this is a "Patterns" difficulty painting, just restart painting
		if(paintingManager.difficultyLevelCapabilities == GameplayCommonStuff.DifficultyLevels.NORMAL){
			gameplayManager.RestartWholeLevel();
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn == true){	// tutorial is on, so hide the pause menu plaque
				pauseMenuPlaque.gameObject.SetActive(false);
			}
			SlideOffPlaqueToBottom_AndResumeGameplay(pauseMenuPlaque.gameObject);
			MasterAudio.PlaySound("gameplay_assemble_playfield");		// sound
			MasterAudio.PlaySound("get_a_star");	// sound
			
		}	// else, clicked on a pro/master painting, need to show restart menu, so player doesn't restart whole painting accidentally
		else{
			// slide current plaque off left, then slide in restart menu from right
			SlideOffPauseMenuToLeftAndHide();
			restartMenuPlaque.gameObject.SetActive(true);
			
			// prepare to slide restart menu plaque right into screen from top
			Vector3 RestartMenuStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
			                          gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 
			                          -2.5f	// want this 2 layers above the "screen dim" sprite
			                            ); 
			
			restartMenuPlaque.transform.position = RestartMenuStartPos;
			
			// Then, slide restart menu plaque into it	
			Vector3 RestartMenuDestPos =  new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
			                          gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

			                          -2.5f	// want this 2 layers above the "screen dim" sprite
			                          );	
			
			DoSlideTween(restartMenuPlaque.gameObject, RestartMenuDestPos);

			PrepareGamecontrollerStuffForThisPlaque(restartMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

			currentOnScreenPlaque = restartMenuPlaque.gameObject;
		}

	}	// end: RestartButtonClicked()


	public void RestartMenu_cancelClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// slide the restart plaque menu back off screen, and bring the pause menu back in
		Vector3 distForRestartMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                                gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                                -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                );
		slidingOffPlaque = restartMenuPlaque.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(restartMenuPlaque.gameObject, distForRestartMenuDestPos);

		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );
		pauseMenuPlaque.gameObject.SetActive(true);
		DoSlideTween(pauseMenuPlaque.gameObject, pausePlaqueDestPos);

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = pauseMenuPlaque.gameObject;
	}	// end: RestartMenu_cancelClicked()


	public void RestartMenu_wholePaintingClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		gameplayManager.RestartWholeLevel();

		MasterAudio.PlaySound("gameplay_assemble_playfield");		// sound
		MasterAudio.PlaySound("get_a_star");	// sound
		
		SlideOffPlaqueToBottom_AndResumeGameplay(restartMenuPlaque.gameObject);
		// The pause plaque was left off to the left; it is turned off here so it is not shown on
		// return.
		pauseMenuPlaque.gameObject.SetActive(false);

		currentOnScreenPlaque = null;
	}	// end: RestartMenu_wholePaintingClicked()


	public void RestartMenu_currentSectionClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		gameplayManager.RestartSection();

		MasterAudio.PlaySound("gameplay_assemble_playfield");		// sound
		MasterAudio.PlaySound("get_a_star");	// sound
		
		SlideOffPlaqueToBottom_AndResumeGameplay(restartMenuPlaque.gameObject);
		pauseMenuPlaque.gameObject.SetActive(false);

		currentOnScreenPlaque = null;
	}	// end: RestartMenu_currentSectionClicked()


	public void OptionsButtonClicked()
	{
		// init options menu plaque first, so the pause menu plaque highlightbox overlaps correctly
		optionsMenu.gameObject.SetActive(true);	

		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		optionsMenuScript.DoThisStuffJustBeforeOptionsMenuSlidesOn(gameControllerArrow);
		optionsMenuScript.DoThisStuffRightAfterOptionsMenuSlidesOn();
		
		// The sliders are looked up on every open, since optionsMenu may point at either variant.
		musicSlider = optionsMenu.transform.FindChild( "SliderMusic" ).gameObject.GetComponent<tk2dUIScrollbar>();
		soundSlider = optionsMenu.transform.FindChild( "SliderSound" ).gameObject.GetComponent<tk2dUIScrollbar>();

		// init checkboxes
		optionsMenuScript.MusicSlider_UpdateTextAndSliderPosition();
		optionsMenuScript.SoundSlider_UpdateTextAndSliderPosition();


		SlideOffPauseMenuToLeftAndHide();		
		
		// prepare to slide optionsmenu plaque right into screen from top
		optionsMenu.gameObject.SetActive(true);
		Vector3 optionsMenuStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                              gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                              -2.5f	// want this 2 layers above the "screen dim" sprite
		                              ); 
		Vector3 optionsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                             gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                             -2.5f	// want this 2 layers above the "screen dim" sprite
		                             );	
		
		optionsMenu.transform.position = optionsMenuStartPos;

		DoSlideTween(optionsMenu.gameObject, optionsMenuDestPos);

		PrepareGamecontrollerStuffForThisPlaque(optionsMenu.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = optionsMenu.gameObject;
	}	// end: OptionsButtonClicked()


	public void OptionsMenu_backButtonClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// slide the options plaque back off screen, and bring the pause menu back in
		Vector3 distForOptionsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                                gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                                -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                );
		slidingOffPlaque = optionsMenu.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(optionsMenu.gameObject, distForOptionsMenuDestPos);

		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );
		pauseMenuPlaque.gameObject.SetActive(true);
		DoSlideTween(pauseMenuPlaque.gameObject, pausePlaqueDestPos);

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = pauseMenuPlaque.gameObject;

		// Volume is saved only when leaving options with Back.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_Music();
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_Sound();

	}	// end: OptionsMenu_backButtonClicked()


	public void RebindControlsButtonClicked()
	{
		// MUST init plaque first, so the horizontal sliding uisTk2dSlicedSprite have been init, so that when we query their bounds.size.x below, all is well
		rebindControlsMenu.gameObject.SetActive(true);	

		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		rebindControlsScript.DoThisStuffJustBeforeRebindControlsMenuSlidesOn();


		// old optionsMenu gameObject
		Vector3 distForOptionsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).x - optionsMenu.renderer.bounds.size.x * 0.56f, 
		                                                gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).y, 
		                                                
		                                                -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                );
		slidingOffPlaque = optionsMenu.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(optionsMenu.gameObject, distForOptionsMenuDestPos);
		
		// new rebindControlsMenu gameObject
		rebindControlsMenu.gameObject.SetActive(true);

		Vector3 rebindControlsMenuStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                                 gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                                 -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                 ); 
		Vector3 rebindControlsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                                gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                                -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                );	
		
		rebindControlsMenu.transform.position = rebindControlsMenuStartPos;

		DoSlideTween(rebindControlsMenu.gameObject, rebindControlsMenuDestPos);

		PrepareGamecontrollerStuffForThisPlaque(rebindControlsMenu.gameObject);	// show arrow over gamecontroller sliding menu gameObject
		
		currentOnScreenPlaque = rebindControlsMenu.gameObject;
	}	// end: RebindControlsButtonClicked()


	public void RebindControlsMenu_backButtonClicked()
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// slide the rebindControlsMenu plaque back off screen to the right, and bring the optionsMenu back in
		Vector3 distForrebindControlsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + rebindControlsMenu.renderer.bounds.size.x * 0.56f, 
		                                                       gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                                       -2.5f	// want this 2 layers above the "screen dim" sprite
		                                                       );

		slidingOffPlaque = rebindControlsMenu.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(rebindControlsMenu.gameObject, distForrebindControlsMenuDestPos);

		Vector3 optionsMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );
		optionsMenu.gameObject.SetActive(true);
		DoSlideTween(optionsMenu.gameObject, optionsMenuDestPos);

		PrepareGamecontrollerStuffForThisPlaque(optionsMenu.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = optionsMenu.gameObject;
	}	// end: RebindControlsMenu_backButtonClicked()


	public void QuitButtonClicked()
	{
		// slide the pausePlaque to the left, and bring in the quitPlaque from the right
		SlideOffPauseMenuToLeftAndHide();
		
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// init quitPlaque						
		quitMenuPlaque.gameObject.SetActive(true);

		// prepare to slide quitPlaque right into screen from top
		Vector3 quitPlaqueStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         ); 
		
		// Then, slide pausemenu plaque into it	
		Vector3 quitPlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                        gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                        -2.5f	// want this 2 layers above the "screen dim" sprite
		                                        );

		quitMenuPlaque.transform.position = quitPlaqueStartPos;
		DoSlideTween(quitMenuPlaque.gameObject, quitPlaqueDestPos);
	
		PrepareGamecontrollerStuffForThisPlaque(quitMenuPlaque.gameObject);		// show arrow over gamecontroller sliding menu gameObject
		
		currentOnScreenPlaque = quitMenuPlaque.gameObject;
	}	// end: QuitButtonClicked()



	public void QuitMenu_cancelButtonClicked()
	{
		quitToDesktopClicked = false;

		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}
		
		// prepare to slide pausemenu plaque right into screen from top
		Vector3 distForQuitMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                             gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                             -2.5f	// want this 2 layers above the "screen dim" sprite
		                                             ); 
		slidingOffPlaque = quitMenuPlaque.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(quitMenuPlaque.gameObject, distForQuitMenuDestPos);
		
		// Then, slide pausemenu plaque into it	
		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                                         gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                                         -2.5f	// want this 2 layers above the "screen dim" sprite
		                                         );
		pauseMenuPlaque.gameObject.SetActive(true);
		DoSlideTween(pauseMenuPlaque.gameObject, pausePlaqueDestPos);

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = pauseMenuPlaque.gameObject;
	}	// end: QuitMenu_cancelButtonClicked()


	public void QuitMenu_yesClicked()
	{
		// Defaults to skipping the prompt, so with no saved game the current game is saved without
		// asking.
		bool skipOverwriteMenu = true;

		// a bad GameData.dat file can crash the game once the user quits a second time and receives this warning prompt,
		// so, we check Valid GameData.dat file, and if not valid, just quit game without showing this overwrite warning again
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereASavedGame() == true){ 
			
			// An invalid save file skips the overwrite prompt and is overwritten directly.
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsTheStickynoteGamesaveFileValid() == true){
				skipOverwriteMenu = false;
			} else {
				skipOverwriteMenu = true;	// bad data.dat, so skip the overwrite prompt, cuz this is an easy crash
				print("QuitMenu_yesClicked(): IsTheStickynoteGamesaveFileValid()== false, so returning" );
			}
		}


		// if no game has been saved, just save w/o prompting again
		if(skipOverwriteMenu == true){ 
			gameplayManager.SaveGameplayDataToSaveFile(false);
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting = false;
		
			// quitToDesktopClicked is set only by QuitToDesktopButtonClicked and cleared by the
			// cancel paths and SlideOnPauseMenu.
			if(quitToDesktopClicked == true){
				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
				Application.Quit();
			} else {
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true){
					gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

					// load HallwaysScene
					Application.LoadLevel("Halls_tk2d");
				} else {

					gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

					// load choosePainting scene sections Scene
					ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.3f, Camera.main.aspect);
				} 
			}
		}	// show overwrite save game menu
		else{
			// gamecontroller arrow
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
				gameControllerArrow.SetActive(false);
			}
			
			// slide the quit plaque back off screen to the left, and bring the quitMenuOverwrite plaque back in
			Vector3 distForQuitMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).x - pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
			                                             gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.0f, 0.5f, 0)).y, 

			                                             -2.5f	// want this 2 layers above the "screen dim" sprite
			                                             );

			slidingOffPlaque = quitMenuPlaque.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
			DoSlideTween(quitMenuPlaque.gameObject, distForQuitMenuDestPos);
			
			// new overwrite gameObject
			quitMenuOverwritePlaque.gameObject.SetActive(true);

			Vector3 quitMenuOverwritePlaqueStartPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
			                                      gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

			                                      -2.5f	// want this 2 layers above the "screen dim" sprite
			                                      ); 
			Vector3 quitMenuOverwriteDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
			                                      gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

			                                      -2.5f	// want this 2 layers above the "screen dim" sprite
			                                      );	
			
			quitMenuOverwritePlaque.transform.position = quitMenuOverwritePlaqueStartPos;

			DoSlideTween(quitMenuOverwritePlaque.gameObject, quitMenuOverwriteDestPos);

			PrepareGamecontrollerStuffForThisPlaque(quitMenuOverwritePlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject
		
			currentOnScreenPlaque = quitMenuOverwritePlaque.gameObject;

			// we know there is a save game on device, now to see if it is MM or a regular painting
			tk2dTextMesh titleLabel = quitMenuOverwritePlaque.transform.FindChild("ExisitngSaveTitleLabel").gameObject.GetComponent<tk2dTextMesh>();
			string theSavedRoomName = string.Empty;
			string theSavedPaintingFilename = string.Empty;
			string theSavedPaintingTitle = string.Empty;
			string thePlayerWhoSavedTheGame = string.Empty;
			// Fills the four strings by ref; they stay empty if nothing is read, and the title
			// line then shows just two quotes.
			bool isSavedGameForMM = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetRoomAndPaintingNamesFromGameplayDataSaveFile(ref theSavedRoomName, ref theSavedPaintingFilename, ref theSavedPaintingTitle, ref thePlayerWhoSavedTheGame);
			
			if(isSavedGameForMM == true){
				titleLabel.text = "Mystery Masterpiece painting";
			} else {
				titleLabel.text = "\"" + theSavedPaintingTitle + "\"";
			}

			print("Asked if player wants to overwrite current GameplaySave file.  GameplaySave file on device info:");
			print("theSavedRoomName:" + theSavedRoomName + "  theSavedPaintingFilename:" + theSavedPaintingFilename + "  theSavedPaintingTitle:" + theSavedPaintingTitle + "  thePlayerWhoSavedTheGame:" + thePlayerWhoSavedTheGame);

		}
	}	// end: QuitMenu_yesClicked()


	public void QuitMenu_noClicked()
	{
		pauseMenuPlaque.gameObject.SetActive(false);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting = false;
		
		if(quitToDesktopClicked == true){
			gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
			Application.Quit();
		} else {
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true){
				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

				// load HallwaysScene
				Application.LoadLevel("Halls_tk2d");
			} else {

				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

				// load choosePainting scene Section1
				ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.3f, Camera.main.aspect);
			} 
		}
	}	// end: QuitMenu_noClicked()


	public void QuitMenuOverwrite_yesButtonClicked()
	{
		gameplayManager.SaveGameplayDataToSaveFile(false);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting = false;
		
		if(quitToDesktopClicked == true){
			gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

			Application.Quit();
		} else {
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true){
				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

				// load HallwaysScene
				Application.LoadLevel("Halls_tk2d");
			} else {

				gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();

				// load choosePainting scene Section1
				ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.3f, Camera.main.aspect);
			} 
		}
	}	// end: QuitMenuOverwrite_yesButtonClicked()


	public void QuitMenuOverwrite_cancelButtonClicked()
	{
		quitToDesktopClicked = false;

		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}

		// slide the quitOverwrite plaque back off screen, and bring the pause menu back in
		Vector3 distForQuitOverwriteMenuDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).x + pauseMenuPlaque.renderer.bounds.size.x * 0.56f, 
		                                 gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1.0f, 0.5f, 0)).y, 

		                                 -2.5f	// want this 2 layers above the "screen dim" sprite
		                                 );
		
		slidingOffPlaque = quitMenuOverwritePlaque.gameObject;		// DoStuffRightAfterASlideTweenFinishes() looks at this var
		DoSlideTween(quitMenuOverwritePlaque.gameObject, distForQuitOverwriteMenuDestPos);
		
		Vector3 pausePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 
		                             gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, 

		                             -2.5f	// want this 2 layers above the "screen dim" sprite
		                             );
		pauseMenuPlaque.gameObject.SetActive(true);
		DoSlideTween(pauseMenuPlaque.gameObject, pausePlaqueDestPos);

		PrepareGamecontrollerStuffForThisPlaque(pauseMenuPlaque.gameObject);	// show arrow over gamecontroller sliding menu gameObject

		currentOnScreenPlaque = pauseMenuPlaque.gameObject;
	}	// end: QuitMenuOverwrite_cancelButtonClicked()

	
	public void QuitToDesktopButtonClicked()
	{
		quitToDesktopClicked = true;
		QuitButtonClicked();
	}	// end: QuitToDesktopButtonClicked()


	public void InitMysteryMasterpieceLabels(){
		tk2dTextMesh timeAwardLabel = pauseMenuPlaque.transform.FindChild("TimeLabel_awardValue").gameObject.GetComponent<tk2dTextMesh>();
		// Minutes are capped at 99 and seconds at 60, e.g. 125.7 s shows as 2:05.
		int minutes = Mathf.FloorToInt( gameplayManager.GetTimerStarAwardTime() / 60F);
		minutes = Mathf.Clamp(minutes, 0, 99);
		int seconds = Mathf.FloorToInt( gameplayManager.GetTimerStarAwardTime() - minutes * 60);
		seconds = Mathf.Clamp(seconds, 0, 60);
		string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		
		timeAwardLabel.text = string.Format("{0}", niceTime);
		
		tk2dTextMesh paintAwardLabel = pauseMenuPlaque.transform.FindChild("WastedPaintLabel_awardValue").gameObject.GetComponent<tk2dTextMesh>();
		paintAwardLabel.text = string.Format("{0}", gameplayManager.GetWastedPaintAwardNum() );
		
		tk2dTextMesh xAwardLabel = pauseMenuPlaque.transform.FindChild("XsUsedLabel_awardValue").gameObject.GetComponent<tk2dTextMesh>();
		xAwardLabel.text = string.Format("{0}", gameplayManager.GetXsUsedAwardNum() );	
		
		
		
		tk2dTextMesh timeCurrentLabel = pauseMenuPlaque.transform.FindChild("CurrentTimeLabel").gameObject.GetComponent<tk2dTextMesh>();
		minutes = Mathf.FloorToInt( gameplayManager.playingTime / 60F);
		minutes = Mathf.Clamp(minutes, 0, 99);
		seconds = Mathf.FloorToInt( gameplayManager.playingTime - minutes * 60);
		seconds = Mathf.Clamp(seconds, 0, 60);
		niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		
		timeCurrentLabel.text = string.Format("Time: {0}", niceTime);
		
		tk2dTextMesh paintCurrentLabel = pauseMenuPlaque.transform.FindChild("CurrentWastedPaintLabel").gameObject.GetComponent<tk2dTextMesh>();
		paintCurrentLabel.text = string.Format("Paint wasted: {0}", gameplayManager.wastedPaint);
		
		tk2dTextMesh xCurrentLabel = pauseMenuPlaque.transform.FindChild("CurrentXsUsedLabel").gameObject.GetComponent<tk2dTextMesh>();
		xCurrentLabel.text = string.Format("X's used: {0}", gameplayManager.numTimesAnXIsPlaced );
	}	// end: InitMysteryMasterpieceLabels()


	public void PositionAndSetActiveRibbons(){
		tk2dSprite ribbon1 = pauseMenuPlaque.transform.FindChild("Ribbon1").gameObject.GetComponent<tk2dSprite>();
		tk2dSprite ribbon2 = pauseMenuPlaque.transform.FindChild("Ribbon2").gameObject.GetComponent<tk2dSprite>();
		tk2dSprite ribbon3 = pauseMenuPlaque.transform.FindChild("Ribbon3").gameObject.GetComponent<tk2dSprite>();
		
		// Difficulties other than these three leave the ribbons as they were.
		switch(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel)
		{
			case GameplayCommonStuff.DifficultyLevels.NORMAL:
				ribbon1.gameObject.SetActive(true);
				
				ribbon1.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Normal").transform.position;
				
				ribbon2.gameObject.SetActive(false);
				ribbon3.gameObject.SetActive(false);
				break;
			case GameplayCommonStuff.DifficultyLevels.PRO:
				ribbon1.gameObject.SetActive(true);
				ribbon2.gameObject.SetActive(true);
				
				ribbon1.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Pro1").transform.position;
				ribbon2.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Pro2").transform.position;
				
				ribbon3.gameObject.SetActive(false);
				break;
			case GameplayCommonStuff.DifficultyLevels.MASTER:
				ribbon1.gameObject.SetActive(true);
				ribbon2.gameObject.SetActive(true);
				ribbon3.gameObject.SetActive(true);
				
				ribbon1.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Master1").transform.position;
				ribbon2.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Master2").transform.position;
				ribbon3.transform.position = pauseMenuPlaque.transform.FindChild("RibbonPosition-Master3").transform.position;
				break;
		}
	}	// end: PositionAndSetActiveRibbons()


	// position the arrow, and fill array of gameobjects we want the gamecontroller/keyboard to jump between
	void PrepareGamecontrollerStuffForThisPlaque(GameObject thePlaqueGameObj)
	{
		// clear out the old list of gameobjects
		for(int i = 0; i < numButtonsInXMax; i++){
			for(int j = 0; j < numButtonsInYMax; j++){
				arrowOverGameObjects[i,j] = null;
			}
		}

		// menu arrow prefab, scale back to normal from a prev big small
		gameControllerArrow.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		// pause menu plaque page, set the gameObject list of gameObjects the gamecontroller & keyboard controls can jump between
		if(thePlaqueGameObj == pauseMenuPlaque.gameObject)
		{
			// The MM-for-glory plaque lays buttons as three across plus options below; its arrow
			// starts on resume at (1,0).
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == true && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn == true)
			{
				numButtonsInXMax = 3;
				numButtonsInYMax = 2;
				
				arrowOverGameObjects[0, 0] = pauseMenuPlaque.transform.Find("Button_quit").gameObject;
				arrowOverGameObjects[1, 0] = pauseMenuPlaque.transform.Find("Button_resume").gameObject;
				arrowOverGameObjects[2, 0] = pauseMenuPlaque.transform.Find("Button_restart").gameObject;
				arrowOverGameObjects[0, 1] = pauseMenuPlaque.transform.Find("Button_options").gameObject;
				arrowIndexAfterSlide = new Vector2(1.0f, 0.0f);
			} else 
			{
				numButtonsInXMax = 2;
				numButtonsInYMax = 3;
				
				arrowOverGameObjects[0, 0] = pauseMenuPlaque.transform.Find("Button_resume").gameObject;
				arrowOverGameObjects[0, 1] = pauseMenuPlaque.transform.Find("Button_restart").gameObject;
				arrowOverGameObjects[1, 1] = pauseMenuPlaque.transform.Find("Button_options").gameObject;
				arrowOverGameObjects[0, 2] = pauseMenuPlaque.transform.Find("Button_quit").gameObject;
				arrowIndexAfterSlide = new Vector2(0.0f, 0.0f);
			}

			
		} else if(thePlaqueGameObj == restartMenuPlaque.gameObject)
		{
			numButtonsInXMax = 3;
			numButtonsInYMax = 1;
			
			arrowOverGameObjects[0, 0] = restartMenuPlaque.transform.Find("Button_currentSection").gameObject;
			arrowOverGameObjects[1, 0] = restartMenuPlaque.transform.Find("Button_wholePainting").gameObject;
			arrowOverGameObjects[2, 0] = restartMenuPlaque.transform.Find("Button_cancel").gameObject;
			arrowIndexAfterSlide = new Vector2(2.0f, 0.0f);

		} else if(thePlaqueGameObj == quitMenuPlaque.gameObject)
		{
			numButtonsInXMax = 3;
			numButtonsInYMax = 1;
			
			arrowOverGameObjects[0, 0] = quitMenuPlaque.transform.Find("Button_yes").gameObject;
			arrowOverGameObjects[1, 0] = quitMenuPlaque.transform.Find("Button_no").gameObject;
			arrowOverGameObjects[2, 0] = quitMenuPlaque.transform.Find("Button_cancel").gameObject;
			arrowIndexAfterSlide = new Vector2(2.0f, 0.0f);

		} else if(thePlaqueGameObj == quitMenuOverwritePlaque.gameObject)
		{
			numButtonsInXMax = 2;
			numButtonsInYMax = 1;

			arrowOverGameObjects[0, 0] = quitMenuOverwritePlaque.transform.Find("Button_yes").gameObject;
			arrowOverGameObjects[1, 0] = quitMenuOverwritePlaque.transform.Find("Button_cancel").gameObject;
			arrowIndexAfterSlide = new Vector2(1.0f, 0.0f);

		} else if(thePlaqueGameObj == quitToDesktopMenuPlaque.gameObject)
		{
			numButtonsInXMax = 2;
			numButtonsInYMax = 1;

			arrowOverGameObjects[0, 0] = quitToDesktopMenuPlaque.transform.Find("Button_yes").gameObject;
			arrowOverGameObjects[1, 0] = quitToDesktopMenuPlaque.transform.Find("Button_cancel").gameObject;
			arrowIndexAfterSlide = new Vector2(1.0f, 0.0f);

		} else if(thePlaqueGameObj == optionsMenu.gameObject)
		{
			numButtonsInXMax = 1;
			numButtonsInYMax = 8;

			arrowOverGameObjects[0, 0] = optionsMenuScript.button_backFromMainMenu;
			arrowOverGameObjects[0, 1] = optionsMenuScript.sliderMusicButton;
			arrowOverGameObjects[0, 2] = optionsMenuScript.sliderSoundButton;
			arrowOverGameObjects[0, 3] = optionsMenuScript.checkbox_VirtualGamepad;
			arrowOverGameObjects[0, 4] = optionsMenuScript.checkbox_EnableZoom;
			arrowOverGameObjects[0, 5] = optionsMenuScript.checkbox_ForceDividersOfFive;
			arrowOverGameObjects[0, 6] = optionsMenuScript.button_toggleRowColHighlightMode;
			arrowOverGameObjects[0, 7] = optionsMenuScript.button_controls;
			arrowIndexAfterSlide = new Vector2(0.0f, 0.0f);
		

		} else if(thePlaqueGameObj == rebindControlsMenu.gameObject)
		{
			// Only the rebind grid shrinks the arrow; the reset to 1 above undoes it for every
			// other plaque.
			gameControllerArrow.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);		// smaller arrow
			
			numButtonsInXMax = 4;
			numButtonsInYMax = 12;
			
			arrowOverGameObjects[0, 0] = rebindControlsMenu.gameObject.transform.Find("Button_Back").gameObject;
			arrowOverGameObjects[0, 1] = rebindControlsScript.button_resetToDefaults;
			arrowOverGameObjects[0, 2] = rebindControlsScript.button_toggleMarks;
			arrowOverGameObjects[0, 3] = rebindControlsScript.button_togglePaintOrX;
			
			arrowOverGameObjects[0, 4] = rebindControlsScript.button_changeSection1;
			arrowOverGameObjects[1, 4] = rebindControlsScript.button_changeSection2;
			
			arrowOverGameObjects[0, 5] = rebindControlsScript.button_moveFaster1;
			arrowOverGameObjects[1, 5] = rebindControlsScript.button_moveFaster2;
			
			arrowOverGameObjects[0, 6] = rebindControlsScript.button_move_down;
			arrowOverGameObjects[0, 7] = rebindControlsScript.button_move_left;
			arrowOverGameObjects[1, 7] = rebindControlsScript.button_move_right;
			arrowOverGameObjects[0, 8] = rebindControlsScript.button_move_up;
			
			arrowOverGameObjects[0, 9] = rebindControlsScript.button_back1;
			arrowOverGameObjects[1, 9] = rebindControlsScript.button_back2;
			
			arrowOverGameObjects[0, 10] = rebindControlsScript.button_x1;
			arrowOverGameObjects[1, 10] = rebindControlsScript.button_x2;
			
			arrowOverGameObjects[0, 11] = rebindControlsScript.button_select1;
			arrowOverGameObjects[1, 11] = rebindControlsScript.button_select2;
			
			arrowIndexAfterSlide = new Vector2(0.0f, 0.0f);
		}

	}	// end: PrepareGamecontrollerStuffForThisPlaque()


	/// <summary>
	/// Runs each frame only while a controller is in use and a plaque is settled on screen with the
	/// arrow showing.
	/// </summary>
	void UpdateAlternateButtonInput()
	{
		// don't allow inputs when somewhere else has disallowed them
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled == false){	
			return;
		}

		// valid plaques onScreen?
		if(currentOnScreenPlaque == null){
			return;
		}

		// valid gamecontroller arrow onScreen?
		if(gameControllerArrow.activeSelf == false){
			return;
		}

		// not while rebinding a button
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress == true){	
			return;
		}

		// exit pause menu
		if(InControl.InputManager.ActiveDevice.MenuWasPressed == true){
			MasterAudio.PlaySound("buttonA6");	// sound

			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn == true){ // show tutorial again
				pauseMenuPlaque.gameObject.SetActive(false);
			}

			SlideOffPlaqueToBottom_AndResumeGameplay(currentOnScreenPlaque);
			return;
		}
		
		
		// valid plaques onScreen?
		if(currentOnScreenPlaque){	
			if( playerActionsZalvozo.SelectOrPaint.WasPressed == true || Input.GetKeyDown(KeyCode.Space)){
				// The arrow index is only as valid as the grid filled for the current plaque; a
				// cell left null here would throw, so every reachable [x,y] must hold a button
				// after PrepareGamecontrollerStuffForThisPlaque.
				GameObject theButtonOrToggleGameObj = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y];
				
				// need to make sure the button isn't disabled, i.e. not off the screen (its collider BC is disabled)
				// i.e. all of its child BoxColliders are disabled
				bool fireThisButtonClickedCallback = true;
				// A button counts as pressable only if every BoxCollider under it is enabled; one
				// disabled child collider is enough to swallow the press, and a button with no
				// colliders at all always fires.
				BoxCollider[] theBC = theButtonOrToggleGameObj.GetComponentsInChildren<BoxCollider>();	
				for(int i=0; i < theBC.Length; i++)
				{
					BoxCollider theCollider = theBC[i];
					if(theCollider.enabled == false){
						fireThisButtonClickedCallback = false;
					}
				}
				
				if(fireThisButtonClickedCallback == true){	// button is enabled and can be clicked
					// tk2dUIItem is tried first; a toggle is clicked only when it has no
					// tk2dUIItem and its toggle component is enabled.
					if(theButtonOrToggleGameObj.GetComponent<tk2dUIItem>() != null){
						theButtonOrToggleGameObj.GetComponent<tk2dUIItem>().SimulateClick();
					} else if(theButtonOrToggleGameObj.GetComponent<tk2dUIToggleButton>() != null && theButtonOrToggleGameObj.GetComponent<tk2dUIToggleButton>().enabled == true){
							theButtonOrToggleGameObj.GetComponent<tk2dUIToggleButton>().ZalvozoSimulateClick();
					}
					// Returning here keeps a Back release in the same frame from also running, so
					// one frame handles at most one action.
					return;
				}
			}	// end: Action1
			
			if(playerActionsZalvozo.Back.WasReleased == true) {

				// if hit bumper before bumper up due to exiting pausemenu, dont process this Back button up
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown == true){
					ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
					return;
				}


				// pause menu
				if(currentOnScreenPlaque == pauseMenuPlaque.gameObject){			
					SlideOffPlaqueToBottom_AndResumeGameplay(currentOnScreenPlaque);
					MasterAudio.PlaySound("buttonB");	// sound
				}
				
				// restart
				else if(currentOnScreenPlaque == restartMenuPlaque.gameObject){
					RestartMenu_cancelClicked();
					MasterAudio.PlaySound("buttonB");	// sound
				}
				
				// quit
				else if(currentOnScreenPlaque == quitMenuPlaque.gameObject){
					QuitMenu_cancelButtonClicked();
					MasterAudio.PlaySound("buttonB");	// sound
				}
				
				// quitOverwriteMenu
				else if(currentOnScreenPlaque == quitMenuOverwritePlaque.gameObject){
					QuitMenuOverwrite_cancelButtonClicked();
					MasterAudio.PlaySound("buttonB");	// sound
				}
				
				// options
				else if(currentOnScreenPlaque == optionsMenu.gameObject){
					OptionsMenu_backButtonClicked();
					MasterAudio.PlaySound("buttonB");	// sound
				}	
				
				// rebind
				else if(currentOnScreenPlaque == rebindControlsMenu.gameObject){
					RebindControlsMenu_backButtonClicked();
					MasterAudio.PlaySound("buttonB");	// sound
				}	
			}	// end: if(playerActionsZalvozo.Back.WasReleased)
		}	// end: if(currentOnScreenPlaque)


	}	// end: UpdateAlternateButtonInput()


	void SetGameControllerArrowPosition_usingArrowIndexAfterSlide()
	{
		SetGameControllerArrowPosition((int)arrowIndexAfterSlide.x, (int)arrowIndexAfterSlide.y);
	}


	void SetGameControllerArrowPosition(int indexX, int indexY)
	{
		Vector3 newPos = arrowOverGameObjects[indexX, indexY].transform.position;
		
		// The arrow sits below the target by 0.62 of its own height, or 0.45 for toggles, and 10.5
		// nearer the camera in z so it draws over the plaque.
		float newY = newPos.y - gameControllerArrowSprite.renderer.bounds.size.y * 0.62f;
		if(arrowOverGameObjects[indexX, indexY].GetComponent<tk2dUIToggleButton>()){
			newY = newPos.y - gameControllerArrowSprite.renderer.bounds.size.y * 0.45f;		// checkboxes are really close to bottom of screen, so raise or gc arrow accordingly
		}
	
		
		gameControllerArrow.transform.position = new Vector3(newPos.x, newY, newPos.z - 10.5f);
	}	// end: SetGameControllerArrowPosition()


	public void MoveGameControllerArrow(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		// don't allow inputs when somewhere else has disallowed them
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled == false){	
			return;
		}

		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress == true){
			return;
		}

		Vector2 theOldArrowIndex = new Vector2(arrowIndex.x, arrowIndex.y);	
		
		ZalvozoButtonExtraStuff theArrowOverButtonOrTogglesZalvozo;
		if(arrowOverGameObjects[(int)arrowIndex.x,(int)arrowIndex.y] != null){
			theArrowOverButtonOrTogglesZalvozo = arrowOverGameObjects[(int)arrowIndex.x,(int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();
		} else {
			// When the current cell is empty, links are read from [0,0], so every grid must fill
			// [0,0] or this throws.
			theArrowOverButtonOrTogglesZalvozo = arrowOverGameObjects[0,0].GetComponent<ZalvozoButtonExtraStuff>();
		}

		if(moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL){
			if(xAxisVal > 0){
				// Links are offsets added to the index, e.g. index (0,4) plus link (1,0) reaches
				// (1,4), the second change-section button.
				arrowIndex += theArrowOverButtonOrTogglesZalvozo.linkToButton_right;
			} else if(xAxisVal < 0){
				arrowIndex += theArrowOverButtonOrTogglesZalvozo.linkToButton_left;
			}
		} else if(moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL){
			if(yAxisVal > 0){
				arrowIndex += theArrowOverButtonOrTogglesZalvozo.linkToButton_up;
			} else if(yAxisVal < 0){
				arrowIndex += theArrowOverButtonOrTogglesZalvozo.linkToButton_down;
			}
		}
		
		// Clamped to the current plaque's size, e.g. with 2 by 3 on the normal pause plaque x
		// stays 0..1 and y 0..2; the array itself is 4 by 12, so the limits must not exceed that.
		arrowIndex.x = Mathf.Clamp(arrowIndex.x, 0, numButtonsInXMax - 1);
		arrowIndex.y = Mathf.Clamp(arrowIndex.y, 0, numButtonsInYMax - 1);
		
		// options menu stuff
		if(optionsMenu.gameObject.activeSelf == true){
			// these indexes are y's only, cuz we only move up or down from the back button [0,0], therefore indexX is always 0
			if(arrowIndex.y == 1 || arrowIndex.y == 2){	// music / sound sliders
				tk2dUIScrollbar theValueToUse = musicSlider;
				if(arrowIndex.y == 2){
					theValueToUse = soundSlider;
				}
				
				if(moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL){
			
					if(xAxisVal > 0){
						// Each horizontal step moves the slider by 0.05, so 20 steps span the 0..1
						// range clamped below.
						theValueToUse.Value += 0.05f;
					} else if(xAxisVal < 0){
						theValueToUse.Value -= 0.05f;
					}
				}
				
				theValueToUse.Value = Mathf.Clamp(theValueToUse.Value, 0.0f, 1.0f);
				
			}	// end: music / sound sliders
		}	// end: if(optionsMenu.gameObject.activeSelf == true)
		
		
		// make sure we are pointing at a valid gameObject, then update the arrow position, cuz arrowIndex has changed
		if(arrowOverGameObjects[(int)arrowIndex.x,(int)arrowIndex.y] != null){	// exists
			Vector3 newPos = arrowOverGameObjects[(int)arrowIndex.x,(int)arrowIndex.y].transform.position;

			float newY = newPos.y - gameControllerArrowSprite.renderer.bounds.size.y * 0.62f;

			if(arrowOverGameObjects[(int)arrowIndex.x,(int)arrowIndex.y].GetComponent<tk2dUIToggleButton>()){
				newY = newPos.y - gameControllerArrowSprite.renderer.bounds.size.y * 0.45f;		// checkboxes are really close to bottom of screen, so raise or gc arrow accordingly
			}

			gameControllerArrow.transform.position = new Vector3(newPos.x, newY,newPos.z - 10.5f);

		} else {	// doesn't exist
			// Landing on an empty cell undoes the whole move, so gaps in a grid are skipped by
			// link offsets, never stepped onto.
			arrowIndex = theOldArrowIndex;	// don't allow arrow to be set outside the boundaries
		}
	}	// end: MoveGameControllerArrow()


	/// <summary>
	/// Every plaque swap runs two of these (one off, one on); whichever finishes last leaves its
	/// object as currentOnScreenPlaque, and both run for 0.2 s.
	/// </summary>
	void DoSlideTween(GameObject theGameObj, Vector3 theDestPt){
		DOTween.To(()=>theGameObj.transform.localPosition, x=> theGameObj.transform.localPosition= x, theDestPt, 0.2f).SetEase(Ease.OutSine)
			.OnComplete(()=> DoStuffRightAfterASlideTweenFinishes(theGameObj)
			            ).Play();

		// Clearing this blocks controller input in UpdateAlternateButtonInput until a tween's
		// OnComplete sets it again, so presses during a slide are ignored.
		currentOnScreenPlaque = null;
	}


	void DoStuffRightAfterASlideTweenFinishes(GameObject theGameObj)
	{
		// Set to the tweened object even when it slid off; the check below relies on this to match
		// slidingOffPlaque and hide it.
		currentOnScreenPlaque = theGameObj;
		
		// slidingOffPlaque is never reset, so a plaque that later slides back on is still equal to
		// it only until another slide-off overwrites it.
		if(currentOnScreenPlaque == slidingOffPlaque){
			theGameObj.SetActive(false);
		}
		
		// The arrow target is whatever the last PrepareGamecontrollerStuffForThisPlaque chose,
		// which is why callers prepare the incoming plaque after starting its slide.
		arrowIndex = arrowIndexAfterSlide;
		SetGameControllerArrowPosition_usingArrowIndexAfterSlide();
		
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			if(hideArrowAfterSlide == true){
				gameControllerArrow.SetActive(false);
			} else {
				gameControllerArrow.SetActive(true);
			}
		}
	}	// end: DoStuffRightAfterASlideTweenFinishes()


	// slide the pause menu plaque down off the bottom of the screen, and resume the game play.
	void SlideOffPlaqueToBottom_AndResumeGameplay(GameObject thePlaqueGameObj)
	{
		// gamecontroller arrow
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}
		
		// With no plaque the arrow is still hidden but gameplay never resumes, since the
		// completion callback below is not set.
		if(thePlaqueGameObj == null){
			return;
		}
		
		currentOnScreenPlaque = null;
		
		tk2dSprite thePlaqueSprite = thePlaqueGameObj.GetComponent<tk2dSprite>();

		Vector3 theUiTk2dCamViewPortBottom = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, 0));

		Vector3 thePlaqueDestPos = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x,
		                                      theUiTk2dCamViewPortBottom.y - thePlaqueSprite.renderer.bounds.size.y * 0.56f, 

		                                      thePlaqueGameObj.transform.position.z
		                                      );
		
		DOTween.To(()=>thePlaqueGameObj.transform.localPosition, x=> thePlaqueGameObj.transform.localPosition= x, thePlaqueDestPos, 0.3f).SetEase(Ease.InOutSine)
			.OnComplete(DoStuffJustBeforeReturningToGameplay).Play();

		// turn OFF the screenDimmer sprite, do animation instead of turn off like ON is done
		DOTween.To(()=>screenDimmerSprite.color,x=> screenDimmerSprite.color= x, new Color(screenDimmerSprite.color.r,screenDimmerSprite.color.g,
		                                                                                   screenDimmerSprite.color.b, 0.0f), 0.3f).Play();	

		// gamecontroller arrow (again)
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(false);
		}
		
	}	// end: SlideOffPlaqueToBottom_AndResumeGameplay()


	void DeviceInputChanged(bool showGameControllerStuff)
	{
		// Called on input device change; it shows the arrow even if no plaque is settled.
		if(gameControllerArrow != null){		// do include the use of keyboard, or a controller button press
			gameControllerArrow.SetActive(showGameControllerStuff);
		}
	}

}	// end: PauseMenuManager.cs
