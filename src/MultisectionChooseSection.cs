/*
 * Runs the overlay where the player picks which section of a multi-section painting to work on
 * next. ClickedOnEasel or the controller's change-section button calls
 * StartMultisectionChooseScreen. That method hides the gameplay UI and then either plays
 * SectionCompleteAnimation or flies the painting to the middle of the screen with DOTween. When
 * the fly tween completes, DoneWithFlyToCenterOfScreen draws dividers and checkmarks and sets
 * myState so Update accepts mouse or joystick picks. StartChangeOfSection switches paintingManager
 * to the chosen section. Its indicator tween then calls ReInitStuffToNewSection, which rebuilds
 * the clues and grid and flies the painting back; DoneWithMultisectionScreen finally restores the
 * normal UI.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;

/// <summary>
/// Sections are addressed as Vector2 grid coordinates: x counts columns from the painting's left
/// edge and y counts rows from its bottom edge, both starting at 0.
/// </summary>
public class MultisectionChooseSection : MonoBehaviour {
	public GameObject  paintingOnEasel;
	/// <summary>
	/// Only this object's localPosition is read, as the target for the fly-back tween.
	/// </summary>
	public GameObject  paintingOnEasel_PosSaveGameObj;  // This GameObject will be placed in the correct position to imitate where the paintingOnEasel will go.
	
	public Camera         mainCamera;
	
	public SpriteRenderer   screenDarkener;
	
	public GameObject   currentSectionIndicator;
	
	public GameObject   chooseSectionLabel;
	public GameObject   sectionCompleteLabel;
	
	public GameObject		   checkmarkPrefab;
	public bool	 doSectionCompleteAni;
	
	public GameObject	arrowContainer;
	public GameObject	arrow;
	
	public AnimationCurve  sectionCompleteLabelAniCurve;
	
	
	/// <summary>
	/// Update only reads input in IN_EFFECT (picking a section) or NOT_IN_EFFECT (may open the
	/// screen). FLYING_OR_ANIMATING covers every tween in between, so clicks and button presses are
	/// ignored while it lasts.
	/// </summary>
	enum MultisectionStates {
		MULTISECTIONCHOOSE_NOT_IN_EFFECT,
		MULTISECTIONCHOOSE_FLYING_OR_ANIMATING,
		MULTISECTIONCHOOSE_IN_EFFECT,
	};
	
	
	
	// Script Refs
	private GameplayManager      		gameplayManager;
	/// <summary>
	/// These references are found by GameObject name in Awake, so scene objects with exactly those
	/// names must exist before this component wakes.
	/// </summary>
	private PaintingManager        		paintingManager;
	private GridcelsManager	        		gridcelsManager;
	private NumbercluesManager	    		numbercluesManager;
	private UndoManager	    		undoManager;
	
	private PlayerActionsZalvozo		playerActionsZalvozo;

	public tk2dCamera mainTk2dCamera;
	
	/// <summary>
	/// Starts at the enum's first value, NOT_IN_EFFECT, because fields default to zero.
	/// </summary>
	private MultisectionStates	myState;
	/// <summary>
	/// The painting's on-easel localScale, saved at the start of each fly-out. The fly-back
	/// restores it, and ReInitStuffToNewSection uses it to recompute the centered scale.
	/// </summary>
	private Vector3		         paintingOnEasel_scaleSave;
	
	private Vector2 theChosenSection;
	
	/// <summary>
	/// Parent of every divider and checkmark for one visit to the screen, so a single Destroy in
	/// StartChangeOfSection removes them all.
	/// </summary>
	private GameObject    	  holderForMSCDividersAndCheckmarks;
	/// <summary>
	/// Set by Create_DividersAndCheckmarks from the painting's centered bounds. GetCenterOfASection
	/// and the arrow sizing rely on these, so they must be filled before either runs.
	/// </summary>
	private float widthOfAPaintingOnEaselSection;
	private float heightOfAPaintingOnEaselSection;
	
	/// <summary>
	/// Width of one vertical divider, taken from the last one created; used to offset the choose
	/// label below the painting.
	/// </summary>
	private float dividerColThickness;
	
	/// <summary>
	/// Latch that lets one stick push move the arrow by only one section; it is released once both
	/// axes return inside the dead zone.
	/// </summary>
	private bool didArrowMove;
	
	/// <summary>
	/// Section the controller arrow currently points at; it can rest on a completed section, but
	/// such a section cannot be confirmed.
	/// </summary>
	private Vector2 curArrowSection;
	///////////////////////////////



	// Initialization 
	void Awake() {
		
		// Script Refs
		gameplayManager  	= GameObject.Find( "GameplayManager" ).GetComponent<GameplayManager>();
		// GameObject.Find returns null for a missing name, so a renamed manager fails here with a
		// null reference on GetComponent.
		paintingManager   	= GameObject.Find( "PaintingManager" ).GetComponent<PaintingManager>();
		gridcelsManager 	= GameObject.Find( "GridcelsManager" ).GetComponent<GridcelsManager>();
		numbercluesManager 	= GameObject.Find( "NumbercluesManager" ).GetComponent<NumbercluesManager>();
		undoManager 		= GameObject.Find( "UndoManager" ).GetComponent<UndoManager>();
		
		// tk2dCamera.ScreenExtents is used later to size the centered painting.
		mainTk2dCamera = mainCamera.GetComponent<tk2dCamera>();
		
		// Used for the Move, SelectOrPaint and ChangeSection controller actions read in Update.
		playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;
		//////////////////////
		
		curArrowSection = paintingManager.currentSection;
		
		// The bobbing up and down arrow.
		arrow.transform.DOLocalMoveY(5.0f, 0.25f)
			.SetRelative()
			.SetEase(Ease.InOutExpo)
			.SetLoops(-1, LoopType.Yoyo);
		//////////////////////////////////
		

		
		ZalvozoDelegatesAndEvents.onDeviceInputChange += this.DeviceInputChanged;

	}
	
	void OnDisable() {
		
		// Unsubscribes the handler added in Awake so the static event keeps no reference to this
		// component.
		ZalvozoDelegatesAndEvents.onDeviceInputChange -= this.DeviceInputChanged;
		
	}

	
	// Clean Up
	void OnDestroy () {
		// Drops references to the managers and the painting once this object is destroyed.
		gridcelsManager = null;
		gameplayManager = null;
		undoManager = null;
		paintingManager  = null;
		numbercluesManager = null;
		paintingOnEasel = null;
	}
	/////////////
	
	void Update() {
		
		// Global input lock: nothing in this component reacts while inputs are disabled.
		if (GlobalStuffManager.Inst.inputsEnabled == false)
			return;	
		
		
		// No section picking or opening happens when gameplay is not in effect.
		if (gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOT_IN_EFFECT)		
			return;	
		
		
		
		
		// While picking, a mouse click is handled first and ends the frame, so controller input is
		// only read on frames without a left-button press.
		if (myState == MultisectionStates.MULTISECTIONCHOOSE_IN_EFFECT) {
			
			if (Input.GetMouseButtonDown(0)) {
				
				Vector3 mousePosInWorldSpace = mainCamera.ScreenToWorldPoint(Input.mousePosition); 
				// Uses the painting's own depth for the click point so the 3D Bounds.Contains test
				// only compares x and y.
				Vector3 mousePos = new Vector3(mousePosInWorldSpace.x, mousePosInWorldSpace.y, paintingOnEasel.renderer.bounds.center.z);
				
				if (paintingOnEasel.renderer.bounds.Contains(mousePos)) {
					
					// Splits the painting bounds into equal cells. Example: a painting 6 units
					// wide with 3 sections gives sectionWidth 2, so a click at min.x + 4.5 falls
					// in column x = 2.
					float scaleXforSection = 1.0f/paintingManager.numSectionsWidth;
					float scaleYforSection = 1.0f/paintingManager.numSectionsHeight;
					
					float sectionWidth = scaleXforSection * paintingOnEasel.renderer.bounds.size.x;
					float sectionHeight = scaleYforSection * paintingOnEasel.renderer.bounds.size.y;
					
					// Cells are measured from the bounds' minimum corner, so y = 0 is the bottom
					// row.
					Vector2 paintingSpot = new Vector2(paintingOnEasel.renderer.bounds.min.x, paintingOnEasel.renderer.bounds.min.y );
					for(int x=0; x<paintingManager.numSectionsWidth; x++) {
						for(int y=0; y<paintingManager.numSectionsHeight; y++) {
							
							Rect theSection = new Rect(paintingSpot.x + x*sectionWidth, paintingSpot.y + y*sectionHeight, sectionWidth, sectionHeight);
							
							if (theSection.Contains(mousePos)) {
								
								theChosenSection = new Vector2(x,y);
								
								// Clicks on completed sections are ignored and the screen stays
								// open; the first matching cell that is not completed starts the
								// change.
								if (numbercluesManager.completedSections.Contains(theChosenSection) == false ) {
									StartChangeOfSection(true);
									return;
								}
								
							}
						}
					}
					
				}
				
				// Any mouse-down in this state ends the frame, whether it hit the painting or not.
				return;
			}
			
			
			
			
			
			// Game Controller Change Section 
			if (GlobalStuffManager.Inst.useGameController) {
				
				if (myState == MultisectionStates.MULTISECTIONCHOOSE_IN_EFFECT) {
					
					// A stick axis beyond 0.3 counts as a push. X is tested first, so a diagonal
					// push only moves the arrow horizontally.
					float joystickThreshHold = 0.3f;
					float joystickXval = playerActionsZalvozo.Move.Value.x;
					float joystickXvalAbs = Mathf.Abs(joystickXval);
					
					float joystickYval = playerActionsZalvozo.Move.Value.y;
					float joystickYvalAbs = Mathf.Abs(joystickYval);
					
					bool isWithinDeadZoneRangeOnJoystick = true;
					
					bool doChangeSectionCursor = false;
					
					
					
					
					
					
					// Works on a copy so the result can be clamped before curArrowSection is
					// replaced.
					Vector2 newSectionCur = new Vector2(curArrowSection.x, curArrowSection.y);
					
					if (joystickXvalAbs > joystickThreshHold) {
						isWithinDeadZoneRangeOnJoystick = false;
						
						if (!didArrowMove) {
							if (joystickXval > 0.0f)
								newSectionCur.x += 1;
							else
								newSectionCur.x -= 1;
							
							didArrowMove = true;
							doChangeSectionCursor = true;
						}
					}
					else if (joystickYvalAbs > joystickThreshHold) {
						isWithinDeadZoneRangeOnJoystick = false;
						
						if (!didArrowMove) {
							if (joystickYval > 0.0f)							
								newSectionCur.y += 1;
							else
								newSectionCur.y -= 1;
							
							didArrowMove = true;
							doChangeSectionCursor = true;
						}
					}
					
					if(doChangeSectionCursor) {
						// These hold the stepped position before clamping; comparing them after
						// the clamp tells whether the step stayed on the grid.
						float oldX = newSectionCur.x;
						float oldY = newSectionCur.y;
						
						// Keeps the arrow inside the grid. Example: with 3 columns, a right push
						// from x = 2 gives 3, which is clamped back to 2.
						newSectionCur.x = Mathf.Clamp(newSectionCur.x, 0, paintingManager.numSectionsWidth-1);
						newSectionCur.y = Mathf.Clamp(newSectionCur.y, 0, paintingManager.numSectionsHeight-1);
						
						curArrowSection = newSectionCur;
						PositionGameControllerArrow(curArrowSection);
						
						// Sound
						if (oldX == newSectionCur.x && oldY == newSectionCur.y)
							MasterAudio.PlaySound("gameplay_numberclues_drop", 0.3f, null, 0.0f, null, false, false);
						/////////	
					}
					
					// Releasing the stick to the dead zone on both axes re-arms the latch; holding
					// it past the threshold keeps the latch set so the arrow does not keep
					// stepping.
					if (isWithinDeadZoneRangeOnJoystick == true) {
						didArrowMove = false;
					}
					
					
					
					// Confirm, via SelectOrPaint or the space key, and the change-section button
					// both pick the arrow's section; a completed section is ignored.
					if (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space)) {
						// Presses count only while the input mode reports a game controller.
						if(ZalvozoDelegatesAndEvents.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
							return;
						
						theChosenSection = curArrowSection;
						if(numbercluesManager.completedSections.Contains(theChosenSection) == false ) {
							StartChangeOfSection(true);
						}
						return;
					}
					else if (playerActionsZalvozo.ChangeSection.WasPressed) {
						if(ZalvozoDelegatesAndEvents.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
							return;
						
						theChosenSection = curArrowSection;
						if(numbercluesManager.completedSections.Contains(theChosenSection) == false ) {
							StartChangeOfSection(true);
						}
						return;
					}
					
					
					
					
				}
				
				// With a controller in use, no further code runs this frame, whether or not
				// anything was pressed.
				return;
			}
			/////////////////////////////
			
			
			
			
			return;
		}
		
		
		
		// Show Multisection Screen?
		if (myState == MultisectionStates.MULTISECTIONCHOOSE_NOT_IN_EFFECT) {
			
			// Gamecontroller Buttons
			if (GlobalStuffManager.Inst.useGameController) {
				
				// A painting with one section has nothing to choose, so the screen never opens.
				if (paintingManager.numSectionsWidth == 1 && paintingManager.numSectionsHeight == 1)
					return;
				
				if (gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOT_IN_EFFECT)
					return;
		
					
					
				if (playerActionsZalvozo.ChangeSection.WasPressed) 
				{
					if(ZalvozoDelegatesAndEvents.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
						return;
				
					// If doSectionCompleteAni is already set, the button press does not open the
					// screen.
					if (doSectionCompleteAni == true)
						return;
					doSectionCompleteAni = false;
					StartMultisectionChooseScreen();
					MasterAudio.PlaySound("buttonA6");
				}
			
			}
			///////////////
			
			
		}
		
		
		
		
		
		
		
		
		
	} // end Update
	
	


	// Selection 
	public void ClickedOnEasel() {
		// Public entry point for a click or tap on the easel. It opens the choose screen only if
		// gridcel input and global input are on, gameplay is running, the painting has more than
		// one section, and the screen is not already open or animating.
		if (gridcelsManager.InputOnGridcelsEnabled == false)
			return;	
		
		
		if (GlobalStuffManager.Inst.inputsEnabled == false)
			return;	
		
		
		if (gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOT_IN_EFFECT)		
			return;	
			
		
		if (paintingManager.numSectionsWidth == 1 && paintingManager.numSectionsHeight == 1)
			return;

		
		
		if (myState == MultisectionStates.MULTISECTIONCHOOSE_NOT_IN_EFFECT) {
			
			// When doSectionCompleteAni is set, the easel click is ignored.
			if (doSectionCompleteAni == true)
				return;
			doSectionCompleteAni = false;
			StartMultisectionChooseScreen();
			MasterAudio.PlaySound("buttonA6");
			
			return;
		}
		
	} // end ClickedOnEasel
	///////////////////////
	
	
	// Animations
	public void StartMultisectionChooseScreen() {
		
		
		// Locks screen orientation while the overlay is up, since positions and sizes are computed
		// from the current camera extents. DoneWithMultisectionScreen unlocks it.
		GlobalStuffManager.Inst.SetAllowingOfScreenOrientationChange(false);
		
		
		// Stops painting input on the grid until DoneWithMultisectionScreen turns it back on.
		gridcelsManager.InputOnGridcelsEnabled = false;
		
		currentSectionIndicator.SetActive(false);
		
		
		gameplayManager.paintingTitleLabel.gameObject.SetActive(false);
		gameplayManager.dimensionsLabel.gameObject.SetActive(false);
		gameplayManager.pauseMenuButton.SetActive(false);
		gameplayManager.ShowOrHideButtons(false);
		
		
		if (GlobalStuffManager.Inst.useGameController) {
			gridcelsManager.gridcelCursor.SetActive(false);
		}
		
		// Clears the virtual gamepad's cursor, hover and button state and its paint modes before
		// the overlay takes over input.
		if (GlobalStuffManager.Inst.useVirtualGamepad) {
			gridcelsManager.gridcelCursor.SetActive(false);
			
			gridcelsManager.CurMouseOverGridcel = new Vector2(-9999,-9999);
			gridcelsManager.gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.NONE;
			gridcelsManager.buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.NONE;
			gridcelsManager.ResetVirtualGamepadButtonStates();
			
			gameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
			gameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
			gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_NONE;
		}
		
		
		
		
		
		
		// DoneWithFlyToCenterOfScreen measures the arrow's height to compute an absolute scale, so
		// the arrow must start from unit scale for that ratio to hold.
		arrow.transform.localScale = Vector3.one;
		
		
		
		
		// In zoom mode, this only starts gameplayManager's zoom-out and returns early. No fly or
		// section-complete animation starts here, and the repeat-mode change at the end is
		// skipped.
		if (gameplayManager.buttonsAtBottomOfScreenForZoomMode == true && gameplayManager.doingZoomOutAniForSectionOrLevelComplete == false) {
			
			gameplayManager.doingZoomOutAniForSectionOrLevelComplete = true;
			
			gameplayManager.DoAniZoom("ZoomOutToFullscreen");
			
			return;
		}
		else {
			
			// The section-complete coroutine does its own darkening and later flies the painting
			// without darkening; the direct path darkens as it flies.
			if(doSectionCompleteAni == true)
				StartCoroutine(SectionCompleteAnimation());
			else
				FlyPaintingOnEaselToCenterOfScreen(true);
			
		}
		
		
		
		
		
		
		// Switches controller key-repeat behavior to menu mode while the overlay is active;
		// DoneWithMultisectionScreen sets it back to GridcelCursor.
		GlobalStuffManager.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.Menus;
		
		return;
		
	} // end StartMultisectionChooseScreen
	
	
	
	private void ReadyTheScreenDarkenerSprite() {
		
		// An orthographic camera sees 2 × orthographicSize vertically. Example: size 5 and aspect
		// 1.5 give a 10 × 15 view.
		float camWorldHeight = 2*mainCamera.orthographicSize;
		float camWorldWidth = camWorldHeight* mainCamera.aspect;
		screenDarkener.gameObject.SetActive(true);
		
		// These ratios compare the view to the sprite's current bounds and then multiply the
		// current scale, so the result is the view size × 3.1 however often this runs.
		float newScalexfactor = camWorldWidth/screenDarkener.bounds.size.x;
		float newScaleyfactor = camWorldHeight/screenDarkener.bounds.size.y;
		
		screenDarkener.gameObject.transform.localScale = new Vector3(screenDarkener.gameObject.transform.localScale.x*newScalexfactor*3.1f, screenDarkener.gameObject.transform.localScale.y*newScaleyfactor*3.1f, screenDarkener.gameObject.transform.localScale.z);
	}
	

	
	
	
	
	
	/// <summary>
	/// Computes where and how large the painting should be when centered, based on its current
	/// bounds. Callers must have the painting at its on-easel scale first, because the returned
	/// factor multiplies that scale.
	/// </summary>
	private void GetPosAndScaleVarsForFlyingPainting(ref Vector3 posForPainting, ref float scaleFactorForPainting) {

		float camWorldWidth = mainTk2dCamera.ScreenExtents.width;
		float camWorldHeight = mainTk2dCamera.ScreenExtents.height;
		
		float scaleFactor_X, scaleFactor_Y;
		scaleFactor_X = camWorldWidth/paintingOnEasel.renderer.bounds.size.x;
		scaleFactor_Y = camWorldHeight/paintingOnEasel.renderer.bounds.size.y;
		
		float scaleFactorForPaintingLocal;
		// The smaller ratio keeps the aspect ratio and fits both dimensions; 0.68 then leaves a
		// margin. Example: a 16 × 10 view with a 2 × 4 painting gives ratios 8 and 2.5, so the
		// factor is 2.5 × 0.68 = 1.7.
		if (scaleFactor_X < scaleFactor_Y)
			scaleFactorForPaintingLocal = scaleFactor_X;
		else
			scaleFactorForPaintingLocal = scaleFactor_Y;
		scaleFactorForPaintingLocal *= 0.68f;
		
		float paintingWorldHeightForFlyAni = paintingOnEasel.renderer.bounds.size.y*scaleFactorForPaintingLocal;
		Vector3 point=mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 1.00f,1));
		// Places the painting's top edge at the top of the view, then lowers it by a quarter of
		// the leftover height. Example: a painting height of 6.8 in a view height of 10 leaves
		// 3.2, so it moves down 0.8.
		Vector3 paintingPos = new Vector3(point.x, point.y-paintingWorldHeightForFlyAni*0.5f, -0.5f);
		float extraSpacePosY = camWorldHeight - paintingWorldHeightForFlyAni;
		paintingPos += new Vector3(0.0f, -extraSpacePosY* 0.25f, 0.0f);
		
		
		posForPainting = paintingPos;
		scaleFactorForPainting = scaleFactorForPaintingLocal;
		
		
		return;
	}
	
	private void FlyPaintingOnEaselToCenterOfScreen(bool doScreenDarken) {
		
		
		// Blocks input in Update until the position tween's OnComplete runs
		// DoneWithFlyToCenterOfScreen.
		myState = MultisectionStates.MULTISECTIONCHOOSE_FLYING_OR_ANIMATING;
		
		// Saved before the scale tween starts so the fly-back and ReInitStuffToNewSection can
		// return to the on-easel size.
		paintingOnEasel_scaleSave = paintingOnEasel.transform.localScale;
		
		
		Vector3 posForPainting = new Vector3();
		float scaleFactorForPainting = 1.0f;
		GetPosAndScaleVarsForFlyingPainting(ref posForPainting, ref scaleFactorForPainting);
		
		
		if (doScreenDarken == true) {
			ReadyTheScreenDarkenerSprite();
			DOTween.To(()=> screenDarkener.color, 
			           x=> screenDarkener.color = x, 
			           new Color(0.0f, 0.0f, 0.0f, 0.94f), 0.600f)
				.SetEase(Ease.OutSine);
		}
		
		
		// The position, scale and darkener tweens all last 0.6 s; the position tween's completion
		// is what moves the screen into the picking state.
		DOTween.To(()=> paintingOnEasel.transform.position, 
		           x=> paintingOnEasel.transform.position = x, 
		           posForPainting, 0.600f)
			.SetEase(Ease.OutCubic)
				.OnComplete(this.DoneWithFlyToCenterOfScreen);
		
		
		DOTween.To(()=> paintingOnEasel.transform.localScale, 
		           x=> paintingOnEasel.transform.localScale = x, 
		           new Vector3(paintingOnEasel.transform.localScale.x*scaleFactorForPainting, paintingOnEasel.transform.localScale.y*scaleFactorForPainting, paintingOnEasel.transform.localScale.z), 0.600f)
				.SetEase(Ease.OutCubic);
					
		

		// The easel fade lasts 1.4 s, longer than the flight, and carries an id so
		// FlyPaintingOnEaselBackToEasel can kill it if it is still running.
		DOTween.To(()=> gameplayManager.easel.GetComponent<tk2dSprite>().color, 
		           x=> gameplayManager.easel.GetComponent<tk2dSprite>().color = x, 
		           new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.4f)
			  	.SetId("easelFade")
					.SetEase(Ease.OutQuad);
		
	} // end FlyPaintingOnEaselToCenterOfScreen
	

	/// <summary>
	/// Reverses the fly-out over 0.45 s. Completion of the position tween runs
	/// DoneWithMultisectionScreen. The fly-out tweened world position, but this tween moves
	/// localPosition to the placeholder's localPosition.
	/// </summary>
	private void FlyPaintingOnEaselBackToEasel() {
		DOTween.To(()=> screenDarkener.color, 
		           x=> screenDarkener.color = x, 
		           new Color(0.0f, 0.0f, 0.0f, 0.0f), 0.45f)
				.SetEase(Ease.InOutSine);
		
		DOTween.To(()=> paintingOnEasel.transform.localPosition, 
		           x=> paintingOnEasel.transform.localPosition = x, 
		           paintingOnEasel_PosSaveGameObj.transform.localPosition, 0.450f)
			.SetEase(Ease.InOutQuad)
				.OnComplete(this.DoneWithMultisectionScreen);
		
		
		DOTween.To(()=> paintingOnEasel.transform.localScale, 
		           x=> paintingOnEasel.transform.localScale = x, 
		           paintingOnEasel_scaleSave, 0.450f)
				.SetEase(Ease.InOutQuad);
		
		
		
		// The Fade In
		DOTween.Kill("easelFade", false);
		// After the kill, the alpha is forced to 0 so the 0.3 s fade-in always starts from fully
		// transparent, whatever point the fade-out had reached.
		gameplayManager.easel.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		DOTween.To(()=> gameplayManager.easel.GetComponent<tk2dSprite>().color, 
		           x=> gameplayManager.easel.GetComponent<tk2dSprite>().color = x, 
		           new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.3f)
					.SetEase(Ease.InOutSine);
		
		
	} // end FlyPaintingOnEaselBackToEasel
	
	
	
	
	
	private void DoneWithFlyToCenterOfScreen() {
		
		// Entering IN_EFFECT lets Update accept picks from this frame onward.
		myState = MultisectionStates.MULTISECTIONCHOOSE_IN_EFFECT;
		// Must run before the arrow sizing below, which reads the section height computed here.
		Create_DividersAndCheckmarks();
		
		
		chooseSectionLabel.SetActive(true);
		tk2dTextMesh chooseSectionTextMesh = chooseSectionLabel.GetComponent<tk2dTextMesh>();
		// Rebuilds the text mesh so its renderer bounds reflect the current text before the label
		// width is measured.
		chooseSectionTextMesh.Commit();
		chooseSectionTextMesh.ForceBuild();
		
		Vector3 startScaleVal = new Vector3(1.0f,1.0f,1.0f);
		chooseSectionTextMesh.transform.localScale = startScaleVal;
		
		// The label is fitted to 52% of the UI camera width, or 74% in portrait. Example: UI width
		// 20 and label width 5 at unit scale give 10.4 / 5 = 2.08.
		float maxWidthOfLabel =   (float)(gameplayManager.uiTk2dCamera.ScreenExtents.size.x*0.52f);
		if(Screen.height > Screen.width)
			maxWidthOfLabel =   (float)(gameplayManager.uiTk2dCamera.ScreenExtents.size.x*0.74f);
		
		float curWidthOfLabel = chooseSectionTextMesh.renderer.bounds.size.x;
		float neededScaleValForDestScale = maxWidthOfLabel/curWidthOfLabel;
		Vector3 destScale = new Vector3(neededScaleValForDestScale, neededScaleValForDestScale, neededScaleValForDestScale);
		chooseSectionTextMesh.transform.localScale = destScale;

		DOTween.To(()=> chooseSectionTextMesh.scale, 
		           x=> chooseSectionTextMesh.scale = x, 
		           	new Color(1, 1, 1, 1), 0.03f)
				.SetDelay(0.03f);
		
		// Places the label halfway between the painting's bottom edge and the bottom of the
		// screen, nudged down by half a divider thickness.
		float fourthDividerFromBottom = (paintingOnEasel.renderer.bounds.min.y + mainCamera.ViewportToWorldPoint(new Vector3(0.50f, 0.0f, 1)).y)/2.0f;
		fourthDividerFromBottom = fourthDividerFromBottom - dividerColThickness*0.5f;
		
		Vector3 thePosInWorldSpace = new Vector3(paintingOnEasel.renderer.bounds.center.x, fourthDividerFromBottom, chooseSectionLabel.transform.position.z);
		// The label is drawn by the UI camera, so the world point from the main camera is
		// converted through viewport space into UI-camera world space.
		Vector3 thePosInViewportSpace = gameplayManager.mainCamera.WorldToViewportPoint(thePosInWorldSpace);
		chooseSectionLabel.transform.position = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(thePosInViewportSpace);
		
		
		chooseSectionTextMesh.Commit();
		chooseSectionTextMesh.ForceBuild();		
		
		
		float chooseSectionTextMeshSpacingStart = 0.45f;
		// Starts a looping letter-spacing pulse between 0.24 and 5.20 every 0.45 s.
		// DoneWithMultisectionScreen kills it by its "chooseLabel" id.
		chooseSectionLabel.GetComponent<tk2dTextMesh>().Spacing = 0.24f;
		DOTween.To(()=> chooseSectionLabel.GetComponent<tk2dTextMesh>().Spacing, 
		           x=> chooseSectionLabel.GetComponent<tk2dTextMesh>().Spacing = x, 
		           	5.20f, chooseSectionTextMeshSpacingStart)
				.SetEase(Ease.OutSine)
				.SetLoops(-1, LoopType.Yoyo)
				.SetDelay(0.05f)
				.SetId("chooseLabel")
			;
		

		arrowContainer.SetActive(true);
		
		// The arrow starts on the section being played.
		curArrowSection = paintingManager.currentSection;
		
		// Make sure our arrow isn't clobbering a completed number clue.
		float arrowHeight = arrow.renderer.bounds.size.y;
		// Sizes the arrow to 45% of one section's height.
		float heightDesired = heightOfAPaintingOnEaselSection*0.45f;
		float scaleFactor = heightDesired/arrowHeight;
		arrow.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
		
		// If the current section is completed, the arrow moves to the first section that is not,
		// scanning column by column from the bottom left. If every section is completed, the loop
		// leaves it on the top-right section.
		if (numbercluesManager.completedSections.Contains(curArrowSection) == true) {
			bool foundNonCompletedSection = false;
			for(int x=0; x<paintingManager.numSectionsWidth; x++) {
				for(int y=0; y<paintingManager.numSectionsHeight; y++) {
			
					curArrowSection = new Vector2(x,y);
					if (numbercluesManager.completedSections.Contains(curArrowSection) == false ) {
						foundNonCompletedSection = true;
						break;
					}
				}
				
				if(foundNonCompletedSection) { 
					break; 
				}
			}
		}
		PositionGameControllerArrow(curArrowSection);
		
		// The arrow is placed even without a controller, so DeviceInputChanged can simply switch
		// it on later.
		if (!GlobalStuffManager.Inst.useGameController) {
			arrowContainer.SetActive(false);
		}
		
		
		
		return;
	} // end DoneWithFlyToCenterOfScreen
	
	
	
	
	private void DoneWithMultisectionScreen() {
		
		// Returns to the idle state and clears doSectionCompleteAni, so the screen can be opened
		// again.
		myState = MultisectionStates.MULTISECTIONCHOOSE_NOT_IN_EFFECT;
		doSectionCompleteAni = false;
		
		gridcelsManager.InputOnGridcelsEnabled = true;
		
		screenDarkener.gameObject.SetActive(false);		
		
		gameplayManager.paintingTitleLabel.gameObject.SetActive(true);
		gameplayManager.dimensionsLabel.gameObject.SetActive(true);
		gameplayManager.pauseMenuButton.SetActive(true);
		gameplayManager.ShowOrHideButtons(true);
		
		currentSectionIndicator.SetActive(true);
		
		FadeInOutMyChildren	aScript;
		aScript = currentSectionIndicator.GetComponent<FadeInOutMyChildren>();
		
		Sequence aSequence;
		aSequence = aScript.theSequence;
		// Replays the current-section indicator's own sequence from the start.
		aSequence.Rewind(false);
		aSequence.Play();
		
		
		// Stops the looping spacing pulse started in DoneWithFlyToCenterOfScreen.
		DOTween.Kill("chooseLabel", false);
		
		
		if (GlobalStuffManager.Inst.useGameController) {
			gridcelsManager.gridcelCursor.SetActive(true);
		}
		
		if (GlobalStuffManager.Inst.useVirtualGamepad) {
			gridcelsManager.gridcelCursor.SetActive(true);
		}
		
		
		GlobalStuffManager.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.GridcelCursor;
		
		GlobalStuffManager.Inst.SetAllowingOfScreenOrientationChange(true);
		
		return;
	} // end DoneWithMultisectionScreen
	
	
	
	/// <summary>
	/// Builds the grid overlay at the painting's current on-screen bounds and stores section sizes
	/// for the other methods. Everything is parented to one holder so StartChangeOfSection can
	/// remove it all with one Destroy.
	/// </summary>
	public void Create_DividersAndCheckmarks () {
		
		holderForMSCDividersAndCheckmarks = new GameObject("HolderForMSCDividersAndCheckmarks");
		holderForMSCDividersAndCheckmarks.AddComponent<FadeInOutMyChildren_tk2dSprite>();
		FadeInOutMyChildren_tk2dSprite fadeScript = holderForMSCDividersAndCheckmarks.GetComponent<FadeInOutMyChildren_tk2dSprite>();
		fadeScript.tweenDuration = 0.95f;
		fadeScript.theEaseType = Ease.InOutSine;
		
		
		// Line thickness is 0.25% of the painting's smaller side, shared by vertical and
		// horizontal dividers.
		float thinScaleX = paintingOnEasel.renderer.bounds.size.x*0.0025f;
		float thinScaleY = paintingOnEasel.renderer.bounds.size.y*0.0025f;
		
		float theScale;
		if (thinScaleX < thinScaleY) {
			theScale = thinScaleX;
		}
		else {
			theScale = thinScaleY;
		}
		
		
		// N sections need N + 1 lines. Example: a 3 × 2 grid gets 4 vertical lines and horizontal
		// rows 0, 1 and 2.
		int numSectionsWidth = paintingManager.numSectionsWidth + 1;
		int numSectionsHeight = paintingManager.numSectionsHeight + 1;
		widthOfAPaintingOnEaselSection = paintingOnEasel.renderer.bounds.size.x/(paintingManager.numSectionsWidth);
		heightOfAPaintingOnEaselSection = paintingOnEasel.renderer.bounds.size.y/(paintingManager.numSectionsHeight);
		
		// Starts at the painting bounds and grows to include every vertical line, so the top and
		// bottom lines span the outer half-thickness on both sides.
		Bounds allDividersBounds = new Bounds(paintingOnEasel.renderer.bounds.center, paintingOnEasel.renderer.bounds.size);
		Bounds firstColDivider = new Bounds(paintingOnEasel.renderer.bounds.center, paintingOnEasel.renderer.bounds.size);
		
		dividerColThickness = 0.0f;
		for (int ii=0; ii<numSectionsWidth; ii++) {
			GameObject dividerGameObj;
			dividerGameObj = Instantiate(gridcelsManager.dividerPrefab);
			
			tk2dSprite dividerGameObj_tk2dSprite = dividerGameObj.GetComponent<tk2dSprite>();
			
			dividerGameObj.transform.parent = holderForMSCDividersAndCheckmarks.transform;
			
			float scaleY;  
			scaleY = paintingOnEasel.renderer.bounds.size.y / dividerGameObj.renderer.bounds.size.y;
			dividerGameObj.transform.localScale = new Vector3(theScale, scaleY, 0.1f);
			
			
			float xpos;
			xpos = paintingOnEasel.renderer.bounds.min.x + ii*widthOfAPaintingOnEaselSection;
			dividerGameObj.transform.position = new Vector3(xpos, paintingOnEasel.renderer.bounds.center.y, paintingOnEasel.transform.position.z - 0.7f);
			
			
			dividerGameObj_tk2dSprite.color = new Color(0, 1, 0, 0);				
			
			
			allDividersBounds.Encapsulate(dividerGameObj.renderer.bounds);
			
			if (ii==0) {
				firstColDivider = new Bounds(dividerGameObj.renderer.bounds.center, dividerGameObj.renderer.bounds.size);
			}
			if (ii==1) {
				firstColDivider.Encapsulate(dividerGameObj.renderer.bounds);
			}
			
			
			
			dividerColThickness = dividerGameObj.renderer.bounds.size.x;
		}
		
		for (int ii=0; ii<numSectionsHeight; ii++) {
			
			// The bottom and top rows are single full-width lines. Interior rows get one short
			// segment per section instead.
			if (ii==0 || ii==numSectionsHeight-1) {
				
				GameObject dividerGameObj;
				dividerGameObj = Instantiate(gridcelsManager.dividerPrefab);
				
				tk2dSprite dividerGameObj_tk2dSprite = dividerGameObj.GetComponent<tk2dSprite>();
				
				dividerGameObj.transform.parent = holderForMSCDividersAndCheckmarks.transform;
				
				float scaleX;  
				scaleX = allDividersBounds.size.x / dividerGameObj.renderer.bounds.size.x;
				dividerGameObj.transform.localScale = new Vector3(scaleX,theScale, 0.1f);
				
				
				float ypos;
				ypos = paintingOnEasel.renderer.bounds.min.y + ii*heightOfAPaintingOnEaselSection;
				dividerGameObj.transform.position = new Vector3(paintingOnEasel.renderer.bounds.center.x, ypos, paintingOnEasel.transform.position.z - 0.7f);
				
				
				// The outer lines are shifted outward by half their thickness so they sit outside
				// the painting edge rather than over it.
				if(ii==0) {
					dividerGameObj.transform.Translate(0, -dividerGameObj.renderer.bounds.size.y*0.5f, 0);
				}
				if(ii==numSectionsHeight-1) {
					dividerGameObj.transform.Translate(0, dividerGameObj.renderer.bounds.size.y*0.5f, 0);
				}
				
				
				dividerGameObj_tk2dSprite.color = new Color(0, 1, 0, 0);
				
			}
			else {
				
				for (int xi=0; xi<paintingManager.numSectionsWidth; xi++) {
					GameObject dividerGameObj;
					dividerGameObj = Instantiate(gridcelsManager.dividerPrefab);
					
					tk2dSprite dividerGameObj_tk2dSprite = dividerGameObj.GetComponent<tk2dSprite>();
					
					dividerGameObj.transform.parent = holderForMSCDividersAndCheckmarks.transform;
					
					float scaleX;  
					// The first-column width minus two thicknesses equals section width minus one
					// thickness. Centered on the section, this fits exactly between the inner
					// edges of the neighboring vertical lines.
					scaleX = (firstColDivider.size.x - 2.0f*dividerColThickness) / dividerGameObj.renderer.bounds.size.x;
					dividerGameObj.transform.localScale = new Vector3(scaleX,theScale, 0.1f);
					
					
					float posX = paintingOnEasel.renderer.bounds.min.x;
					posX += widthOfAPaintingOnEaselSection*0.5f;
					posX += xi*widthOfAPaintingOnEaselSection;
					
					float posY = paintingOnEasel.renderer.bounds.min.y + ii*heightOfAPaintingOnEaselSection;
					
					dividerGameObj.transform.position = new Vector3(posX, posY, paintingOnEasel.transform.position.z - 0.7f);
					
					
					dividerGameObj_tk2dSprite.color = new Color(0, 1, 0, 0);
				}
				
			}
		}
		
		
		// One checkmark is placed at the center of each completed section.
		for (int ii=0; ii<numbercluesManager.completedSections.Count; ii++) {
			
			Vector2 aSectionPos = numbercluesManager.completedSections[ii];
			
			GameObject aCheckmark;
			aCheckmark = Instantiate(checkmarkPrefab);
			
			aCheckmark.transform.parent = holderForMSCDividersAndCheckmarks.transform;
			
			Vector2 aCenterPos = GetCenterOfASection((int)aSectionPos.x, (int)aSectionPos.y);
			aCheckmark.transform.position = new Vector3(aCenterPos.x, aCenterPos.y, -1.25f);
			
			aCheckmark.renderer.material.color = new Color(1.0f,1.0f,1.0f, 0.0f);
			
			
			float checkmarkHeight = aCheckmark.GetComponent<tk2dSprite>().renderer.bounds.size.y;
			// The checkmark height becomes 23% of the section's smaller dimension, measured
			// against its height at the prefab scale.
			float widthDesired = widthOfAPaintingOnEaselSection*0.23f;
			float heightDesired = heightOfAPaintingOnEaselSection*0.23f;
			
			float scaleFactor = 1.0f;
			
			if (widthDesired < heightDesired)
				scaleFactor = widthDesired/checkmarkHeight;
			else
				scaleFactor = heightDesired/checkmarkHeight;
			
			
			aCheckmark.transform.localScale = new Vector3(scaleFactor,scaleFactor,scaleFactor);
			// Checkmarks, like the dividers, are created fully transparent.
			aCheckmark.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f, 0.0f);
		}
		
		
		
	} // end Create_DividersAndCheckmarks
	

	/// <summary>
	/// Returns the world-space center of a section from the painting's bounds. Example: with
	/// section width 2, column 1 gives min.x + 1 + 2 = min.x + 3.
	/// </summary>
	private Vector2 GetCenterOfASection(int sectionX, int sectionY) {
		
		// Relies on the section sizes from Create_DividersAndCheckmarks; before its first run
		// those fields are 0 and this returns the bounds' minimum corner.
		float xpos = paintingOnEasel.renderer.bounds.min.x;
		xpos += widthOfAPaintingOnEaselSection*0.5f;
		xpos += sectionX*widthOfAPaintingOnEaselSection;
		
		float ypos = paintingOnEasel.renderer.bounds.min.y;
		ypos += heightOfAPaintingOnEaselSection*0.5f;
		ypos += sectionY*heightOfAPaintingOnEaselSection;
		
		return new Vector2(xpos, ypos);
	}
	
	private void PositionGameControllerArrow(Vector2 theSection) {
		
		Vector2 posOffset = GetCenterOfASection((int)theSection.x, (int)theSection.y);
		arrowContainer.transform.position = new Vector3(posOffset.x, posOffset.y, -4);
		// Lowers the container by 55% of the arrow's height from the section center.
		arrowContainer.transform.Translate(0, -arrow.renderer.bounds.size.y*0.55f, 0);
		
		// The greying tests curArrowSection rather than the parameter; both calls in this class
		// pass curArrowSection. Completed sections get a faint grey arrow.
		if (numbercluesManager.completedSections.Contains(curArrowSection) == true) {
			arrow.renderer.material.color = new Color(0.45f,0.45f,0.45f, 0.35f);
		}
		else {
			arrow.renderer.material.color = new Color(1.0f,1.0f,1.0f, 1.0f);
		}
		
		
	}
	
	
	/// <summary>
	/// Switches to the picked section. With the flag true, a 0.35 s indicator scale tween runs and
	/// its completion calls ReInitStuffToNewSection. Every call here passes true.
	/// </summary>
	private void StartChangeOfSection(bool doChangeSectionAniStuff) {
		
		
		// Blocks further picks while the section change animates.
		myState = MultisectionStates.MULTISECTIONCHOOSE_FLYING_OR_ANIMATING;
		
		
		Destroy(holderForMSCDividersAndCheckmarks);
		
		


		// Start the camera moving by changing to the new section.
		Vector3 startscale = new Vector3(1.0f,1.0f,1.0f);
		chooseSectionLabel.transform.localScale = startscale;
		chooseSectionLabel.SetActive(false);
		
		// The undo list is cleared only when the section actually changes; re-picking the current
		// section keeps it.
		if(paintingManager.currentSection != theChosenSection) {
			undoManager.ClearMovesList();
		}
		
		paintingManager.currentSection = theChosenSection;
		paintingManager.MoveCurrentSectionSpriteToCurrentSection();
		
		
		
		
		if (doChangeSectionAniStuff == true) {
			currentSectionIndicator.SetActive(true);
			FadeInOutMyChildren	aScript;
			aScript = currentSectionIndicator.GetComponent<FadeInOutMyChildren>();
			Sequence aSequence;
			aSequence = aScript.theSequence;
			// Resets the indicator's own sequence and pauses it, so the alpha tween below controls
			// the fade instead.
			aSequence.Restart(true);
			aSequence.Pause();
			aScript.theAlpha = 1.0f;
			
			DOTween.To(()=> (aScript.theAlpha), 
		           x=> aScript.theAlpha = x, 
		           0.0f, 0.550f)
				.SetEase(Ease.OutSine)
				.SetDelay(0.35f);
			
			Vector3 origScale = currentSectionIndicator.transform.localScale;
			// The indicator pops from half size back to its original scale.
			currentSectionIndicator.transform.localScale *= 0.5f;
			DOTween.To(()=> currentSectionIndicator.transform.localScale, 
		           x=> currentSectionIndicator.transform.localScale = x, 
		           origScale, 0.350f)
				.SetEase(Ease.OutBack)
					.OnComplete(ReInitStuffToNewSection);
			
			
			// Fades to fully opaque black so the rebuild in ReInitStuffToNewSection happens while
			// the screen is covered.
			DOTween.To(()=> screenDarkener.color, 
		           x=> screenDarkener.color = x, 
		           new Color(0.0f, 0.0f, 0.0f, 1.0f), 0.3f)
				.SetEase(Ease.OutSine);
			
			MasterAudio.PlaySound("buttonB");
		}
		

		arrowContainer.SetActive(false);

		
		return;
	}
	
	
	
	/// <summary>
	/// Runs after the section switch, behind the fully dark screen. It recreates the number clues
	/// and gridcels for the new section, then puts the painting in its centered pose so
	/// FlyPaintingOnEaselBackToEasel can animate it home.
	/// </summary>
	private void ReInitStuffToNewSection() {
		
		// Old clue backs and clues are destroyed before new ones are created and positioned.
		numbercluesManager.DestroyAllNumberclueBacks();
		numbercluesManager.DestroyAllNumberclues();
		numbercluesManager.CreateTheNumberclues();
		
		numbercluesManager.CreateNumberclueBacksAndPositionNumberclues();
		gridcelsManager.Init_ClonedGridOfGridcelPrefab(false);
		numbercluesManager.GreyOutAllNecessaryNumbercluesForCurrentSection();
		
		gridcelsManager.SetScalesOfNumberclueBackHighlightSprites();
		
		
		gameplayManager.HandleCameraAndUI();
		gameplayManager.ShowOrHideZoomButton(false);
		if (GlobalStuffManager.Inst.useVirtualGamepad) {
			gameplayManager.ShowOrHideButtons(false);
		}
		
		
		Vector3 posForPainting = new Vector3();
		float scaleFactorForPainting = 1.0f;
		// Restores the on-easel scale before measuring, because
		// GetPosAndScaleVarsForFlyingPainting multiplies the painting's current size.
		paintingOnEasel.transform.localScale = paintingOnEasel_scaleSave;
		
		GetPosAndScaleVarsForFlyingPainting(ref posForPainting, ref scaleFactorForPainting);
		
		paintingOnEasel.transform.localScale = new Vector3(paintingOnEasel_scaleSave.x*scaleFactorForPainting, paintingOnEasel_scaleSave.y*scaleFactorForPainting, paintingOnEasel_scaleSave.z);
		// Snaps straight to the centered pose with no tween, giving the fly-back its start point.
		paintingOnEasel.transform.position = posForPainting;	
		
		gridcelsManager.ShowAllMarksOnGridcels_CurrentSection();
		numbercluesManager.ResetTouchedNumbercluebackStuff(true);
		

		FlyPaintingOnEaselBackToEasel();
		
		return;
	}
	//////////
	
	
	// Section Complete Animation


	private IEnumerator SectionCompleteAnimation() {
		
		// Darkens the screen itself; it later calls FlyPaintingOnEaselToCenterOfScreen with false,
		// so the darkener is not readied twice.
		ReadyTheScreenDarkenerSprite();
		DOTween.To(()=> screenDarkener.color, 
		           x=> screenDarkener.color = x, 
		           new Color(0.0f, 0.0f, 0.0f, 0.94f), 0.600f)
				.SetEase(Ease.OutSine);
		
		
		
		sectionCompleteLabel.SetActive(true);
		// Centers the label in the UI camera's viewport.
		sectionCompleteLabel.transform.position = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f,0.5f,1));
		tk2dTextMesh aLabel = sectionCompleteLabel.GetComponent<tk2dTextMesh>();
		aLabel.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		
		
		
		
		Vector3 startScaleVal = new Vector3(1.0f,1.0f,1.0f);
		aLabel.transform.localScale = startScaleVal;
		aLabel.scale = startScaleVal * 0.3f;
		
		// The label is fitted to 60% of the UI width, or 77% in portrait, through the transform
		// scale. The text mesh scale grows separately from 0.3 to 1 along the inspector curve.
		float maxWidthOfLabel =   (float)(gameplayManager.uiTk2dCamera.ScreenExtents.size.x*0.6f);
		if(Screen.height > Screen.width)
			maxWidthOfLabel =   (float)(gameplayManager.uiTk2dCamera.ScreenExtents.size.x*0.77f);
		
		float curWidthOfLabel = aLabel.renderer.bounds.size.x;
		float neededScaleValForDestScale = maxWidthOfLabel/curWidthOfLabel;
		Vector3 destScale = new Vector3(neededScaleValForDestScale, neededScaleValForDestScale, neededScaleValForDestScale);
		aLabel.transform.localScale = destScale;
		
		DOTween.To(()=> aLabel.scale, 
				   x=> aLabel.scale = x, 
				   Vector3.one, 0.55f)
				.SetEase(sectionCompleteLabelAniCurve);
		
		
		DOTween.To(()=> aLabel.color, 
		           x=> aLabel.color = x, 
		           new Color(1.0f,1.0f,1.0f,1.0f), 0.35f)
				.SetDelay(0.25f)
				.SetEase(Ease.OutSine);
		
		
		// Timeline: chime at 0.2 s, painting flies at 1.9 s, and the label fades out as the flight
		// starts.
		yield return new WaitForSeconds(0.20f);
		MasterAudio.PlaySound("simple_chime");
		
		yield return new WaitForSeconds(1.70f);
		FlyPaintingOnEaselToCenterOfScreen(false);
		
		
		DOTween.To(()=> aLabel.color, 
		           x=> aLabel.color = x, 
		           new Color(1.0f,1.0f,1.0f,0.0f), 0.6f)
				.SetEase(Ease.OutQuart);
					
		
	} // end SectionCompleteAnimation


	
	
	/// Events
	void DeviceInputChanged(bool showGameControllerStuff) {
		// The arrow's visibility only changes while a section is being picked; the new device
		// state arrives as the event's bool.
		if (myState != MultisectionStates.MULTISECTIONCHOOSE_IN_EFFECT)
			return;
		
		
		if (arrowContainer != null) {
			arrowContainer.SetActive(showGameControllerStuff);
		}
	} ////////
	////////
	
	
} // end script
