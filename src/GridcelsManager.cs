/*
 * Builds and drives the grid of gridcels for one section of a larger painting bitmap. It clones
 * the gridcel prefab into a section-sized array, keeps per-cell state and marks for the whole
 * bitmap, and turns mouse, touch, game-controller and virtual-gamepad input into paint, X, erase
 * and mark actions. Input enters through UpdateInput_GridcelPainting, the controller repeat-move
 * event or UpdateVirtualGamepadButtons, and is resolved to a section index by
 * GetGridcelIndexAtWorldPoint or the cursor. It then flows through
 * DoSomethingToGridcelTouched_Step1 into Step2, which changes state, renders to the easel, records
 * undo moves and may start the helping hand. Section indices become whole-bitmap indices by adding
 * GetStartingIndexForCurrentSection; the class also handles pinch zoom, panning, row/column
 * highlights, dividers and the Undo_ replays, and CreateMyStuff must run before everything else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GridcelsManager : MonoBehaviour 
{
	public GridcelScript gridcelPrefab; // - prefab object used to build the other gridcels
	public GameObject dividerPrefab;
	public Texture2D textureThatContainsNumbercluesFont; // - numberclue font
	public GameObject easel; // - easel object where the final image will be rendered
	public GameObject gridcelXPrefab_inUse;
	public GameObject gridcelCursor;
	public AnimationCurve animationCurveForGridcelCursorScaleAni;
	public float gridcelSpacing; // - space in between gridcels
	/// <summary>
	/// Set in CreateMyStuff from the measured width of a prefab clone; together with gridcelSpacing
	/// it gives the pitch between gridcel centres, size + spacing.
	/// </summary>
	public float gridcelSizeWorldUnits;
	public GameObject endOfLevelStuffManager;
	/// <summary>
	/// Outer corners of the gridcel block in world space: the centres of the top-left and
	/// bottom-right gridcels pushed out by half a gridcel. They bound hit tests, the pinch centre
	/// and camera panning.
	/// </summary>
	public Vector3 upperLeftMostCornerOfGridcels;
	public Vector3 lowerRightMostCornerOfGridcels;
	public TutorialManager tutorialManager;
	public AnimationCurve easeCurveForZoomFactor;
	public float maxZoomFactor;
	/// <summary>
	/// Pinch progress from 0 (zoomFactorSave) to 1 (maxZoomFactor). It is shaped by
	/// easeCurveForZoomFactor before the zoom is lerped, and compared with valToSnapAt when the
	/// fingers lift.
	/// </summary>
	public float valForPinchZeroToOne;
	/// <summary>
	/// Captured on the first measured frame of a pinch; MoveCameraForPinchZoom uses them to keep
	/// that first pinch centre under the fingers as the zoom changes.
	/// </summary>
	public Vector3 initialPinchCenterWorldPt;
	public Vector3 initialPinchCenterScreenPt;
	public Vector3 initialCameraScreenPt;
	/// <summary>
	/// Copies taken by SaveVarsForReZoomingIn, and only while the zoom is at or past valToSnapAt.
	/// </summary>
	public Vector3 initialPinchCenterScreenPtLastSave;
	public Vector3 initialCameraScreenPtLastSave;
	public Vector3 initialPinchCenterWorldPtLastSave;
	public float valForPinchZeroToOneLastSave;
	public tk2dSprite rowColHighlight_colSprite;
	public tk2dSprite rowColHighlight_rowSprite;
	public tk2dSprite numberclueBackHighlightColSprite;
	public tk2dSprite numberclueBackHighlightRowSprite;
	public float tempFloat;
	/// <summary>
	/// (-9999,-9999) means no stored position yet. UpdateMultitouchZoom fills touch 0, then touch
	/// 1, on separate frames before it starts measuring the pinch spread.
	/// </summary>
	public Vector2 prevFrameScreenTouchPosZero_forZooming = new Vector2 (-9999f, -9999f);
	public Vector2 prevFrameScreenTouchPosOne_forZooming = new Vector2 (-9999f, -9999f);
	/// <summary>
	/// Section index of the controller/virtual-gamepad cursor. Controller presses act on this
	/// gridcel, and it is the one highlighted when a controller or virtual gamepad is in use.
	/// </summary>
	private Vector2 gridcelCursorCurGridcel = new Vector2 (0f,0f);
	private GameplayManager gameplayManager;
	private PaintingManager paintingManager;
	private NumbercluesManager numbercluesManager;
	private ParticlesManager particlesManager;
	private UndoManager undoManager;
	private Camera mainCamera;
	private PlayerActionsZalvozo playerActionsZalvozo;
	/// <summary>
	/// State of every cell of the whole painting bitmap, indexed by all-sections index;
	/// gridcelsArray below only holds the visible section's objects.
	/// </summary>
	private GameplayCommonStuff.GridcelStates[,] gridcelStatesArray;
	/// <summary>
	/// One GridcelScript per cell of the current section, indexed [x,y] with y growing upward;
	/// Init_ClonedGridOfGridcelPrefab can redraw the same objects without recreating them.
	/// </summary>
	public GridcelScript[,] gridcelsArray;
	/// <summary>
	/// Spans the whole bitmap like gridcelStatesArray; 0 means no mark.
	/// </summary>
	public int[,] marksArray; // -1 is an x, 1 is a paint
	/// <summary>
	/// SINGLEFIRE when a controller paint/X button goes down on the cursor gridcel, REPEATEDFIRE
	/// once the cursor moves with that button still held; read by PlayPaintSplatSound and
	/// ResetVarsAfterPainting.
	/// </summary>
	public GameplayCommonStuff.GridcelCursorFireButtonType gridcelCursorFirebuttonType;
	/// <summary>
	/// Which button began the current controller stroke. Only cursor moves made while that same
	/// button is held keep painting, and releasing it ends the stroke.
	/// </summary>
	public GameplayCommonStuff.GridcelPaintingButtonType buttonTypeOfInitialPainting;
	/// <summary>
	/// Paint or X mode chosen by the first gridcel of a controller stroke. ResetVarsAfterPainting
	/// restores it during REPEATEDFIRE so a held stroke keeps adding or keeps removing.
	/// </summary>
	private GameplayCommonStuff.BrushpaintModes brushPaintModeSaveForControllerButtonHeldIn;
	private GameplayCommonStuff.XpaintModes xPaintModeSaveForControllerButtonHeldIn;
	/// <summary>
	/// Created once with auto-kill off so MoveGridcelCursor can reuse it, swapping start and end
	/// values for each step.
	/// </summary>
	private Tweener moveGridcelCursorTween;
	private float timeSincePlayingPaintSplatSound;
	/// <summary>
	/// NONE until the first gridcel of a mouse/touch stroke, CLICK after it, DRAG from the second
	/// gridcel on; it chooses between click and drag sounds.
	/// </summary>
	private GameplayCommonStuff.ClickOrDragOnGridcelsType clickOrDrag = GameplayCommonStuff.ClickOrDragOnGridcelsType.NONE;
	public GameObject dividersHolder;
	private bool inputOnGridcelsEnabled = true;
	/// <summary>
	/// Set by the first real paint; from then on, lifting the finger or mouse sets
	/// gameplayManager.liftedFinger.
	/// </summary>
	private bool paintedAtLeastOneGridcelOnce;
	/// <summary>
	/// Zoom progress per pixel of pinch spread: spreading the fingers 100 pixels further apart adds
	/// 0.3 to valForPinchZeroToOne.
	/// </summary>
	private float multitouchPinchZoomSpeed = 0.003f;
	private bool oneTouchOrMoreIsOnScreen;
	private bool initialPinchCenterHasBeenSet;
	private bool fingerFromPinchZoomIsStillTouching;
	/// <summary>
	/// When all fingers lift, pinch progress below this value snaps back to the unzoomed view. At
	/// or above it, the zoom stays and is saved for re-zooming.
	/// </summary>
	private float valToSnapAt = 0.23f;
	/// <summary>
	/// Seconds. A zoom-mode touch must rest this long on a gridcel before it paints, and a tap must
	/// end sooner than this to count as a tap.
	/// </summary>
	private float timeForPressToCount = 0.25f;
	private float timePressedOnTheFirstGridcel;
	private float timeOfFirstPress;
	private bool pressedOnAGridcelLongEnoughToPaint;
	public Vector2 firstTouchScreenPos;
	/// <summary>
	/// Gridcel on which the current zoom-mode touch first landed; (-9999,-9999) means it hasn't
	/// landed on a gridcel yet.
	/// </summary>
	private Vector2 firstGridcelPressedOfPressOnAGridcel = new Vector2 (-9999f,-9999f);
	private bool panModeIsOn;
	private Vector2 prevFrameScreenTouchPos_forPanning = new Vector2(-9999f, -9999f);
	private int framesCountedWhileOneTouchIsOnScreen;
	/// <summary>
	/// (-9999,-9999) means none. Drag painting acts only when the index under the pointer differs
	/// from this, so holding still over one gridcel paints it once.
	/// </summary>
	private Vector2 curMouseOverGridcel_instID = new Vector2(-9999f, -9999f);
	public Vector2 CurMouseOverGridcel
	{
		get{ return curMouseOverGridcel_instID;}
		set{ curMouseOverGridcel_instID = value; }
	}
    /// <summary>
    /// A box sized gridcel size plus spacing, recentred on each gridcel during hit tests. Each
    /// gridcel therefore also claims its half of the gap on every side.
    /// </summary>
    Bounds boundsOfAGridcelToCheck;
	public bool InputOnGridcelsEnabled
	{
		get{ return inputOnGridcelsEnabled;}
		set{ inputOnGridcelsEnabled = value; }
	}
	
	/// <summary>
	/// Virtual-gamepad key repeat. The first arrow press moves at once; a held arrow repeats after
	/// more than moveDelaySpeedFirstDelay seconds, then every moveDelaySpeed seconds. didFirstDelay
	/// tracks which of the two waits applies.
	/// </summary>
	private float inputAxisOn_startTime = 0f;
	private float inputAxisRepeatMove_startTime = 0f;
	private float horizAxis = 0f;
	private float vertAxis = 0f;
	private float moveDelaySpeed_gridCelCursor = 0.15f;
	private float moveDelaySpeedFirstDelay_gridCelCursor = 0.25f;
	private bool didFirstDelay = false;
	/// <summary>
	/// Virtual gamepad buttons, looked up in CreateMyStuff. An active downStateGO is read as the
	/// button being held.
	/// </summary>
	private tk2dUIUpDownButton arrowLeftBtn;
	private tk2dUIUpDownButton arrowRightBtn;
	private tk2dUIUpDownButton arrowUpBtn;
	private tk2dUIUpDownButton arrowDownBtn;
	private tk2dUIUpDownButton vg_paintBtn;
	private tk2dUIUpDownButton vg_xBtn;
	/// <summary>
	/// Down state of the virtual paint and X buttons on the previous poll, so each press acts only
	/// once, on the frame it goes down.
	/// </summary>
	private bool vg_paintBtn_isDown;
	private bool vg_xBtn_isDown;
	
	/// <summary>
	/// Must run once before the other methods. It looks up the managers by scene object name, sizes
	/// gridcelStatesArray and marksArray to the whole bitmap and gridcelsArray to one section, and
	/// only then builds the gridcels, because Init_ClonedGridOfGridcelPrefab reads both arrays.
	/// </summary>
	public void CreateMyStuff()
	{
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
		numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
		particlesManager = GameObject.Find("ParticlesManager").GetComponent<ParticlesManager>();
		undoManager = GameObject.Find("UndoManager").GetComponent<UndoManager>();
		mainCamera = GameObject.Find("MainTk2dCamera").GetComponent<Camera>();
		playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;
		gridcelStatesArray = new GameplayCommonStuff.GridcelStates[paintingManager.paintingBitmap.width, paintingManager.paintingBitmap.height];
		gridcelsArray = new GridcelScript[paintingManager.sectionSizeWidth, paintingManager.sectionSizeHeight];
		marksArray = new int[paintingManager.paintingBitmap.width, paintingManager.paintingBitmap.height];
		// A throwaway clone is measured for the gridcel size and then deactivated; the grid itself
		// is built from fresh clones.
		GridcelScript clonedGridceTk2dObj = Instantiate(gridcelPrefab);
		clonedGridceTk2dObj.name = "lameass gridcel";
		gridcelSizeWorldUnits = clonedGridceTk2dObj.renderer.bounds.size.x;
		// gridcelSpacing is forced to 1 here, whatever the inspector holds, before the hit box and
		// every position use it.
		gridcelSpacing = 1f;
        // Example: size 10 and spacing 1 give an 11-unit box, so each gridcel's hit area reaches
        // half a unit into the gap on each side.
        boundsOfAGridcelToCheck = new Bounds(Vector3.zero, new Vector3(gridcelSizeWorldUnits + gridcelSpacing, gridcelSizeWorldUnits + gridcelSpacing, gridcelSizeWorldUnits + gridcelSpacing));
		clonedGridceTk2dObj.gameObject.SetActive(false);
		Init_ClonedGridOfGridcelPrefab(true);
		float durationSecs = 0.4f;
		// Relative tween with an end offset of (0,0,-1). MoveGridcelCursor replaces its start and
		// end values, so what carries over is its 0.4 s duration and OutExpo ease.
		moveGridcelCursorTween = DOTween.To(() => gridcelCursor.transform.localPosition, x => gridcelCursor.transform.localPosition = x, new Vector3(0f,0f,-1f), durationSecs).SetRelative(true)
			.SetEase(Ease.OutExpo).SetAutoKill(false);
		moveGridcelCursorTween.SetAutoKill(false);
		float durationSecs2 = 0.4f;
		// Endless yo-yo that shrinks the cursor scale by 0.1 on each axis and back, shaped by the
		// inspector curve.
		DOTween.To(() => gridcelCursor.transform.localScale, x => gridcelCursor.transform.localScale = x, new Vector3(-0.1f,-0.1f,-0.1f), durationSecs2).SetRelative(true).SetEase(animationCurveForGridcelCursorScaleAni).SetLoops(-1, LoopType.Yoyo)
			.SetAutoKill(false).Play();
		// Row sectionSizeHeight-1 is the top row because y grows with the row index. GetGridcel
		// needs the grid built, so this must follow Init_ClonedGridOfGridcelPrefab; half a gridcel
		// out from the centre gives the outer corner, without the spacing.
		upperLeftMostCornerOfGridcels = GetGridcel(new Vector2(0, paintingManager.sectionSizeHeight - 1)).transform.position;
		upperLeftMostCornerOfGridcels = new Vector3(upperLeftMostCornerOfGridcels.x - (gridcelSizeWorldUnits * 0.5f), 
		                                            upperLeftMostCornerOfGridcels.y + (gridcelSizeWorldUnits * 0.5f), 
		                                            upperLeftMostCornerOfGridcels.z);
		lowerRightMostCornerOfGridcels = GetGridcel(new Vector2(paintingManager.sectionSizeWidth - 1, 0)).transform.position;
		lowerRightMostCornerOfGridcels = new Vector3(lowerRightMostCornerOfGridcels.x + (gridcelSizeWorldUnits * 0.5f), 
		                                             lowerRightMostCornerOfGridcels.y - (gridcelSizeWorldUnits * 0.5f), 
		                                             lowerRightMostCornerOfGridcels.z);
		SetMaxZoomFactor();
		// Example: 3 rows of size 10 with spacing 1 put the top centre at y 22. The corners then
		// sit at y 27 and -5, and a height of 32 scales the column highlight to 3.2 gridcel sizes.
		float height = upperLeftMostCornerOfGridcels.y - lowerRightMostCornerOfGridcels.y;
		float width = lowerRightMostCornerOfGridcels.x - upperLeftMostCornerOfGridcels.x;
		rowColHighlight_colSprite.transform.localScale = new Vector3(1f, height / gridcelSizeWorldUnits, 1f);
		rowColHighlight_rowSprite.transform.localScale = new Vector3(width / gridcelSizeWorldUnits, 1f, 1f);
		arrowLeftBtn = gameplayManager.vg_button_left.GetComponent<tk2dUIUpDownButton>();
		arrowRightBtn = gameplayManager.vg_button_right.GetComponent<tk2dUIUpDownButton>();
		arrowUpBtn = gameplayManager.vg_button_up.GetComponent<tk2dUIUpDownButton>();
		arrowDownBtn = gameplayManager.vg_button_down.GetComponent<tk2dUIUpDownButton>();
		vg_paintBtn = gameplayManager.vg_button_paint.GetComponent<tk2dUIUpDownButton>();
		vg_xBtn = gameplayManager.vg_button_x.GetComponent<tk2dUIUpDownButton>();
		// Controller repeat moves arrive through this event; OnDisable removes the handler.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGridcelCursor;
	}
	
	
	private void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGridcelCursor;
	}
	
	
	private void OnDestroy()
	{
		tutorialManager = null;
		gameplayManager = null;
		endOfLevelStuffManager = null;
		undoManager = null;
		paintingManager = null;
		numbercluesManager = null;
		particlesManager = null;
		gridcelPrefab = null;
		dividerPrefab = null;
		textureThatContainsNumbercluesFont = null;
		easel = null;
		gridcelXPrefab_inUse = null;
		gridcelCursor = null;
	}
	
	
	
	/// <summary>
	/// Per-frame entry for painting input. After the gates, a paint/X toggle ends the frame's
	/// handling, and a virtual gamepad only moves the cursor to the touched gridcel. On mobile at
	/// PRO or MASTER, touch goes to UpdateMultitouchStuff and stops here while zoom is on.
	/// Otherwise held mouse buttons paint the gridcel under the pointer and fill in gridcels
	/// skipped by fast drags, and any release ends the stroke.
	/// </summary>
	public void UpdateInput_GridcelPainting()
	{
		if(inputOnGridcelsEnabled == false)
		{return;}
		if(GlobalStuffManager.Inst.inputsEnabled == false)
		{return;}
		if(gameplayManager.gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
		{return;}		
		
		// A new press starts a new stroke, so the list of gridcels already touched is emptied.
		// Without this, gridcels from the previous stroke could not be hit again.
		if(Input.GetMouseButtonDown(0) || 
			Input.GetMouseButtonDown(1))
		{
			gridcelsInThisDrag.Clear();
		}
		
		if(playerActionsZalvozo.ToggleMarksMode.WasPressed)
		{
			undoManager.MarksButtonPressed();
		}
		
		// The method returns after toggling, so nothing paints on the same frame. In the tutorial
		// the toggle is ignored while its bubbles are shown or clicks on these buttons are
		// disallowed.
		if(playerActionsZalvozo.TogglePaintOrX.WasPressed)
		{
			if(GlobalStuffManager.Inst.tutorialIsOn)
			{
				if(gameplayManager.tutorialManager.voiceBubble.activeSelf || 
					gameplayManager.tutorialManager.splatBubble.activeSelf ||
					gameplayManager.tutorialManager.disallowClicksOnPaintAndXButtons)
				{
					return;
				}
			}
			gameplayManager.ToggleBrushAndXButtons();
            return;
		}

		if(GlobalStuffManager.Inst.useGameController)
		{
			UpdateGameControllerButtonInput();
		}
		if(GlobalStuffManager.Inst.useVirtualGamepad)
		{
			if(Input.GetMouseButton(0))
			{
				Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
				Vector2 mouseOverGridcelIndex = new Vector2();
				if(GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex))
				{
					// The cursor only jumps while no cursor move tween is running, so a tap
					// doesn't fight a step in flight. z becomes 1 - 4 = -3, the depth
					// MoveGridcelCursor also targets.
					if(DG.Tweening.TweenExtensions.IsPlaying(moveGridcelCursorTween) == false)
					{
						Vector3 newPos = GetWorldCoordinates_OfThisGridcelIndex((int)mouseOverGridcelIndex.x, (int)mouseOverGridcelIndex.y);
						newPos.z += -4f;
						
						gridcelCursor.transform.localPosition = newPos;
						gridcelCursorCurGridcel = mouseOverGridcelIndex;
					}				
				}
			}			
			// Virtual-gamepad painting goes through UpdateVirtualGamepadButtons, so the mouse
			// painting below is skipped.
			return;
		}
        else if (gameplayManager.isMobile == true)
        {
            if (GlobalStuffManager.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO || GlobalStuffManager.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
            {
                if (GlobalStuffManager.Inst.useGameController == false)
                {
                    // Numberclue-back touch stage: 1 on press, 2 on release; the stage-1 flag is
                    // also cleared on release.
                    if (Input.GetMouseButtonDown(0))
                    {
                        numbercluesManager.SetPlayerTouchingANumberclueBack(1);
                    }
                    if (Input.GetMouseButtonUp(0))
                    {
                        numbercluesManager.SetPlayerTouchingANumberclueBack(2);
                        numbercluesManager.touchNumberclueBackStage1Done = false;
                    }
                    if (Input.GetMouseButtonUp(0))
                    {
                        UpdateCurRowColHighlight();
                    }
                    UpdateMultitouchStuff();
                    // With zoom considered on, UpdateMultitouchStuff has already done the touch
                    // painting, panning or zooming, so the plain drag painting below is skipped.
                    if (GlobalStuffManager.Inst.IsZoomingConsideredOn() == true)
                    {
                        return;
                    }
                }
            }
        }

		if(playerActionsZalvozo.SelectOrPaint.WasPressed)
		{
			gameplayManager.BrushButtonClicked(false);
		}
		if(playerActionsZalvozo.PlaceX.WasPressed)
		{
			gameplayManager.XButtonClicked(false);
		}
		if(Input.GetMouseButtonUp(0) && paintedAtLeastOneGridcelOnce)
		{
			gameplayManager.liftedFinger = true;
		}
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
        {
            // Two or more touches are a pinch, not a paint.
            if (gameplayManager.isMobile == true && Input.touchCount >= 2)
            {
                return;
            }
            if (GlobalStuffManager.Inst.useVirtualGamepad == false)
            {
                if (GlobalStuffManager.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO || GlobalStuffManager.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
                {
                    UpdateCurRowColHighlight();
                }
            }

            // Right mouse paints Xs whichever button is selected. The flag stays true until the
            // right button or the X action is released.
            if (Input.GetMouseButton(1))
            {
                gameplayManager.rightMouseOrKeyIsDownForXPainting = true;
            }
            Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            Vector2 mouseOverGridcelIndex = new Vector2();
            if (GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex))
            {
                // The gridcel under the pointer has changed. It is painted, then the gridcels
                // between the previous one and this one are filled in so a fast drag leaves no
                // holes.
                if (mouseOverGridcelIndex != CurMouseOverGridcel)
                {
                    CurMouseOverGridcel = mouseOverGridcelIndex;
                    DoSomethingToGridcelTouched_Step1(mouseOverGridcelIndex, GameplayCommonStuff.ControlTypes.MOUSE);
                    Vector3 mouseOverGridcelWorldPt = GetWorldCoordinates_OfThisGridcelIndex((int)mouseOverGridcelIndex.x, (int)mouseOverGridcelIndex.y);
                    HandleSkippedOverGridcelsFromFastDrag(mouseOverGridcelWorldPt);
                    dragging_prevFrame_mouseOverGridcelIndex = mouseOverGridcelIndex;
                }
            }
            else //mouse isn't over any gridcels
            {
                // The pointer left the grid. The line from the last gridcel to the pointer is
                // still checked so gridcels crossed on the way out are painted; then (-1,-1) marks
                // that there is no previous gridcel.
                if (dragging_prevFrame_mouseOverGridcelIndex != new Vector2(-1, -1))
                {
                    HandleSkippedOverGridcelsFromFastDrag(touchOrMouseScreenPt);
                }
                dragging_prevFrame_mouseOverGridcelIndex = new Vector2(-1, -1);
            }
        }
        else //neither left nor right mouse is down
        {
            // No button is down, so the next press starts with no previous gridcel and no gap
            // filling.
            dragging_prevFrame_mouseOverGridcelIndex = new Vector2(-1, -1);
        }
		// Any release ends the stroke. A right-button or X release also clears the X-painting flag
		// and switches back to the brush.
		if(Input.GetMouseButtonUp(0) || 
			Input.GetMouseButtonUp(1) || 
		   playerActionsZalvozo.SelectOrPaint.WasReleased)
		{
			if(Input.GetMouseButtonUp(1) || playerActionsZalvozo.PlaceX.WasReleased)
			{
				gameplayManager.rightMouseOrKeyIsDownForXPainting = false;
				gameplayManager.BrushButtonClicked(false);
			}
			ResetVarsAfterPainting();
		}
	}
	
	
	Vector2 dragging_prevFrame_mouseOverGridcelIndex = new Vector2(-1, -1);
	List<Vector2> gridcelsInThisDrag = new List<Vector2>();
	
	/// <summary>
	/// Fills gridcels that a fast drag jumped over between the previous gridcel and
	/// ptToUseAsCurrent. Distances are measured in hit-box sizes. If the larger axis exceeds one
	/// box, ceil(distance)+1 evenly spaced points are tested along the line, both ends included,
	/// and each gridcel hit that isn't in this stroke yet is painted. Example: box 11 and a 55-unit
	/// jump in x give 5, so points 0, 0.2 … 1 of the way along are tested.
	/// </summary>
	void HandleSkippedOverGridcelsFromFastDrag(Vector3 ptToUseAsCurrent)
	{   
		if(dragging_prevFrame_mouseOverGridcelIndex.x == -1 && dragging_prevFrame_mouseOverGridcelIndex.y == -1)
        {
			return;
		}
		
		Vector3 prevFrameGridcelMouseOver = GetWorldCoordinates_OfThisGridcelIndex((int)dragging_prevFrame_mouseOverGridcelIndex.x, (int)dragging_prevFrame_mouseOverGridcelIndex.y);
		float distX = Mathf.Abs(ptToUseAsCurrent.x - prevFrameGridcelMouseOver.x);
		float distY = Mathf.Abs(ptToUseAsCurrent.y - prevFrameGridcelMouseOver.y);
		
		float numGridcelXsZeroXToCurXDistance = distX / boundsOfAGridcelToCheck.size.x;
		float numGridcelXsZeroYToCurYDistance = distY / boundsOfAGridcelToCheck.size.y;
		float maxDist = Mathf.Max(numGridcelXsZeroXToCurXDistance, numGridcelXsZeroYToCurYDistance);
		
		// One box or less means the two gridcels are neighbours or the same one, so nothing was
		// skipped.
		if(maxDist > 1f)
		{
			int maxDistCeil = Mathf.CeilToInt(maxDist);
			for(int i=0; i <= maxDistCeil; i++)
			{
				float normDist = i / (float)maxDistCeil;
				normDist = Mathf.Clamp(normDist, 0f, 1f);
				Vector2 ptToCheckAlongLine = MiscUtils.GetPointAlongALine2D(ptToUseAsCurrent.x, ptToUseAsCurrent.y, 
				                                                     prevFrameGridcelMouseOver.x, prevFrameGridcelMouseOver.y, 
				                                                     normDist);
				Vector2 mouseOverGridcelIndex = new Vector2();
				bool isPtInGridcelBounds = GetGridcelIndexAtWorldPoint(new Vector3(ptToCheckAlongLine.x, ptToCheckAlongLine.y,0), ref mouseOverGridcelIndex);
				if (isPtInGridcelBounds)
				{
					if (gridcelsInThisDrag.Contains(mouseOverGridcelIndex) == false)
					{
						DoSomethingToGridcelTouched_Step1(mouseOverGridcelIndex, GameplayCommonStuff.ControlTypes.MOUSE);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Ends a stroke by clearing the hovered gridcel, the paint and X modes and the marks add/erase
	/// choice. The next stroke then picks them afresh from its first gridcel, and pressing again on
	/// the same gridcel counts as a change.
	/// </summary>
	public void ResetVarsAfterPainting()
	{
		CurMouseOverGridcel = new Vector2(-9999f,-9999f);
		gameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
		gameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
		gameplayManager.marksModeAddOrErase = 0;
		
		// While a held controller button repeats, the mode chosen by the stroke's first gridcel is
		// put back. Cursor moves then keep adding or keep removing instead of deciding again per
		// gridcel.
		if(gridcelCursorFirebuttonType == GameplayCommonStuff.GridcelCursorFireButtonType.REPEATEDFIRE)
		{
			if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.PAINT)
			{
				gameplayManager.brushPaintMode = brushPaintModeSaveForControllerButtonHeldIn;
			}
			else if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.X)
			{
				gameplayManager.xPaintMode = xPaintModeSaveForControllerButtonHeldIn;
			}
		}
		clickOrDrag = GameplayCommonStuff.ClickOrDragOnGridcelsType.NONE;
	}
	
	
	/// <summary>
	/// Places the row and column highlight sprites and their numberclue-back highlights over one
	/// gridcel, or hides them. They are off at EASY, when the option is 0, when input is blocked,
	/// or while MoveFaster is held. With mouse or touch the gridcel is the one under the pointer
	/// while a button is held, or a touched numberclue back; with a controller or virtual gamepad
	/// it is the cursor gridcel.
	/// </summary>
	public void UpdateCurRowColHighlight()
	{
		if(GlobalStuffManager.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.EASY)
		{
			return;
		}
		if(GlobalStuffManager.Inst.useRowColHighlight == 0)
		{
			return;
		}
		if(inputOnGridcelsEnabled == false || 
		   GlobalStuffManager.Inst.inputsEnabled == false || 
		   gameplayManager.gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY ||
		   playerActionsZalvozo.MoveFaster.IsPressed == true)
		{
			ShowOrHideHighlightSprites(false);
			return;
		}
		Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		bool useColRow_inGridcelCursorObj = true;
		if(GlobalStuffManager.Inst.useGameController && gridcelCursor.activeSelf == false)
		{
			useColRow_inGridcelCursorObj = false;
		}
		if(GlobalStuffManager.Inst.useVirtualGamepad && gridcelCursor.activeSelf == false)
		{
			useColRow_inGridcelCursorObj = false;
		}
		Vector2 mouseOverGridcelIndex = new Vector2();
		// Mouse/touch: show only while the pointer is over the grid and a button is held, or while
		// a numberclue back is touched, even with the pointer off the grid.
		if(GlobalStuffManager.Inst.useGameController == false)
		{
			mouseOverGridcelIndex = new Vector2();
			if(GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex))
			{
				useColRow_inGridcelCursorObj = true;
			}
			else
			{
				useColRow_inGridcelCursorObj = false;
			}
		}
		if(GlobalStuffManager.Inst.useGameController == false)
		{
			if(Input.GetMouseButton(0) == false && Input.GetMouseButton(1) == false)
			{
				if(numbercluesManager.touchedNumberclueBackCol == -1 && 
					numbercluesManager.touchedNumberclueBackCol == -1 && 
					numbercluesManager.touchedNumberclueBackRow == -1 && 
					numbercluesManager.touchedNumberclueBackRow == -1)
				{
					useColRow_inGridcelCursorObj = false;
				}
			}
			if(numbercluesManager.touchedNumberclueBackCol > -1 || numbercluesManager.touchedNumberclueBackRow > -1)
			{
				useColRow_inGridcelCursorObj = true;
			}
		}
		// The virtual gamepad always shows the cursor's row and column.
		if(GlobalStuffManager.Inst.useVirtualGamepad)
		{
			useColRow_inGridcelCursorObj = true;
		}
		if(useColRow_inGridcelCursorObj)
		{
			ShowOrHideHighlightSprites(true);
			Vector3 curGridel_worldPt;
			Vector3 curGridel_0Col_worldPt;
			Vector3 curGridel_0Row_worldPt;
			Vector2 colRowToUse_worldPt;
			
			// useCheck ends up true only with neither controller nor virtual gamepad; it picks the
			// pointer index over the cursor index.
			bool useCheck = true;
			if(GlobalStuffManager.Inst.useGameController)
			{
				useCheck = false;
			}
			if(GlobalStuffManager.Inst.useGameController == false)
			{
				useCheck = true;
			}
			if(GlobalStuffManager.Inst.useGameController || GlobalStuffManager.Inst.useVirtualGamepad)
			{
				useCheck = false;
			}
			if(useCheck)
			{
				if(GlobalStuffManager.Inst.useGameController == false)
				{
					// A touched numberclue back supplies its column or its row, and the other axis
					// stays 0. Only one of the two highlight lines is kept further down.
					if(numbercluesManager.touchedNumberclueBackCol > -1 || numbercluesManager.touchedNumberclueBackRow > -1)
					{
						mouseOverGridcelIndex = new Vector2(0,0);
						if(numbercluesManager.touchedNumberclueBackCol > -1)
						{
							mouseOverGridcelIndex.x = numbercluesManager.touchedNumberclueBackCol;
						}
						if(numbercluesManager.touchedNumberclueBackRow > -1)
						{
							mouseOverGridcelIndex.y = numbercluesManager.touchedNumberclueBackRow;
						}
					}
				}
				curGridel_worldPt = GetWorldCoordinates_OfThisGridcelIndex((int)mouseOverGridcelIndex.x, (int)mouseOverGridcelIndex.y);
				curGridel_0Col_worldPt = GetWorldCoordinates_OfThisGridcelIndex(0, (int)mouseOverGridcelIndex.y);
				curGridel_0Row_worldPt = GetWorldCoordinates_OfThisGridcelIndex((int)mouseOverGridcelIndex.x, 0);
				colRowToUse_worldPt = mouseOverGridcelIndex;
			}
			else
			{
				curGridel_worldPt = GetWorldCoordinates_OfThisGridcelIndex((int)gridcelCursorCurGridcel.x, (int)gridcelCursorCurGridcel.y);
				curGridel_0Col_worldPt = GetWorldCoordinates_OfThisGridcelIndex(0, (int)gridcelCursorCurGridcel.y);
				curGridel_0Row_worldPt = GetWorldCoordinates_OfThisGridcelIndex((int)gridcelCursorCurGridcel.x, 0);
				colRowToUse_worldPt = gridcelCursorCurGridcel;
			}
			
			// The row sprite's left edge is put at the left edge of column 0: column 0's centre
			// minus half a gridcel, plus half the sprite's own width to reach its centre. The
			// column sprite does the same upward from row 0.
			float widthOfRowSprite = rowColHighlight_rowSprite.renderer.bounds.size.x * 0.5f;
			float lameOffset = -gridcelSizeWorldUnits * 0.5f;
			rowColHighlight_rowSprite.transform.position = new Vector3(curGridel_0Col_worldPt.x + lameOffset + widthOfRowSprite, curGridel_worldPt.y, 0.9f);
			
			float heightOfColSprite = rowColHighlight_colSprite.renderer.bounds.size.y * 0.5f;
			float lameOffset2 = -gridcelSizeWorldUnits * 0.5f;
			rowColHighlight_colSprite.transform.position = new Vector3(curGridel_worldPt.x, curGridel_0Row_worldPt.y + lameOffset2 + heightOfColSprite, 0.9f);

			Vector3 numbercluebackPosRow = numbercluesManager.GetNumbercluebackPos('r', (int)colRowToUse_worldPt.y);
			numberclueBackHighlightRowSprite.transform.position = new Vector3(numbercluebackPosRow.x, numbercluebackPosRow.y, -0.26f);
                
			Vector3 numbercluebackPosCol = numbercluesManager.GetNumbercluebackPos('c', (int)colRowToUse_worldPt.x);
			numberclueBackHighlightColSprite.transform.position = new Vector3(numbercluebackPosCol.x, numbercluebackPosCol.y, -0.26f);
			// Touching a column's numberclue back hides the row highlight, and touching a row's
			// hides the column highlight, leaving only the touched line.
			if(GlobalStuffManager.Inst.useGameController == false && GlobalStuffManager.Inst.useVirtualGamepad == false)
			{
				if(numbercluesManager.touchedNumberclueBackCol > -1)
				{
					rowColHighlight_rowSprite.gameObject.SetActive(false);
					numberclueBackHighlightRowSprite.gameObject.SetActive(false);
				}
				if(numbercluesManager.touchedNumberclueBackRow > -1)
				{
					rowColHighlight_colSprite.gameObject.SetActive(false);
					numberclueBackHighlightColSprite.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			ShowOrHideHighlightSprites(false);
		}
	}
	
	
	/// <summary>
	/// SetActive is called only on sprites whose active state differs from doShow. Numberclue-back
	/// highlights get alpha 0.82 in the zoom-mode button layout and 1 otherwise.
	/// </summary>
	public void ShowOrHideHighlightSprites(bool doShow)
	{
		if(rowColHighlight_colSprite.gameObject.activeSelf == !doShow)
		{
			rowColHighlight_colSprite.gameObject.SetActive(doShow);
		}
		if(rowColHighlight_rowSprite.gameObject.activeSelf == !doShow)
		{
			rowColHighlight_rowSprite.gameObject.SetActive(doShow);
		}
		if(numberclueBackHighlightColSprite.gameObject.activeSelf == !doShow)
		{
			numberclueBackHighlightColSprite.gameObject.SetActive(doShow);
		}
		if(numberclueBackHighlightRowSprite.gameObject.activeSelf == !doShow)
		{
			numberclueBackHighlightRowSprite.gameObject.SetActive(doShow);
		}
		float numrAlpha = 1f;
		if(gameplayManager.buttonsAtBottomOfScreenForZoomMode)
		{
			numrAlpha = 0.82f;
		}
		numberclueBackHighlightRowSprite.color = new Color(numberclueBackHighlightRowSprite.color.r, 
		                                                   numberclueBackHighlightRowSprite.color.g,
		                                                   numberclueBackHighlightRowSprite.color.b, numrAlpha);
		numberclueBackHighlightColSprite.color = new Color(numberclueBackHighlightColSprite.color.r, 
		                                                   numberclueBackHighlightColSprite.color.g,
		                                                   numberclueBackHighlightColSprite.color.b, numrAlpha);
	}
	
	
	/// <summary>
	/// Sizes the numberclue-back highlights to match a column and a row numberclue back at their
	/// current scale.
	/// </summary>
	public void SetScalesOfNumberclueBackHighlightSprites()
	{
		numberclueBackHighlightColSprite.scale = numbercluesManager.GetTk2dScaleOfAColNumberclueBack();
		numberclueBackHighlightRowSprite.scale = numbercluesManager.GetTk2dScaleOfARowNumberclueBack();
	}
	
	
	/// <summary>
	/// Waits waitTime seconds, then paints only if the button that began the stroke is still held,
	/// so a quick release during a cursor move adds nothing. On the virtual gamepad the paint
	/// button wins when both buttons show down.
	/// </summary>
	IEnumerator DoSomethingToGridcelTouched_Step1_ContinuousControllerPainting(float waitTime, Vector2 theGridCelColRow, GameplayCommonStuff.ControlTypes theControlType)
	{
		yield return new WaitForSeconds(waitTime);
		
		bool vgPaintBtnIsDown = false;
		bool vgXBtnIsDown = false;
		
		if(GlobalStuffManager.Inst.useVirtualGamepad)
		{
			if(vg_paintBtn.downStateGO.activeSelf)
			{
				vgPaintBtnIsDown = true;
			}
			else if(vg_xBtn.downStateGO.activeSelf)
			{
				vgXBtnIsDown = true;
			}
		}
		
		
		if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.PAINT)
		{
			if(playerActionsZalvozo.SelectOrPaint.IsPressed || vgPaintBtnIsDown)
			{
				DoSomethingToGridcelTouched_Step1(theGridCelColRow, theControlType);
			}
		}
		else if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.X)
		{
			if(playerActionsZalvozo.PlaceX.IsPressed || vgXBtnIsDown)
			{
				DoSomethingToGridcelTouched_Step1(theGridCelColRow, theControlType);
			}
		}
	}
	
	
	/// <summary>
	/// Shared entry for every input path. SetBrushPaintModeAndXPaintMode may refuse the gridcel,
	/// and nothing changes once the level is complete. Mouse and touch strokes advance clickOrDrag
	/// and skip gridcels already in gridcelsInThisDrag, so dragging back over a gridcel doesn't
	/// undo it. Joystick input is not added to that list, so every controller action reaches Step2.
	/// </summary>
	void DoSomethingToGridcelTouched_Step1(Vector2 theGridCelColRow, GameplayCommonStuff.ControlTypes theControlType)
	{
		bool setPaintModeAndXSolved = gameplayManager.SetBrushPaintModeAndXPaintMode(theGridCelColRow);
		if(setPaintModeAndXSolved == false)
		{
			return;
		}
		if(gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_LEVELCOMPLETE)
		{
			print("*** GRIDCEL:" + theGridCelColRow + " painted AFTER level was complete, skipping it");
			return;
		}
		if(theControlType == GameplayCommonStuff.ControlTypes.MOUSE)
		{
			// NONE becomes CLICK on the first gridcel and CLICK becomes DRAG on the second; it
			// stays DRAG for the rest of the stroke.
			if(clickOrDrag == GameplayCommonStuff.ClickOrDragOnGridcelsType.NONE)
			{
				clickOrDrag = GameplayCommonStuff.ClickOrDragOnGridcelsType.CLICK;
			}
			else if(clickOrDrag == GameplayCommonStuff.ClickOrDragOnGridcelsType.CLICK)
			{
				clickOrDrag = GameplayCommonStuff.ClickOrDragOnGridcelsType.DRAG;
			}
			if(gridcelsInThisDrag.Contains(theGridCelColRow))
			{
				return;
			}
			gridcelsInThisDrag.Add(theGridCelColRow);
		}
		DoSomethingToGridcelTouched_Step2(theGridCelColRow);
	}
	
	
	/// <summary>
	/// Applies one action to a current-section gridcel. The branch depends first on whether the
	/// brush (without right mouse) or X is active, or on what the helping hand is doing, then on
	/// the gridcel's state and the stroke's add or remove mode. In marks mode only the mark
	/// changes. Each real change records an undo move holding the gridcel's mark, then clears that
	/// mark. Example: with brushPaintMode ADDFULL, a full gridcel under the brush passes neither
	/// mode test and stays as it is.
	/// </summary>
	public void DoSomethingToGridcelTouched_Step2(Vector2 theGridCelColRow)
	{
		Vector2 currentGridel = new Vector2(theGridCelColRow.x, theGridCelColRow.y);
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		// index_allSections is section start + section index. State, marks and the bitmap use this
		// index; gridcelsArray uses the section index.
		Vector2 index_allSections = new Vector2(startingIndex.x + theGridCelColRow.x,
		                                        startingIndex.y + theGridCelColRow.y);
		GameplayCommonStuff.GridcelStates theState = GetGridcelState_AllSections(new Vector2(index_allSections.x,index_allSections.y));
		GridcelScript curDownGridel = GetGridcel(currentGridel);
		bool didXOrErase = false;
		
		// In the tutorial only gridcels it allows can be changed.
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
		{
			if(tutorialManager.IsThisAValidGridcelToPaint(currentGridel) == false)
			{
				return;
			}
		}
		if(((gameplayManager.sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH && gameplayManager.rightMouseOrKeyIsDownForXPainting == false) || 
			gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.PAINT))
		{
			if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY || 
				theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || 
				gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.PAINT)
			{
				if(gameplayManager.brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_ADDFULL || 
					gameplayManager.brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE || 
					gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.PAINT)
				{
					// Marks mode only changes the paint mark and returns, skipping clue greying
					// and the completion check.
					if(gameplayManager.marksMode)
					{
						TintToMarkColor(currentGridel, index_allSections, 'N');
						return;
					}
					else
					{
						// Only the state changes here, not the gridcel image; the easel render,
						// blob particles and splat sound follow.
						SetGridcelState_CurrentSection(theGridCelColRow, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL);
						paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(currentGridel, index_allSections, false);
						Vector3 curWorldCoordsForGrid = GetWorldCoordinates_OfThisGridcelIndex((int)currentGridel.x, (int)currentGridel.y);
						particlesManager.Play_particleSystem_paintBlob(curWorldCoordsForGrid, currentGridel, index_allSections);
						PlayPaintSplatSound();
						paintedAtLeastOneGridcelOnce = true;
						// The mark is read before it is cleared, so undo can put it back.
						undoManager.AddMove(UndoManager.UNDOMOVETYPES.Paint, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
						if(GetMarkFromMarksArray(index_allSections) != 0)
						{
							SetMarkInMarksArray(index_allSections, 0);
							MakeGridcelShowItsMark(currentGridel, index_allSections);
						}
						if(GlobalStuffManager.Inst.tutorialIsOn)
						{
							tutorialManager.AddThisGridcelToPlayerPaintedOrXdGridcels(currentGridel);
						}
					}
				}
			}
			else if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
			{
				// A full gridcel under the brush is erased when the stroke removes, or when no
				// mode is set yet; each erase counts as wasted paint.
				if(gameplayManager.brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_REMOVEFULL || 
					gameplayManager.brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE || 
					gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.PAINT)
				{
					// Marks mode never erases real paint.
					if(gameplayManager.marksMode)
					{
						return;
					}
					else
					{
						if(GlobalStuffManager.Inst.tutorialIsOn)
						{
							tutorialManager.RemoveThisGridcelFromPlayerPaintedOrXdGridcels(currentGridel);
						}
						SetGridcelStateAndImage_CurrentSection(theGridCelColRow, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
						paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(currentGridel, index_allSections, true);
						gameplayManager.wastedPaint += 1;
						DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
						didXOrErase = true;
						undoManager.AddMove(UndoManager.UNDOMOVETYPES.ErasePaint, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
						if(GetMarkFromMarksArray(index_allSections) != 0)
						{
							SetMarkInMarksArray(index_allSections, 0);
							MakeGridcelShowItsMark(currentGridel, index_allSections);
						}
					}
				}
			}
		}
		else if(gameplayManager.sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_X || 
			gameplayManager.rightMouseOrKeyIsDownForXPainting)
		{
			if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY || 
				theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL || 
				gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.X)
			{
				if(gameplayManager.xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_ADDX || gameplayManager.xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE || 
				   gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.X)
				{
					// An X is placed only on an empty gridcel, or on any gridcel while the helping
					// hand is placing one.
					bool checkEmptyGridcel2 = false;
					if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
					{
						checkEmptyGridcel2 = true;
					}
					if(gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.X)
					{
						checkEmptyGridcel2 = true;
					}
					if(checkEmptyGridcel2)
					{
						if(gameplayManager.marksMode)
						{
							ChangeToMarkX(currentGridel, index_allSections, 'N');
							return;
						}
						else
						{
							SetGridcelState_CurrentSection(theGridCelColRow, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X);
							Vector3 curWorldCoordsForGrid = GetWorldCoordinates_OfThisGridcelIndex((int)currentGridel.x, (int)currentGridel.y);
							gameplayManager.numTimesAnXIsPlaced++;
							particlesManager.Play_xAni(curWorldCoordsForGrid, currentGridel, index_allSections);
							DarkTonic.MasterAudio.MasterAudio.PlaySound("x_placed");
							didXOrErase = true;
							undoManager.AddMove(UndoManager.UNDOMOVETYPES.X, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
							if(GetMarkFromMarksArray(index_allSections) != 0)
							{
								SetMarkInMarksArray(index_allSections, 0);
								MakeGridcelShowItsMark(currentGridel, index_allSections);
							}
							if(GlobalStuffManager.Inst.tutorialIsOn)
							{
								tutorialManager.AddThisGridcelToPlayerPaintedOrXdGridcels(currentGridel);
							}
							// During the helping-hand animation the easel pixel is also rendered
							// as erased.
							if(gameplayManager.helpingHandAniIsOn)
							{
								paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(currentGridel, index_allSections, true);
							}
						}
					}
					// A full gridcel under X becomes X directly, image included, with no
					// particles, sound or undo move.
					if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
					{
						SetGridcelStateAndImage_CurrentSection(theGridCelColRow, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X);
					}
				}
			}
			else if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X)
			{
				// An X under an X stroke that removes, or with no mode yet, is erased back to
				// empty; marks mode leaves it alone.
				if(gameplayManager.xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_REMOVEX || gameplayManager.xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE || 
				   gameplayManager.helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.X)
				{
					if(gameplayManager.marksMode)
					{
						return;
					}
					else
					{
						if(GlobalStuffManager.Inst.tutorialIsOn)
						{
							tutorialManager.RemoveThisGridcelFromPlayerPaintedOrXdGridcels(currentGridel);
						}
						SetGridcelStateAndImage_CurrentSection(theGridCelColRow, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
						DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
						undoManager.AddMove(UndoManager.UNDOMOVETYPES.EraseX, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
						if(GetMarkFromMarksArray(index_allSections) != 0)
						{
							SetMarkInMarksArray(index_allSections, 0);
							MakeGridcelShowItsMark(currentGridel, index_allSections);
						}
					}	
				}
			}
		}
		// Runs after every gridcel that didn't return early: clue greying is updated for this
		// gridcel and level or section completion is checked.
		numbercluesManager.CheckAndHandleGreyingOutNumberClues(theGridCelColRow);
		gameplayManager.CheckForLevelCompleteOrSectionComplete();
		if(curDownGridel)
		{
			// Also reached when nothing above changed the gridcel, e.g. an empty, marked gridcel
			// under a REMOVEFULL or REMOVEX drag. Its mark is erased and recorded as a mark-mode
			// undo move of the matching kind.
			if(gameplayManager.brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_REMOVEFULL ||
			   gameplayManager.xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_REMOVEX)
			{
				if(GetMarkFromMarksArray(index_allSections) != 0)
				{
					DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
					if(GetMarkFromMarksArray(index_allSections) == -1)
					{
						undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_EraseX, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
					}
					else if(GetMarkFromMarksArray(index_allSections) == 1)
					{
						undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_ErasePaint, currentGridel, index_allSections, GetMarkFromMarksArray(index_allSections));
					}
					gameplayManager.marksModeAddOrErase = 0;
					SetMarkInMarksArray(index_allSections, 0);
					MakeGridcelShowItsMark(currentGridel, index_allSections);
				}
			}
		}
		// Any action hides the tutorial splat bubble; once every required gridcel is done, the
		// tutorial moves to its next step.
		if(GlobalStuffManager.Inst.tutorialIsOn)
		{
			tutorialManager.splatBubble.SetActive(false);
			if(tutorialManager.HasPlayerPaintedOrXdAllTheRequiredGridcels())
			{
				tutorialManager.GoToNextSubState();
			}
		}
		
		StartHelpingHandIfNeeded(theGridCelColRow, index_allSections, didXOrErase);
	}
	
	
	/// <summary>
	/// Checks the gridcel against the painting bitmap and starts the helping hand if that option is
	/// on and it isn't already running. A white pixel on a full gridcel means it was painted
	/// wrongly, so the hand places an X. A non-white pixel that the player just X'd or erased, and
	/// that isn't full, means it should be painted. The selected bottom button is saved in
	/// buttonStateSave and cleared.
	/// </summary>
	void StartHelpingHandIfNeeded(Vector2 theGridCelColRow, Vector2 theIndex_AllSections, 
	                              bool didXOrErase)
	{
		if(gameplayManager.helpingHandAniIsOn == false && GlobalStuffManager.Inst.helpingHandIsOn)
		{
			Color colorOfBitmapPaintingAtThisIndex = paintingManager.GetColorOfPaintingBitmapAtThisPoint(theIndex_AllSections);
			if(colorOfBitmapPaintingAtThisIndex == Color.white && GetGridcelState_AllSections(theIndex_AllSections) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
			{
				gameplayManager.buttonStateSave = gameplayManager.sketchingButtonSelected;
				gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_NONE;
				gameplayManager.helpingHandWhatToDo = GameplayCommonStuff.HelpingHandWhatToDo.X;
				gameplayManager.StartHelpingHandAni(theGridCelColRow);
			}
			else if(colorOfBitmapPaintingAtThisIndex != Color.white && didXOrErase && GetGridcelState_AllSections(theIndex_AllSections) != GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
			{
				gameplayManager.buttonStateSave = gameplayManager.sketchingButtonSelected;
				gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_NONE;
				gameplayManager.helpingHandWhatToDo = GameplayCommonStuff.HelpingHandWhatToDo.PAINT;
				gameplayManager.StartHelpingHandAni(theGridCelColRow);
			}
		}
	}
	
	
	/// <summary>
	/// Tints only if the gridcel's all-sections state is full at the moment of the call.
	/// </summary>
	public void TintGridcelAfterADelay(Vector2 theIndex, Vector2 theIndex_AllSections)
	{
		if(GetGridcelState_AllSections(theIndex_AllSections) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
		{
			TintGridcelTowardsBitmapColor(theIndex, theIndex_AllSections);
		}
	}
	
	
	/// <summary>
	/// Re-applies the X image only if the gridcel's all-sections state is X at the moment of the
	/// call.
	/// </summary>
	public void XOutGridcelAfterADelay(Vector2 theIndex, Vector2 theIndex_AllSections)
	{
		if(GetGridcelState_AllSections(theIndex_AllSections) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X)
		{
			SetGridcelStateAndImage_CurrentSection(theIndex, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X);
		}
	}
	
	
	/// <summary>
	/// With createTheGridcels true, builds one clone per section cell and positions it; with false,
	/// reuses the existing objects. Either way, each image is set from the state at section start +
	/// (x,y), and full gridcels are tinted towards the bitmap colour.
	/// </summary>
	public void Init_ClonedGridOfGridcelPrefab(bool createTheGridcels)
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				GridcelScript clonedGridceTk2dObj;
				if(createTheGridcels)
				{
					clonedGridceTk2dObj = Instantiate(gridcelPrefab);
					gridcelsArray[x,y] = clonedGridceTk2dObj;
					Transform clonedTrans = clonedGridceTk2dObj.transform;
					clonedTrans.position = GetWorldCoordinates_OfThisGridcelIndex(x, y);
					// Parented to this object so all gridcels move with it.
					clonedGridceTk2dObj.transform.parent = this.gameObject.transform;
				}
				else
				{
					clonedGridceTk2dObj = gridcelsArray[x,y];
				}
				Vector2 index_curSection = new Vector2(x, y);
				Vector2 index_allSections = new Vector2(startingIndex.x + x,
				                                        startingIndex.y + y);
				GameplayCommonStuff.GridcelStates theState = GetGridcelState_AllSections(new Vector2(index_allSections.x, index_allSections.y));
				clonedGridceTk2dObj.SetImage(theState);
				if(theState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
				{
					TintGridcelTowardsBitmapColor(index_curSection, index_allSections);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Applies one uniform localScale to every gridcel of the section.
	/// </summary>
	public void ChangeScalesOfGridcelInnerSprites(float theNewScale)
	{
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				GridcelScript clonedGridceTk2dObj = GetGridcel(new Vector2(x, y));
				clonedGridceTk2dObj.transform.localScale = new Vector3(theNewScale, theNewScale, theNewScale);
			}
		}
	}
	
	
	/// <summary>
	/// Section-index lookup. An index at or past the section size is logged, but the array access
	/// still runs and then throws IndexOutOfRangeException, as it does for negative indices.
	/// </summary>
	public GridcelScript GetGridcel(Vector2 gridcelIndex)
	{
		if(gridcelIndex.x >= paintingManager.sectionSizeWidth || 
		   gridcelIndex.y >= paintingManager.sectionSizeHeight)
		{
			Debug.LogError("GetGridcelIndex out of bounds.  x:" + gridcelIndex.x + "  y:" + gridcelIndex.y);
		}
		return gridcelsArray[(int)gridcelIndex.x, (int)gridcelIndex.y];
	}

	
	/// <summary>
	/// Takes an all-sections index, not a section index.
	/// </summary>
	public GameplayCommonStuff.GridcelStates GetGridcelState_AllSections(Vector2 gridcelIndex)
	{
		return gridcelStatesArray[(int)gridcelIndex.x, (int)gridcelIndex.y];
	}
	
	
	public void SetGridcelState_AllSections(Vector2 gridcelIndex, GameplayCommonStuff.GridcelStates theState)
	{
		gridcelStatesArray[(int)gridcelIndex.x, (int)gridcelIndex.y] = theState;
	}
	
	
	/// <summary>
	/// Changes only the image; the stored state is left as is.
	/// </summary>
	public void SetGridcelImage_CurrentSection(Vector2 gridcelIndex, GameplayCommonStuff.GridcelStates theState)
	{
		GridcelScript gridcel = GetGridcel(gridcelIndex);
		gridcel.SetImage(theState);
	}
	
	
	/// <summary>
	/// Takes a section index and updates both the image and the state at section start + index.
	/// </summary>
	public void SetGridcelStateAndImage_CurrentSection(Vector2 gridcelIndex, GameplayCommonStuff.GridcelStates theState)
	{
		GridcelScript gridcel = GetGridcel(gridcelIndex);
		gridcel.SetImage(theState);
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		Vector2 index_allSections = new Vector2(startingIndex.x + gridcelIndex.x,
		                                        startingIndex.y + gridcelIndex.y);
		gridcelStatesArray[(int)index_allSections.x, (int)index_allSections.y] = theState;
	}
	
	
	/// <summary>
	/// Takes a section index and updates the state only; the image is left to the caller.
	/// </summary>
	public void SetGridcelState_CurrentSection(Vector2 gridcelIndex, GameplayCommonStuff.GridcelStates theState)
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		Vector2 index_allSections = new Vector2(startingIndex.x + gridcelIndex.x,
		                                        startingIndex.y + gridcelIndex.y);
		gridcelStatesArray[(int)index_allSections.x, (int)index_allSections.y] = theState;
	}
	
	
	/// <summary>
	/// Example: section (1,2) with 10×15 sections starts at all-sections index (10,30).
	/// </summary>
	public Vector2 GetStartingIndexForCurrentSection()
	{
		int startingIndexX = 0 + (int)(paintingManager.currentSection.x * paintingManager.sectionSizeWidth);
		int startingIndexY = 0 + (int)(paintingManager.currentSection.y * paintingManager.sectionSizeHeight);
		return new Vector2(startingIndexX, startingIndexY);
	}
	
	
	/// <summary>
	/// Centre of a gridcel: the pitch is size + spacing, y grows with the row index and z is always
	/// 1. Example: size 10 and spacing 1 put gridcel (3,2) at (33,22,1).
	/// </summary>
	public Vector3 GetWorldCoordinates_OfThisGridcelIndex(int x, int y)
	{
		return new Vector3((gridcelSizeWorldUnits * x) + (gridcelSpacing * x), (gridcelSizeWorldUnits * y) + (gridcelSpacing * y), 1f);
	}
	
	
	/// <summary>
	/// Rejects points outside the corner rectangle first, then searches every section gridcel with
	/// the shared hit box. The first box containing the point wins, and its section index is
	/// written to theGridcelIndex; on false, theGridcelIndex is left unchanged.
	/// </summary>
	public bool GetGridcelIndexAtWorldPoint(Vector3 worldPtToCheck, ref Vector2 theGridcelIndex)
	{
		// The corner rectangle stops at the gridcels' outer edges, so the outer half-gap that the
		// boxes would cover is rejected here.
		if(worldPtToCheck.x < upperLeftMostCornerOfGridcels.x || worldPtToCheck.x > lowerRightMostCornerOfGridcels.x)
		{
			return false;
		}
		if(worldPtToCheck.y < lowerRightMostCornerOfGridcels.y || worldPtToCheck.y > upperLeftMostCornerOfGridcels.y)
		{
			return false;
		}
		
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
        {
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
            {
				GridcelScript curGridcel = gridcelsArray[x, y];
                worldPtToCheck.z = boundsOfAGridcelToCheck.center.z;
				boundsOfAGridcelToCheck.center = curGridcel.transform.position;
                if (boundsOfAGridcelToCheck.Contains(worldPtToCheck))
                {
					theGridcelIndex.x = x;
					theGridcelIndex.y = y;
					return true;
				}
			}
		}		
		return false;
	}
	
	
	/// <summary>
	/// Screen rect of gridcel (0,0) in GUI coordinates. x is measured from the left, y from the top
	/// (Screen.height minus the screen y of its top edge), and width and height are in pixels.
	/// </summary>
	public Rect GetDimensionsOfAGridcelAtCurrentScreenRes()
	{
		
		GridcelScript test = GetGridcel(new Vector2(0f,0f));
		Bounds testBounds = ((Renderer)test.GetComponent(typeof(Renderer))).bounds;
		Vector3 min = mainCamera.WorldToScreenPoint(new Vector3(testBounds.min.x, testBounds.max.y, 0f));
		Vector3 max = mainCamera.WorldToScreenPoint(new Vector3(testBounds.max.x, testBounds.min.y, 0f));
		return new Rect(min.x, Screen.height - min.y, max.x - min.x, min.y - max.y);
	}
	
	
	/// <summary>
	/// Clamps each axis into 0..size-1; MoveGridcelCursor compares the result with its input to
	/// detect hitting an edge.
	/// </summary>
	public Vector2 ClampGridcelIndexToSectionBounds(Vector2 theGridcelIndex)
	{
		theGridcelIndex.x = Mathf.Clamp(theGridcelIndex.x, 0f, paintingManager.sectionSizeWidth - 1);
		theGridcelIndex.y = Mathf.Clamp(theGridcelIndex.y, 0f, paintingManager.sectionSizeHeight - 1);
		return theGridcelIndex;
	}
	
	
	/// <summary>
	/// Takes a section index and an all-sections index. The easel colour is turned grey and then
	/// moved 82% towards black, so a grey of 0.5 becomes 0.09. The gridcel is also set to z 0.8.
	/// </summary>
	public void TintGridcelTowardsBitmapColor(Vector2 theIndex, Vector2 theIndexOnBitmap)
	{
		Color colorToUse = paintingManager.GetColorToPaintOntoPaintingOnEasel(theIndex, theIndexOnBitmap);
		Color newColor = new Color(colorToUse.grayscale, colorToUse.grayscale, colorToUse.grayscale, 255);
		newColor = Color.Lerp(newColor, Color.black, 0.82f);
		GridcelScript curGridcel = GetGridcel(theIndex);
		curGridcel.myTk2dSprite.color = newColor;
		curGridcel.transform.position = new Vector3(curGridcel.transform.position.x, curGridcel.transform.position.y, 0.8f);
	}
	
	
	/// <summary>
	/// Paint marks. 'N' is a normal stroke step: an existing paint mark is erased and an unmarked
	/// gridcel gets one. gameplayManager.marksModeAddOrErase locks the stroke to whatever the first
	/// gridcel did (-1 erase, 1 add), so later gridcels only repeat it. 'E' and 'P' force an erase
	/// or a paint without sound, wasted paint or an undo move. Under 'N', a gridcel with an X mark
	/// is left alone.
	/// </summary>
	public void TintToMarkColor(Vector2 theIndex, Vector2 theIndex_AllSections, char forcePaintOrErase)
	{
		if((GetMarkFromMarksArray(theIndex_AllSections) == 1 && forcePaintOrErase == 'N') || forcePaintOrErase == 'E')
		{
			bool didErase = false;
			if(gameplayManager.marksModeAddOrErase == 0)
			{
				gameplayManager.marksModeAddOrErase = -1;
			}
			if(gameplayManager.marksModeAddOrErase == -1 || forcePaintOrErase == 'E')
			{
				SetMarkInMarksArray(theIndex_AllSections, 0);
				MakeGridcelShowItsMark(theIndex, theIndex_AllSections);
				didErase = true;
			}
			if(forcePaintOrErase == 'N' && didErase)
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
				// The undo move stores the mark after the change, here 0.
				undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_ErasePaint, theIndex, theIndex_AllSections, GetMarkFromMarksArray(theIndex_AllSections));
			}
		}
		else if((GetMarkFromMarksArray(theIndex_AllSections) == 0 && forcePaintOrErase == 'N') || forcePaintOrErase == 'P')
		{
			if(gameplayManager.marksModeAddOrErase == 0)
			{
				gameplayManager.marksModeAddOrErase = 1;
			}
			if(gameplayManager.marksModeAddOrErase == 1 || forcePaintOrErase == 'P')
			{
				SetMarkInMarksArray(theIndex_AllSections, 1);
				MakeGridcelShowItsMark(theIndex, theIndex_AllSections);
				if(forcePaintOrErase == 'N')
				{
					gameplayManager.wastedPaint += 1;
					DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop");
					// The undo move stores the new mark, 1.
					undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_Paint, theIndex, theIndex_AllSections, GetMarkFromMarksArray(theIndex_AllSections));
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Same scheme as TintToMarkColor for X marks (-1), with 'X' as the forced add. Under 'N', a
	/// gridcel with a paint mark is left alone, and adding counts towards numTimesAnXIsPlaced
	/// instead of wasted paint.
	/// </summary>
	public void ChangeToMarkX(Vector2 theIndex, Vector2 theIndex_AllSections, char forcePaintOrErase)
	{
		if((GetMarkFromMarksArray(theIndex_AllSections) == -1 && forcePaintOrErase == 'N') || forcePaintOrErase == 'E')
		{
			bool didErase = false;
			if(gameplayManager.marksModeAddOrErase == 0)
			{
				gameplayManager.marksModeAddOrErase = -1;
			}
			if(gameplayManager.marksModeAddOrErase == -1 || forcePaintOrErase == 'E')
			{
				SetMarkInMarksArray(theIndex_AllSections, 0);
				MakeGridcelShowItsMark(theIndex, theIndex_AllSections);
				didErase = true;
			}
			if(forcePaintOrErase == 'N' && didErase)
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
				undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_EraseX, theIndex, theIndex_AllSections, GetMarkFromMarksArray(theIndex_AllSections));
			}
		}
		else if((GetMarkFromMarksArray(theIndex_AllSections) == 0 && forcePaintOrErase == 'N') || forcePaintOrErase == 'X')
		{
			if(gameplayManager.marksModeAddOrErase == 0)
			{
				gameplayManager.marksModeAddOrErase = 1;
			}
			if(gameplayManager.marksModeAddOrErase == 1 || forcePaintOrErase == 'X')
			{
				SetMarkInMarksArray(theIndex_AllSections, -1);
				MakeGridcelShowItsMark(theIndex, theIndex_AllSections);
				if(forcePaintOrErase == 'N')
				{
					gameplayManager.numTimesAnXIsPlaced += 1;
					DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop");
					undoManager.AddMove(UndoManager.UNDOMOVETYPES.MarkMode_X, theIndex, theIndex_AllSections, GetMarkFromMarksArray(theIndex_AllSections));
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Redraws a section gridcel from its mark. 0 restores the white tint and the image for the
	/// gridcel's own state; -1 swaps in the marks-mode X sprite matching the gridcel's current X
	/// sprite variant, at the X scale; 1 shows the full sprite in marksModeColor.
	/// </summary>
	public void MakeGridcelShowItsMark(Vector2 theIndex, Vector2 theIndex_AllSections)
	{
		GridcelScript gridcel = GetGridcel(theIndex);
		if(GetMarkFromMarksArray(theIndex_AllSections) == 0)
		{
			gridcel.myTk2dSprite.color = Color.white;
			gridcel.ChangeToSpriteX();
			gridcel.ChangeToSpriteFull();
			gridcel.SetImage(gridcel.myState);
		}
		else if(GetMarkFromMarksArray(theIndex_AllSections) == -1)
		{
			gridcel.myTk2dSprite.color = Color.white;
			// Falls back to the plain marks X sprite when the gridcel's X sprite matches none of
			// the listed ones.
			int markModeX_spriteID_toUse = gridcel.myTk2dSprite.GetSpriteIdByName("marksModeX");
			if(gridcel.spriteId_x == gridcel.myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail"))
			{
				markModeX_spriteID_toUse = gridcel.myTk2dSprite.GetSpriteIdByName("marksModeX");
			}
			else if(gridcel.spriteId_x == gridcel.myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail_white15x15"))
			{
				markModeX_spriteID_toUse = gridcel.myTk2dSprite.GetSpriteIdByName    ("marksModeX_15x15");
			}
			else if(gridcel.spriteId_x == gridcel.myTk2dSprite.GetSpriteIdByName("gridcel_x_highDetail_white14x14"))
			{
				markModeX_spriteID_toUse = gridcel.myTk2dSprite.GetSpriteIdByName    ("marksModeX_14x14");
			}
			gridcel.myTk2dSprite.SetSprite(markModeX_spriteID_toUse);
			gridcel.myTk2dSprite.scale = GameplayCommonStuff.Constants.SCALE_OF_XSPRITE;
		}
		else if(GetMarkFromMarksArray(theIndex_AllSections) == 1)
		{
			gridcel.ChangeToSpriteFull();
			gridcel.myTk2dSprite.color = gameplayManager.marksModeColor;
		}
	}
	
	
	/// <summary>
	/// Takes an all-sections index; the marks code stores only -1, 0 or 1.
	/// </summary>
	public void SetMarkInMarksArray(Vector2 theIndex_AllSections, int theMark)
	{
		marksArray[(int)theIndex_AllSections.x, (int)theIndex_AllSections.y] = theMark;
	}
	
	
	public int GetMarkFromMarksArray(Vector2 theIndex_AllSections)
	{
		return marksArray[(int)theIndex_AllSections.x, (int)theIndex_AllSections.y];
	}
	
	
	/// <summary>
	/// Clears the marks of the current section only and redraws each gridcel.
	/// </summary>
	public void ResetMarkedGridcels_CurrentSection()
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				Vector2 index_curSection = new Vector2(x, y);
				Vector2 index_allSections = new Vector2(startingIndex.x + index_curSection.x,
				                                        startingIndex.y + index_curSection.y);
				SetMarkInMarksArray(index_allSections, 0);
				MakeGridcelShowItsMark(index_curSection, index_allSections);
			}
		}
	}
	
	
	/// <summary>
	/// Redraws every section gridcel from the stored marks without changing them.
	/// </summary>
	public void ShowAllMarksOnGridcels_CurrentSection()
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				Vector2 index_curSection = new Vector2(x, y);
				Vector2 index_allSections = new Vector2(startingIndex.x + index_curSection.x,
				                                        startingIndex.y + index_curSection.y);
				MakeGridcelShowItsMark(index_curSection, index_allSections);
			}
		}
	}
	
	
	
	/// <summary>
	/// World rect from the min corner of the lower-left row numberclue back to the max corner of
	/// the upper-right one.
	/// </summary>
	public Rect GetTotalWidthAndHeightOfAllGridcelsAndNumbercluebacks()
	{
		Vector3 minPtOfGridcels = new Vector3(numbercluesManager.numberclueBackRowLL.renderer.bounds.min.x,
		                                       numbercluesManager.numberclueBackRowLL.renderer.bounds.min.y,
		                                       numbercluesManager.numberclueBackRowLL.renderer.bounds.center.z);
		Vector3 maxPtOfGridcels = new Vector3(numbercluesManager.numberclueBackRowUR.renderer.bounds.max.x,
		                                       numbercluesManager.numberclueBackRowUR.renderer.bounds.max.y,
		                                       numbercluesManager.numberclueBackRowUR.renderer.bounds.center.z);
		Rect totalRect = new Rect(minPtOfGridcels.x, minPtOfGridcels.y, maxPtOfGridcels.x - minPtOfGridcels.x, maxPtOfGridcels.y - minPtOfGridcels.y);
		return totalRect;
	}
	
	
	/// <summary>
	/// World rect from the outer lower-left corner of gridcel (0,0) to the outer upper-right corner
	/// of the last gridcel, padded by half of gridcel (0,0)'s renderer size.
	/// </summary>
	public Rect GetRectEncompassingAllGridcels()
	{
		Vector2 ptFirstGridcel = (Vector2)GetGridcel(new Vector2(0f,0f)).transform.position;
		Vector2 ptLastGridcel = (Vector2)GetGridcel(new Vector2(paintingManager.sectionSizeWidth - 1, paintingManager.sectionSizeHeight - 1)).transform.position;
		Bounds gridcelBounds = GetGridcel(new Vector2(0f,0f)).renderer.bounds;
		Vector2 ptFirstGridcelAdjusted = new Vector2(ptFirstGridcel.x - gridcelBounds.size.x*0.5f, ptFirstGridcel.y - gridcelBounds.size.y*0.5f);
		Rect totalRect = new Rect(ptFirstGridcelAdjusted.x, ptFirstGridcelAdjusted.y, 
		                          ptLastGridcel.x + gridcelBounds.size.x*0.5f - ptFirstGridcelAdjusted.x,
		                          ptLastGridcel.y + gridcelBounds.size.y*0.5f - ptFirstGridcelAdjusted.y);
		return totalRect;
	}
	
	
	public void SetOpacityOfAllGridcels(float theAlpha)
	{
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				GridcelScript gs = gridcelsArray[x,y];
				gs.SetOpacity(theAlpha);
			}
		}
	}
	
	
	/// <summary>
	/// Sets only the alpha of each sprite colour and keeps its RGB, instead of going through the
	/// gridcel's SetOpacity.
	/// </summary>
	public void SetOpacityOfAllGridcels_methodB(float theAlpha)
	{
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				GridcelScript gs = gridcelsArray[x,y];
				gs.myTk2dSprite.color = new Color(gs.myTk2dSprite.color.r, gs.myTk2dSprite.color.g, gs.myTk2dSprite.color.b, theAlpha);
			}
		}
	}
	
	
	public void SetActiveOfAllGridcels(bool theActive)
	{
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				GridcelScript gs = gridcelsArray[x,y];
				gs.gameObject.SetActive(theActive);
			}
		}
	}
	
	
	/// <summary>
	/// Clears state and marks and renders each cell erased on the easel, over the whole bitmap or,
	/// when justDoCurrentSection is true, only over the section's all-sections range. Example:
	/// start (10,30) with 10×15 sections covers x 10..19 and y 30..44. The section's gridcel
	/// objects are then set to empty and their mark display is reset.
	/// </summary>
	public void SetGridcelsToEmptyStateAndThenRenderToCanvas(bool justDoCurrentSection)
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		int startingIndexToUseX = 0;
		int startingIndexToUseY = 0;
		int endingIndexX = paintingManager.paintingBitmap.width;
		int endingIndexY = paintingManager.paintingBitmap.height;
		if(justDoCurrentSection)
		{
			startingIndexToUseX = (int)startingIndex.x;
			startingIndexToUseY = (int)startingIndex.y;
			endingIndexX = startingIndexToUseX + paintingManager.sectionSizeWidth;
			endingIndexY = startingIndexToUseY + paintingManager.sectionSizeHeight;
		}
		for(int x = startingIndexToUseX; x < endingIndexX; x++)
		{
			for(int y = startingIndexToUseY; y < endingIndexY; y++)
			{
				Vector2 index_curSection = new Vector2(x, y);
				// In this loop x and y are already all-sections indices, so no section offset is
				// added.
				Vector2 index_allSections = new Vector2(index_curSection.x,
				                                        index_curSection.y);
				SetGridcelState_AllSections(index_allSections, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
				paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(index_allSections, index_allSections, true);
				
				Vector2 curGridel = new Vector2(index_allSections.x, index_allSections.y);
				SetMarkInMarksArray(curGridel, 0);
			}
		}
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				Vector2 index_curSection = new Vector2(x, y);
				SetGridcelStateAndImage_CurrentSection(index_curSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
			}
		}
		ResetMarkedGridcels_CurrentSection();
	}
	
	
	/// <summary>
	/// Sets every cell of the whole bitmap to full where the pixel isn't pure white and to empty
	/// otherwise, and renders each on the easel; gridcel images are not updated.
	/// </summary>
	public void PaintTheWholePainting()
	{
		for(int x = 0; x < paintingManager.paintingBitmap.width; x++)
		{
			for(int y = 0; y < paintingManager.paintingBitmap.height; y++)
			{
				Vector2 index = new Vector2(x, y);
				Color colorAtCurIndex = paintingManager.paintingBitmap.GetPixel(x, y);
				if(colorAtCurIndex != Color.white)
				{
					SetGridcelState_AllSections(index, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL);
				}
				else
				{
					SetGridcelState_AllSections(index, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
				}
                paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(index, index, false);
			}
		}
	}
	
	
	/// <summary>
	/// The same solve for the current section only, updating each gridcel's image together with its
	/// state.
	/// </summary>
	public void PaintTheCurrentSection()
	{
		Vector2 startingIndex = GetStartingIndexForCurrentSection();
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				Vector2 index_curSection = new Vector2(x, y);
				Vector2 index_allSections = new Vector2(startingIndex.x + index_curSection.x,
				                                        startingIndex.y + index_curSection.y);
				Color colorAtCurIndex = paintingManager.paintingBitmap.GetPixel((int)index_allSections.x, (int)index_allSections.y);
				if(colorAtCurIndex != Color.white)
				{
					SetGridcelStateAndImage_CurrentSection(index_curSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL);
				}
				else
				{
					SetGridcelStateAndImage_CurrentSection(index_curSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
				}
				paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(index_allSections, index_allSections, false);
			}
		}
	}
	
	
	/// <summary>
	/// Counts non-white bitmap pixels, which is how many cells the solution fills.
	/// </summary>
	public int GetTotalNumberOfFullGridcels()
	{
		int numFull = 0;
		for(int y = 0; y < paintingManager.paintingBitmap.height; y++)
		{
			for(int x = 0; x < paintingManager.paintingBitmap.width; x++)
			{
				Color colorAtCurIndex = paintingManager.paintingBitmap.GetPixel(x, y);
				if(colorAtCurIndex != Color.white)
				{
					numFull++;
				}
			}
		}
		return numFull;
	}
	
	
	/// <summary>
	/// Screen pixels between the right edge of gridcel 0 and the left edge of gridcel 1 at the
	/// default spacing: the viewport x difference times Screen.width. Example: a difference of
	/// 0.0008 on a 1000-pixel-wide screen gives 0.8 pixels.
	/// </summary>
	public float GetNumberOfPixelsOfGapSpaceBetweenGridcels_Default()
	{
		Vector3 pt1 = GetWorldCoordinates_OfThisGridcelIndex(0, 0);
		pt1.x += gridcelSizeWorldUnits * 0.5f;
		Vector3 pt1_ViewportZero2 = gameplayManager.mainTk2dCamera.camera.WorldToViewportPoint(pt1);
		
		Vector3 pt2 = GetWorldCoordinates_OfThisGridcelIndex(1, 0);
		pt2.x -= gridcelSizeWorldUnits * 0.5f;
		Vector3 pt2_ViewportZero2 = gameplayManager.mainTk2dCamera.camera.WorldToViewportPoint(pt2);
		
		float numPixelsOfGapSpace = (pt2_ViewportZero2.x - pt1_ViewportZero2.x) * Screen.width;
		return numPixelsOfGapSpace;
	}
	
	
	/// <summary>
	/// Measured from the actual sprite bounds of gridcels (0,0) and (1,0), so it follows any
	/// scaling.
	/// </summary>
	public float GetCurrentGridcelGapSize_WorldUnits()
	{
		GridcelScript gridceltk2d_00 = GetGridcel(new Vector2(0,0));
		GridcelScript gridceltk2d_10 = GetGridcel(new Vector2(1,0));
		float rightEdgeOfLeftGridcel = gridceltk2d_00.myTk2dSprite.renderer.bounds.max.x;
		float leftEdgeOfRIghtGrdicel = gridceltk2d_10.myTk2dSprite.renderer.bounds.min.x;
		return leftEdgeOfRIghtGrdicel - rightEdgeOfLeftGridcel;
	}
	
	
	/// <summary>
	/// Below one pixel of gap, gridcels switch textures: 1 for gaps over half a pixel, 2 for half a
	/// pixel or less, 0 otherwise. The 0.8-pixel example gives 1. Existing dividers are found by
	/// name, and their thickness axis is rescaled with GetThicknessForDividers.
	/// </summary>
	public void ChangeGridcelTexturesToBiggerGapsIfNeeded_AndSetDividersThickness()
	{
		float numPixelsInGapBetweenGridcels = GetNumberOfPixelsOfGapSpaceBetweenGridcels_Default();
		print("numPixelsInGapBetweenGridcels_default:" + numPixelsInGapBetweenGridcels);
		int biggerGapsNum = 0;
		if(numPixelsInGapBetweenGridcels < 1)
		{
			if(numPixelsInGapBetweenGridcels > 0.5f)
			{
				biggerGapsNum = 1;
			}
			else
			{
				biggerGapsNum = 2;
			}
		}
		for(int x = 0; x < paintingManager.sectionSizeWidth; x++)
		{
			for(int y = 0; y < paintingManager.sectionSizeHeight; y++)
			{
				Vector2 index = new Vector2(x, y);
				GridcelScript curGridceltk2d = GetGridcel(index);
				curGridceltk2d.ChangeTextures(biggerGapsNum);
			}
		}
		
		float divThickness = GetThicknessForDividers();
		for(int i = 0; i < dividersHolder.transform.childCount; i++)
		{
			Transform t = dividersHolder.transform.GetChild(i);
			GameObject go = t.gameObject;
			tk2dSprite tk2dSprite1 = go.GetComponent(typeof(tk2dSprite)) as tk2dSprite;
			if(tk2dSprite1.name == "colDivider")
			{
				tk2dSprite1.scale = new Vector3(divThickness, tk2dSprite1.scale.y, tk2dSprite1.scale.z);
			}
			else if(tk2dSprite1.name == "rowDivider")
			{
				tk2dSprite1.scale = new Vector3(tk2dSprite1.scale.x, divThickness, tk2dSprite1.scale.z);
			}
		}
	}

	/// <summary>
	/// Creates column lines, then row lines, for the current section. The interval is 5 when the
	/// size is a multiple of 5, when fives are forced, or when the size isn't a multiple of 4;
	/// otherwise it is 4. The count is size/interval - 1, so no line lands on the outer edge.
	/// Forced fives add one when the size isn't a multiple of 5, and sizes that are multiples of
	/// neither use size/5, or none below 8. Examples: width 20 gives lines after columns 4, 9 and
	/// 14; width 12 after 3 and 7; width 13 after 4 and 9.
	/// </summary>
	public void Create_Dividers()
	{
		float divThickness = GetThicknessForDividers();
		int numColDivs = 0;
		int colsDivInterval = 0;
		Color32 colColor = new Color32(0, 0, 0, 0);
		Color32 rowColor = new Color32(0, 0, 0, 0);
		if(paintingManager.sectionSizeWidth % 5 == 0 || GlobalStuffManager.Inst.forceDividersOfFive || paintingManager.sectionSizeWidth % 4 != 0)
		{
			colsDivInterval = 5;
			numColDivs = paintingManager.sectionSizeWidth / 5;
			numColDivs -= 1;
			if(GlobalStuffManager.Inst.forceDividersOfFive && paintingManager.sectionSizeWidth % 5 > 0)
			{
				numColDivs += 1;
			}
			if(paintingManager.sectionSizeWidth % 5 != 0 && paintingManager.sectionSizeWidth % 4 != 0 && GlobalStuffManager.Inst.forceDividersOfFive == false)
			{
				numColDivs = paintingManager.sectionSizeWidth / 5;
				if(paintingManager.sectionSizeWidth < 8)
				{
					numColDivs = 0;
				}
			}
			// Five-interval lines and four-interval lines get different colours.
			colColor = new Color32(255, 60, 60, 255);
		}
		else
		{
			colsDivInterval = 4;
			numColDivs = paintingManager.sectionSizeWidth / 4;
			numColDivs -= 1;
			colColor = new Color32(4, 70, 255, 255);
		}
		for(int i = 1; i <= numColDivs; i++)
		{
			GameObject divObj = Instantiate(dividerPrefab);
			divObj.transform.parent = dividersHolder.transform;
			divObj.name = "colDivider";
			tk2dSprite divObjTk2d = divObj.GetComponent(typeof(tk2dSprite)) as tk2dSprite;
			// Length in gridcel sizes: every row plus the gaps between rows. Example: 15 rows,
			// spacing 1 and size 10 give 15 + 1.4 = 16.4.
			float heightToUse = paintingManager.sectionSizeHeight;
			heightToUse += (paintingManager.sectionSizeHeight-1) * (gridcelSpacing / gridcelSizeWorldUnits);
			divObjTk2d.scale = new Vector3(divThickness, heightToUse, divObjTk2d.scale.z);
			// The line starts at the centre of the bottom gridcel of the column before it and
			// moves up by half its own height. It then moves right and down by half a gridcel and
			// half a gap, into the gap after that column.
			divObj.transform.position = GetWorldCoordinates_OfThisGridcelIndex((colsDivInterval * i)-1, 0);
			divObj.transform.Translate(new Vector3(0f, divObjTk2d.renderer.bounds.size.y*0.5f, -0.1f));
			divObj.transform.Translate(new Vector3(gridcelSizeWorldUnits * 0.5f + gridcelSpacing * 0.5f, -gridcelSizeWorldUnits * 0.5f - gridcelSpacing * 0.5f, 0f));
			divObj.GetComponent<tk2dSprite>().color = colColor;
		}

		numColDivs = 0;
		colsDivInterval = 0;
		if(paintingManager.sectionSizeHeight % 5 == 0 || GlobalStuffManager.Inst.forceDividersOfFive || paintingManager.sectionSizeHeight % 4 != 0)
		{
			colsDivInterval = 5;
			numColDivs = paintingManager.sectionSizeHeight / 5;
			numColDivs -= 1;
			if(GlobalStuffManager.Inst.forceDividersOfFive && paintingManager.sectionSizeHeight % 5 > 0)
			{
				numColDivs += 1;
			}
			if(paintingManager.sectionSizeHeight % 5 != 0 && paintingManager.sectionSizeHeight % 4 != 0 && GlobalStuffManager.Inst.forceDividersOfFive == false)
			{
				numColDivs = paintingManager.sectionSizeHeight / 5;
				if(paintingManager.sectionSizeHeight < 8)
				{
					numColDivs = 0;
				}
			}
			rowColor = new Color32(255, 60, 60, 255);
		}
		else
		{
			colsDivInterval = 4;
			numColDivs = paintingManager.sectionSizeHeight / 4;
			numColDivs -= 1;
			rowColor = new Color32(4, 70, 255, 255);
		}
		for(int i = 1; i <= numColDivs; i++)
		{
			GameObject divObj = Instantiate(dividerPrefab);
			divObj.transform.parent = dividersHolder.transform;
			divObj.name = "rowDivider";
			tk2dSprite tk2dSpriteDiv = divObj.GetComponent(typeof(tk2dSprite)) as tk2dSprite;
			float widthToUse = paintingManager.sectionSizeWidth;
			widthToUse += (paintingManager.sectionSizeWidth-1) * (gridcelSpacing / gridcelSizeWorldUnits);
			tk2dSpriteDiv.scale = new Vector3(widthToUse, divThickness, tk2dSpriteDiv.scale.z);
			// Row lines are counted from the top row down. Example: 15 rows and i = 1 start from
			// row 14 - 5 = 9, then move up half a gridcel and half a gap into the gap above row 9,
			// leaving the top five rows above the line.
			int fixForRowNumber = paintingManager.sectionSizeHeight-1;
			int rowNumberToPlaceOn = fixForRowNumber - (colsDivInterval * i);
			divObj.transform.position = GetWorldCoordinates_OfThisGridcelIndex(0, rowNumberToPlaceOn);
			divObj.transform.Translate(new Vector3(tk2dSpriteDiv.renderer.bounds.size.x*0.5f, 0f, -0.1f));
			divObj.transform.Translate(new Vector3(-gridcelSizeWorldUnits * 0.5f, gridcelSizeWorldUnits * 0.5f + gridcelSpacing * 0.5f, 0f));
			divObj.GetComponent<tk2dSprite>().color = rowColor;
		}
	}
	
	
	/// <summary>
	/// Lines are thicker when the gaps are smaller on screen: 0.13 of the spacing at one pixel or
	/// more, 0.18 from half a pixel, 0.22 below that.
	/// </summary>
	public float GetThicknessForDividers()
	{
		float divThickness = 0f;
		float numPixelsOfDefaultGap = GetNumberOfPixelsOfGapSpaceBetweenGridcels_Default();
		
		if(numPixelsOfDefaultGap >= 1f)
		{
			divThickness = gridcelSpacing * 0.13f;
		}
		else if(numPixelsOfDefaultGap >= 0.5f)
		{
			divThickness = gridcelSpacing * 0.18f;
		}
		else
		{
			divThickness = gridcelSpacing * 0.22f;
		}
		return divThickness;		
	}
	

	public void SetOpacityOfAllDividers(float theAlpha)
	{
		for(int i = 0; i < dividersHolder.transform.childCount; i++)
		{
			Transform t = dividersHolder.transform.GetChild(i);
			GameObject go = t.gameObject;
			tk2dSprite tk2dSprite1 = go.GetComponent(typeof(tk2dSprite)) as tk2dSprite;
			tk2dSprite1.color = new Color(tk2dSprite1.color.r, tk2dSprite1.color.g, tk2dSprite1.color.b, theAlpha);
		}
	}


	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount and the child indices stay
	/// stable during the loop.
	/// </summary>
	public void DestroyAllDividers()
	{
		for(int i = 0; i < dividersHolder.transform.childCount; i++)
		{
			Transform t = dividersHolder.transform.GetChild(i);
			GameObject go = t.gameObject;
			Destroy(go);
		}
	}
	
	
	/// <summary>
	/// Uses the click sound ('c') for a mouse CLICK or a controller SINGLEFIRE and the drag sound
	/// ('d') otherwise. A call less than 0.02 s after the previous one is silent, and every call
	/// restarts that timer, so a burst of rapid calls plays only its first. A click plays a random
	/// splat at 0.35 plus a bubble; a drag plays a quieter bubble plus a gurgle.
	/// </summary>
	private void PlayPaintSplatSound()
	{
		char whichSound;
		if(clickOrDrag == GameplayCommonStuff.ClickOrDragOnGridcelsType.CLICK || gridcelCursorFirebuttonType == GameplayCommonStuff.GridcelCursorFireButtonType.SINGLEFIRE)
		{
			whichSound = 'c';
		}
		else
		{
			whichSound = 'd';
		}
		
		// The int overload of Random.Range excludes its upper bound, so these pick 0 or 1.
		int subSound = UnityEngine.Random.Range(0,2);
		int subSound2 = UnityEngine.Random.Range(0,2);
		float curTime = Time.time;
		float curTimeM = curTime - timeSincePlayingPaintSplatSound;
		if(curTimeM > 0.02f)
		{
			if(whichSound == 'c')
			{
				switch(subSound)
				{
				case 0:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_splat2",0.35f);
					break;
				case 1:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_splat3",0.35f);
					break;
				}
			}
			if(whichSound == 'c' || whichSound == 'd')
			{
				float volScale = 1f;
				// Drag bubbles play at 0.3 to 0.5 volume.
				if(clickOrDrag == GameplayCommonStuff.ClickOrDragOnGridcelsType.DRAG)
				{
					volScale = 0.3f + UnityEngine.Random.Range(0f,0.2f);
				}
				
				int soundToPlayInClickOrDragBubbleRange;
				// The bubble comes from 0..3 for a CLICK and from 4..7, the pitched-down set,
				// otherwise. Example: a SINGLEFIRE press while clickOrDrag is still NONE plays a
				// splat and a pitched-down bubble at full volume.
				if(clickOrDrag == GameplayCommonStuff.ClickOrDragOnGridcelsType.CLICK)
				{
					soundToPlayInClickOrDragBubbleRange = UnityEngine.Random.Range(0, 4);
				}
				else
				{
					soundToPlayInClickOrDragBubbleRange = UnityEngine.Random.Range(4, 8);
				}
				switch(soundToPlayInClickOrDragBubbleRange)
				{
				case 0:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble1",volScale);
					break;
				case 1:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble1b",volScale);
					break;
				case 2:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble2",volScale);
					break;
				case 3:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble2b",volScale);
					break;
				case 4:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble1-pitchDown",volScale);
					break;
				case 5:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble1b-pitchDown",volScale);
					break;
				case 6:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble2-pitchDown",volScale);
					break;
				case 7:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("bubble2b-pitchDown",volScale);
					break;
				}
			}
			if(whichSound == 'd')
			{
				// Gurgle volume ranges from 0.4 to 0.87.
				float volScale2 = 0.4f + UnityEngine.Random.Range(0f,0.47f);
				switch(subSound2)
				{
				case 0:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("gurgle1",volScale2);
					break;
				case 1:
					DarkTonic.MasterAudio.MasterAudio.PlaySound("gurgle2",volScale2);
					break;
				}
			}
		}
		timeSincePlayingPaintSplatSound = curTime;
	}
	
	
	/// <summary>
	/// Handles the controller paint and X buttons. Releasing the button that started the stroke
	/// ends it; only a paint release sets liftedFinger. A new press resets the stroke, selects
	/// brush or X, acts once on the cursor gridcel as SINGLEFIRE, and saves the mode that gridcel
	/// chose so REPEATEDFIRE moves can restore it.
	/// </summary>
	private void UpdateGameControllerButtonInput()
	{
		if(gridcelCursor.activeSelf == false)
		{return;}
		if(gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NONE)
		{return;}
		if(GlobalStuffManager.Inst.inputsEnabled == false)
		{return;}
		if(playerActionsZalvozo.SelectOrPaint.WasReleased && buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.PAINT)
		{
			gameplayManager.liftedFinger = true;
			gameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
			gameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
			buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.NONE;
			gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.NONE;
			gameplayManager.marksModeAddOrErase = 0;
		}
		else
		{
			if(playerActionsZalvozo.PlaceX.WasReleased && buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.X)
			{
				gameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
				gameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
				buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.NONE;
				gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.NONE;
				gameplayManager.marksModeAddOrErase = 0;
			}
			else
			{	
				// ResetVarsAfterPainting runs first so the new stroke's mode is decided by this
				// gridcel alone.
				if(playerActionsZalvozo.SelectOrPaint.WasPressed)
				{
					ResetVarsAfterPainting();
					buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.PAINT;
					gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.SINGLEFIRE;
					gameplayManager.BrushButtonClicked(false);
					DoSomethingToGridcelTouched_Step1(gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK);
					brushPaintModeSaveForControllerButtonHeldIn = gameplayManager.brushPaintMode;
				}
				else if(playerActionsZalvozo.PlaceX.WasPressed)
				{
					ResetVarsAfterPainting();
					buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.X;
					gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.SINGLEFIRE;
					gameplayManager.XButtonClicked(false);
					DoSomethingToGridcelTouched_Step1(gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK);
					xPaintModeSaveForControllerButtonHeldIn = gameplayManager.xPaintMode;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Moves the controller cursor one gridcel. For HORIZONTALANDVERTICAL each axis counts only
	/// past 0.3, so (0.5, 0.2) moves right only and (0.5, -0.6) moves right and down. With the
	/// stroke's button held and no edge hit, the new gridcel is painted 0.05 s later through the
	/// coroutine and the stroke becomes REPEATEDFIRE. A plain move plays a tick at volume 0.02.
	/// </summary>
	public void MoveGridcelCursor(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		if(gridcelCursor.activeSelf == false)
		{return;}
		if(moveType == GameplayCommonStuff.InputMoveDirections.NONE)
		{return;}
		if(gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NONE)
		{return;}
		if(GlobalStuffManager.Inst.inputsEnabled == false)
		{return;}
		
		Vector2 gridcelCursorDir = new Vector2(0f, 0f);
		switch(moveType)
		{
		case GameplayCommonStuff.InputMoveDirections.HORIZONTAL:
			if(xAxisVal > 0f)
			{
				gridcelCursorDir.x = 1f;
			}
			else
			{
				gridcelCursorDir.x = -1f;
			}
			break;
		case GameplayCommonStuff.InputMoveDirections.VERTICAL:
			if(yAxisVal > 0f)
			{
				gridcelCursorDir.y = 1f;
			}
			else
			{
				gridcelCursorDir.y = -1f;
			}
			break;
		case GameplayCommonStuff.InputMoveDirections.HORIZONTALANDVERTICAL:
			if(Mathf.Abs(xAxisVal) > 0.3f)
			{
				if(xAxisVal > 0f)
				{
					gridcelCursorDir.x = 1f;
				}
				else
				{
					gridcelCursorDir.x = -1f;
				}
			}
			if(Mathf.Abs(yAxisVal) > 0.3f)
			{
				if(yAxisVal > 0f)
				{
					gridcelCursorDir.y = 1f;
				}
				else
				{
					gridcelCursorDir.y = -1f;
				}
			}
			break;
		}
		
		Vector2 gridcelToMoveTo = new Vector2(gridcelCursorCurGridcel.x, gridcelCursorCurGridcel.y);
		gridcelToMoveTo += gridcelCursorDir;
		
		Vector2 clampedGridcelToMoveTo = ClampGridcelIndexToSectionBounds(gridcelToMoveTo);
		bool gridcelCursorHitOtherEdgeOfSection = false;
		// Clamping changed the target, so the cursor was already at an edge; it stays put, and the
		// tween below runs to the same gridcel.
		if(clampedGridcelToMoveTo != gridcelToMoveTo)
		{
			gridcelCursorHitOtherEdgeOfSection = true;
		}
		else
		{
			gridcelCursorCurGridcel = clampedGridcelToMoveTo;
		}
		
		Vector3 wsCoordToMoveTo = GetWorldCoordinates_OfThisGridcelIndex((int)gridcelCursorCurGridcel.x, (int)gridcelCursorCurGridcel.y);
		wsCoordToMoveTo = wsCoordToMoveTo + (new Vector3(0f, 0f, -4f));
		moveGridcelCursorTween.ChangeStartValue(gridcelCursor.transform.localPosition);
		moveGridcelCursorTween.ChangeEndValue(wsCoordToMoveTo);
		moveGridcelCursorTween.Play();
		
		bool didSomethingWithGridcel = false;

		bool vgPaintBtnIsDown = false;
		bool vgXBtnIsDown = false;
		
		if(GlobalStuffManager.Inst.useVirtualGamepad)
		{
			if(vg_paintBtn.downStateGO.activeSelf)
			{
				vgPaintBtnIsDown = true;
			}
			else if(vg_xBtn.downStateGO.activeSelf)
			{
				vgXBtnIsDown = true;
			}
		}
		
		
		// Continuing needs the held button and a stroke that began with that same button; holding
		// X during a paint stroke does nothing here.
		if(playerActionsZalvozo.SelectOrPaint.IsPressed || vgPaintBtnIsDown)
		{
			if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.PAINT)
			{
				if(gridcelCursorHitOtherEdgeOfSection == false)
				{
					didSomethingWithGridcel = true;
					gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.REPEATEDFIRE;
					StartCoroutine(DoSomethingToGridcelTouched_Step1_ContinuousControllerPainting(0.05f, gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK));
				}
			}
		}
		if(playerActionsZalvozo.PlaceX.IsPressed || vgXBtnIsDown)
		{
			if(buttonTypeOfInitialPainting == GameplayCommonStuff.GridcelPaintingButtonType.X)
			{
				if(gridcelCursorHitOtherEdgeOfSection == false)
				{
					didSomethingWithGridcel = true;
					gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.REPEATEDFIRE;
					StartCoroutine(DoSomethingToGridcelTouched_Step1_ContinuousControllerPainting(0.05f, gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK));
				}
			}
		}
		if(didSomethingWithGridcel == false && gridcelCursorHitOtherEdgeOfSection == false)
		{
			DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop", 0.02f);
		}
	}

	
	/// <summary>
	/// Sets the cursor to gridcel (0,0) directly at z -1, without the tween; moves use z -3.
	/// </summary>
	public void SetGridcelCursorToXZeroYZero()
	{
		gridcelCursorCurGridcel.x = 0;
		gridcelCursorCurGridcel.y = 0;
		Vector3 wsCoordToMoveTo = GetWorldCoordinates_OfThisGridcelIndex((int)gridcelCursorCurGridcel.x, (int)gridcelCursorCurGridcel.y);
		wsCoordToMoveTo.z = -1f;
		gridcelCursor.transform.localPosition = wsCoordToMoveTo;
	}
	
	
	/// <summary>
	/// Polls the on-screen arrow, paint and X buttons each frame. Only one arrow counts, checked in
	/// the order left, right, up, down. Example: a press at time 0 moves at once; held, the next
	/// move comes after more than 0.25 s, then whenever more than 0.15 s have passed since the last
	/// move. Releasing every arrow clears the timers, so the next press moves at once again.
	/// </summary>
	public void UpdateVirtualGamepadButtons()
	{
		if(gridcelCursor.activeSelf == false)
		{return;}
		if(gameplayManager.gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NONE)
		{return;}
		if(GlobalStuffManager.Inst.inputsEnabled == false)
		{return;}
		
		bool vg_dirBtnPressed = false;
		GameplayCommonStuff.InputMoveDirections vg_vals_inputMoveDirs = GameplayCommonStuff.InputMoveDirections.NONE;
		Vector2 vg_vals_vals = new Vector2(0f,0f);
		if(arrowLeftBtn.downStateGO.activeSelf)
		{
			vg_vals_inputMoveDirs = GameplayCommonStuff.InputMoveDirections.HORIZONTAL;
			vg_vals_vals.x = -1f;
			vg_dirBtnPressed = true;
		}
		else if(arrowRightBtn.downStateGO.activeSelf)
		{
			vg_vals_inputMoveDirs = GameplayCommonStuff.InputMoveDirections.HORIZONTAL;
			vg_vals_vals.x = 1f;
			vg_dirBtnPressed = true;
		}
		else if(arrowUpBtn.downStateGO.activeSelf)
		{
			vg_vals_inputMoveDirs = GameplayCommonStuff.InputMoveDirections.VERTICAL;
			vg_vals_vals.y = 1f;
			vg_dirBtnPressed = true;
		}
		else if(arrowDownBtn.downStateGO.activeSelf)
		{
			vg_vals_inputMoveDirs = GameplayCommonStuff.InputMoveDirections.VERTICAL;
			vg_vals_vals.y = -1f;
			vg_dirBtnPressed = true;
		}
		
		bool firstDir = false;
		if(vg_dirBtnPressed && inputAxisOn_startTime == 0f)
		{
			inputAxisOn_startTime = Time.time;
			inputAxisRepeatMove_startTime = Time.time;
			firstDir = true;
		}
		if(vg_dirBtnPressed && inputAxisOn_startTime > 0f)
		{
			if(firstDir)
			{
				MoveGridcelCursor(vg_vals_inputMoveDirs, vg_vals_vals.x, vg_vals_vals.y);
				DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop", 0.22f);
			}
			var timeSinceMovStarted_horiz = Time.time - inputAxisRepeatMove_startTime;
			
			if(firstDir == false && timeSinceMovStarted_horiz >= moveDelaySpeed_gridCelCursor)
			{
				bool doGridcelCursorMove_Horiz = false;
				if(didFirstDelay == false)
				{
					if(timeSinceMovStarted_horiz > moveDelaySpeedFirstDelay_gridCelCursor)
					{
						doGridcelCursorMove_Horiz = true;
						didFirstDelay = true;
					}
				}
				else
				{
					if(timeSinceMovStarted_horiz > moveDelaySpeed_gridCelCursor)
					{
						doGridcelCursorMove_Horiz = true;
					}
				}
				if(doGridcelCursorMove_Horiz)
				{
					inputAxisRepeatMove_startTime = Time.time;
					MoveGridcelCursor(vg_vals_inputMoveDirs, vg_vals_vals.x, vg_vals_vals.y);
				}
			}
		}
		if(vg_vals_inputMoveDirs == GameplayCommonStuff.InputMoveDirections.NONE)
		{
			inputAxisOn_startTime = 0f;
			didFirstDelay = false;
		}
		
		// Paint and X act once per press, on the frame the button's down state first appears.
		if(vg_paintBtn.downStateGO.activeSelf)
		{
			if(vg_paintBtn_isDown == false)
			{
				vg_paintBtn_isDown = true;
				DoVirtualGamepadPaintButtonPress();
			}
		}
		else
		{
			vg_paintBtn_isDown = false;
		}
		
		if(vg_xBtn.downStateGO.activeSelf)
		{
			if(vg_xBtn_isDown == false)
			{
				vg_xBtn_isDown = true;
				DoVirtualGamepadXButtonPress();
			}
		}
		else
		{
			vg_xBtn_isDown = false;
		}
	}
	
	
	/// <summary>
	/// Works like a controller paint press, but selects the brush directly instead of through
	/// BrushButtonClicked.
	/// </summary>
	public void DoVirtualGamepadPaintButtonPress()
	{
		ResetVarsAfterPainting();
		buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.PAINT;
		gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.SINGLEFIRE;
		gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH;
		DoSomethingToGridcelTouched_Step1(gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK);
		brushPaintModeSaveForControllerButtonHeldIn = gameplayManager.brushPaintMode;
	}
	
	
	public void DoVirtualGamepadXButtonPress()
	{
		ResetVarsAfterPainting();
		buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.X;
		gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.SINGLEFIRE;
		gameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_X;
		DoSomethingToGridcelTouched_Step1(gridcelCursorCurGridcel, GameplayCommonStuff.ControlTypes.JOYSTICK);
		xPaintModeSaveForControllerButtonHeldIn = gameplayManager.xPaintMode;
	}
	
	
	/// <summary>
	/// Restores the repeat delays and timers and forces every virtual button to its up look, so no
	/// button stays held across the reset.
	/// </summary>
	public void ResetVirtualGamepadButtonStates()
	{
		inputAxisOn_startTime = 0f;
		inputAxisRepeatMove_startTime = 0f;
		moveDelaySpeed_gridCelCursor = 0.15f;
		moveDelaySpeedFirstDelay_gridCelCursor = 0.25f;
		horizAxis = 0f;
		vertAxis = 0f;
		didFirstDelay = false;
		
		arrowLeftBtn.upStateGO.SetActive(true);
		arrowLeftBtn.downStateGO.SetActive(false);
		arrowRightBtn.upStateGO.SetActive(true);
		arrowRightBtn.downStateGO.SetActive(false);
		arrowUpBtn.upStateGO.SetActive(true);
		arrowUpBtn.downStateGO.SetActive(false);
		arrowDownBtn.upStateGO.SetActive(true);
		arrowDownBtn.downStateGO.SetActive(false);
		vg_paintBtn.upStateGO.SetActive(true);
		vg_paintBtn.downStateGO.SetActive(false);
		vg_xBtn.upStateGO.SetActive(true);
		vg_xBtn.downStateGO.SetActive(false);
		vg_paintBtn_isDown = false;
		vg_xBtn_isDown = false;
	}
	
	
	/// <summary>
	/// Mobile touch at PRO/MASTER. With all fingers up, the view snaps back if the pinch is below
	/// valToSnapAt; otherwise the zoom is kept and the zoom-layout buttons are shown, then
	/// per-touch state is cleared. More than two touches cancel, and any touch outside the viewport
	/// skips the frame. Two touches pinch-zoom. One touch with zoom on may pan, paint with a tap,
	/// or paint with press-and-hold.
	/// </summary>
	private void UpdateMultitouchStuff()
	{
		if(Input.GetMouseButtonUp(0) && paintedAtLeastOneGridcelOnce)
		{
			gameplayManager.liftedFinger = true;
		}
		
		if(Input.touchCount == 0)
		{
			if(oneTouchOrMoreIsOnScreen)
			{
				if(valForPinchZeroToOne < valToSnapAt)
				{
					SnapBackToFullScreenNoZoom();
				}
				else
				{
					gameplayManager.ShowOrHideButtons(true);
					gameplayManager.dimensionsLabel.gameObject.SetActive(true);
					gameplayManager.MoveButtonsForZoomMode('Z');
					gameplayManager.paintingTitleLabel.gameObject.SetActive(false);
				}
			}
			oneTouchOrMoreIsOnScreen = false;
			fingerFromPinchZoomIsStillTouching = false;
			
			panModeIsOn = false;
			prevFrameScreenTouchPos_forPanning.x = -9999f;
			prevFrameScreenTouchPos_forPanning.y = -9999f;
			
			firstGridcelPressedOfPressOnAGridcel = new Vector2(-9999f, -9999f);
			pressedOnAGridcelLongEnoughToPaint = false;
			timePressedOnTheFirstGridcel = 0f;
			framesCountedWhileOneTouchIsOnScreen = 0;
			
			initialPinchCenterHasBeenSet = false;
			
			ResetVarsAfterPainting();
		}
		else
		{
			oneTouchOrMoreIsOnScreen = true;
			
			// More than two fingers cancel any hold, tap or pan in progress.
			if(Input.touchCount > 2)
			{
				Reset_ZoomModePainting_Stuff();
				return;
			}
			
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				Vector3 touchPt = gameplayManager.mainCamera.ScreenToViewportPoint(t.position);
				// Any touch on or beyond the viewport edge makes this frame's touch input ignored.
				if(touchPt.x <= 0f || touchPt.x >= 1f)
				{
					return;
				}
				if(touchPt.y <= 0f || touchPt.y >= 1f)
				{
					return;
				}
			}
				
			// fingerFromPinchZoomIsStillTouching stays true until all fingers lift, so the finger
			// left over after a pinch can pan but neither taps nor holds to paint.
			if(Input.touchCount == 2)
			{
				if(GlobalStuffManager.Inst.IsZoomingConsideredOn() == false)
				{
					return;
				}
				
				fingerFromPinchZoomIsStillTouching = true;
				if(GlobalStuffManager.Inst.IsZoomingConsideredOn() == true)
				{
					UpdateMultitouchZoom();
				}
			}
			else if(Input.touchCount == 1 && GlobalStuffManager.Inst.IsZoomingConsideredOn() == true)
			{
				framesCountedWhileOneTouchIsOnScreen++;
				
				Vector2 mouseOverGridcelIndex = new Vector2();
				Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
				bool curTouchIsOverAGridcel = GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex);
				// A touch that is off the grid and hasn't landed on a gridcel yet pans in the zoom
				// layout, unless it is over the bottom buttons.
				if(curTouchIsOverAGridcel == false && 
					firstGridcelPressedOfPressOnAGridcel == new Vector2 (-9999f,-9999f) && 
					gameplayManager.buttonsAtBottomOfScreenForZoomMode && 
					gameplayManager.buttonsAtBottomOfScreenForZoomMode)
				{
					if(IsPointInsideButtonsAtBottomOfScreen(Input.mousePosition))
					{
						Reset_ZoomModePainting_Stuff();
						return;
					}
					
					Touch panTouch = Input.GetTouch(0);
					if(panTouch.phase == TouchPhase.Moved || panTouch.phase == TouchPhase.Stationary)
					{
						panModeIsOn = true;
						UpdateZoomModePanning();
					}
					else
					{
						Reset_ZoomModePainting_Stuff();
					}
					return;
				}
				Touch t = Input.GetTouch(0);
				// A touch ending within timeForPressToCount of its first press on a gridcel is a
				// tap; it paints through ZoomModeTappingToPaint unless it came out of a pinch.
				if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					if(Time.timeSinceLevelLoad - timeOfFirstPress < timeForPressToCount && fingerFromPinchZoomIsStillTouching == false)
					{
						ZoomModeTappingToPaint();
						Reset_ZoomModePainting_Stuff();
						return;
					}
				}					
				if(panModeIsOn)
				{
					if(IsPointInsideButtonsAtBottomOfScreen(Input.mousePosition))
					{
						Reset_ZoomModePainting_Stuff();
						return;
					}
					UpdateZoomModePanning();
				}
				else
				{
					if(fingerFromPinchZoomIsStillTouching == false)
					{
						if(GlobalStuffManager.Inst.IsZoomingConsideredOn() == true)
						{
							UpdateZoomModePainting();
						}
					}
					else
					{
						return;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Pinch zoom. While the stored positions are still (-9999,-9999), they are filled one touch
	/// per frame and progress is set to 0. diff is the previous spread minus the current one, so
	/// spreading the fingers raises valForPinchZeroToOne by 0.003 per pixel, clamped to 0..1. The
	/// eased value lerps the zoom from zoomFactorSave to maxZoomFactor. On a pinch's first measured
	/// frame diff is forced to 0, and the centre is clamped to the grid's screen rectangle and
	/// stored with the camera's screen point.
	/// </summary>
	private void UpdateMultitouchZoom()
	{
		prevFrameScreenTouchPos_forPanning = new Vector2 (-9999f,-9999f);
		
		Touch touchZero = Input.GetTouch(0);
		Touch touchOne = Input.GetTouch(1);
		// One finger lifting ends this pinch, and the remaining finger pans.
		if(touchZero.phase == TouchPhase.Ended || touchOne.phase == TouchPhase.Ended)
		{
			initialPinchCenterHasBeenSet = false;
			panModeIsOn = true;
			return;
		}
		
		
		if(prevFrameScreenTouchPosZero_forZooming == new Vector2(-9999f, -9999f))
		{
			valForPinchZeroToOne = 0f;
			prevFrameScreenTouchPosZero_forZooming = touchZero.position;
			return;
		}
		if(prevFrameScreenTouchPosOne_forZooming == new Vector2(-9999f, -9999f))
		{
			valForPinchZeroToOne = 0f;
			prevFrameScreenTouchPosOne_forZooming = touchOne.position;
			return;
		}
		Vector2 pt0Prev = prevFrameScreenTouchPosZero_forZooming;
		Vector2 pt1Prev = prevFrameScreenTouchPosOne_forZooming;
		float pinchDistance_atClickTimePrev = (pt0Prev - pt1Prev).magnitude;
		float pinchDistance_onNewDrag =  (touchZero.position - touchOne.position).magnitude;
		float diff = pinchDistance_atClickTimePrev - pinchDistance_onNewDrag;
		
		Vector2 midPoint2D = (touchZero.position + touchOne.position) / 2f;
		if(initialPinchCenterHasBeenSet == false)
		{
			diff = 0f;
			initialPinchCenterScreenPt = midPoint2D;
			Vector3 lowerRightMostCornerOfGridcels_screenPt = mainCamera.WorldToScreenPoint(lowerRightMostCornerOfGridcels);
			Vector3 upperLeftMostCornerOfGridcels_screenPt = mainCamera.WorldToScreenPoint(upperLeftMostCornerOfGridcels);
			initialPinchCenterScreenPt.x = Mathf.Clamp(initialPinchCenterScreenPt.x, upperLeftMostCornerOfGridcels_screenPt.x, lowerRightMostCornerOfGridcels_screenPt.x);
			initialPinchCenterScreenPt.y = Mathf.Clamp(initialPinchCenterScreenPt.y, lowerRightMostCornerOfGridcels_screenPt.y, upperLeftMostCornerOfGridcels_screenPt.y);
            initialPinchCenterWorldPt = mainCamera.ScreenToWorldPoint(initialPinchCenterScreenPt);
            initialPinchCenterHasBeenSet = true;
			initialCameraScreenPt = mainCamera.WorldToScreenPoint(mainCamera.transform.position);
		}
		
		prevFrameScreenTouchPosZero_forZooming = touchZero.position;
		prevFrameScreenTouchPosOne_forZooming = touchOne.position;
		
		SetMaxZoomFactor();
		
		valForPinchZeroToOne = valForPinchZeroToOne - diff * multitouchPinchZoomSpeed;
		valForPinchZeroToOne = Mathf.Clamp(valForPinchZeroToOne, 0f, 1f);
		
		float valInterpreted = easeCurveForZoomFactor.Evaluate(valForPinchZeroToOne);
		float zoomFactorNew = Mathf.Lerp(gameplayManager.zoomFactorSave, maxZoomFactor, valInterpreted);
		
		gameplayManager.mainTk2dCamera.ZoomFactor = zoomFactorNew;
		gameplayManager.mainTk2dCamera.ZoomFactor = Mathf.Clamp(gameplayManager.mainTk2dCamera.ZoomFactor, gameplayManager.zoomFactorSave, maxZoomFactor);
		gameplayManager.mainTk2dCamera.UpdateCameraMatrix();
		// The camera moves only while zoomed past 0, using the new zoom matrix; the matrix is then
		// updated again for the new position.
		if(valForPinchZeroToOne > 0f)
		{
			mainCamera.transform.position = MoveCameraForPinchZoom();
			gameplayManager.mainTk2dCamera.UpdateCameraMatrix();
		}
		
		numbercluesManager.RepositionNumbercluesAndNumberclueBacksForZoom();
		
		SaveVarsForReZoomingIn();
		gameplayManager.ShowOrHideButtons(false);
		gameplayManager.dimensionsLabel.gameObject.SetActive(false);
		gameplayManager.paintingTitleLabel.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// 2.3 for landscape, 3.45 for portrait or square screens.
	/// </summary>
	private void SetMaxZoomFactor()
	{
		maxZoomFactor = 1f;
		if(Screen.width > Screen.height)
		{
			maxZoomFactor = 2.3f;
		}
		else
		{
			maxZoomFactor = 3.45f;
		}
	}
	
	
	/// <summary>
	/// Keeps the initial pinch point under the fingers. Example: camera at screen (500,500) and
	/// pinch at (600,500) give an offset of (100,0). If zooming moves the pinch world point to
	/// (700,500), its offset is (200,0) and the drift is (100,0), so the camera goes to the world
	/// point under (600,500).
	/// </summary>
	public Vector3 MoveCameraForPinchZoom()
	{
		Vector3 diffInitialCameraAndInitialPinchInScreenUnits = initialPinchCenterScreenPt - initialCameraScreenPt;
		Vector3 pinchCenter_ScreenUnitsDuringDrag = mainCamera.WorldToScreenPoint(initialPinchCenterWorldPt) - initialCameraScreenPt;
		Vector3 diff = pinchCenter_ScreenUnitsDuringDrag - diffInitialCameraAndInitialPinchInScreenUnits;
		Vector3 screenPtToUse = new Vector3();
		screenPtToUse = initialCameraScreenPt + diff;
		
		return mainCamera.ScreenToWorldPoint(screenPtToUse);
	}
	
	
	/// <summary>
	/// Press-and-hold painting while zoomed. The first gridcel under the finger starts a timer, and
	/// nothing paints until it reaches timeForPressToCount. In the zoom button layout, moving more
	/// than 2.3% of the shorter screen side (about 24.8 pixels at 1080) switches to panning. After
	/// the wait, each frame paints the gridcel under the finger unless panning is on.
	/// </summary>
	private void UpdateZoomModePainting()
	{
		Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		Vector2 mouseOverGridcelIndex = new Vector2();
		if(IsPointInsideButtonsAtBottomOfScreen(Input.mousePosition))
		{
			Reset_ZoomModePainting_Stuff();
			return;
		}
		if(GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex))
		{
			CurMouseOverGridcel = mouseOverGridcelIndex; // done for RowCol highlights
			if(firstGridcelPressedOfPressOnAGridcel == new Vector2(-9999f, -9999f))
			{
				firstGridcelPressedOfPressOnAGridcel = CurMouseOverGridcel;
				firstTouchScreenPos = Input.mousePosition;
				timeOfFirstPress = Time.timeSinceLevelLoad;
			}
			if(pressedOnAGridcelLongEnoughToPaint == false)
			{
				timePressedOnTheFirstGridcel += Time.deltaTime;
				if(timePressedOnTheFirstGridcel >= timeForPressToCount)
				{
					pressedOnAGridcelLongEnoughToPaint = true;
				}
				else
				{
					if(gameplayManager.buttonsAtBottomOfScreenForZoomMode)
					{
						Touch t = Input.GetTouch(0);
						if(t.phase == TouchPhase.Moved)
						{
							float screenDim = Mathf.Min(Screen.width, Screen.height);
							Vector2 prevPos = firstTouchScreenPos;
							if(Vector2.Distance(prevPos, Input.mousePosition) > screenDim*0.023f)
							{
								panModeIsOn = true;
							}
						}
					}
					return;
				}
			}
			if(pressedOnAGridcelLongEnoughToPaint)
			{
				if(panModeIsOn)
				{
					return;
				}
				if(Input.GetMouseButton(0))
				{
					UpdateCurRowColHighlight();
				}
				DoSomethingToGridcelTouched_Step1(CurMouseOverGridcel, GameplayCommonStuff.ControlTypes.MOUSE);
			}
		}
	}
	
	
	/// <summary>
	/// Tap painting. It is ignored when the press already painted by holding, when panning is on
	/// and the press is at least timeForPressToCount old, over the bottom buttons, or when the
	/// finger ended more than 2.3% of the shorter screen side from where it landed.
	/// </summary>
	private void ZoomModeTappingToPaint()
	{
		if(pressedOnAGridcelLongEnoughToPaint)
		{
			return;
		}
		if(panModeIsOn)
		{
			if(Time.timeSinceLevelLoad - timeOfFirstPress >= timeForPressToCount)
			{
				return;
			}
		}
		Vector3 touchOrMouseScreenPt = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
		Vector2 mouseOverGridcelIndex = new Vector2();
		
		if(IsPointInsideButtonsAtBottomOfScreen(Input.mousePosition))
		{
			return;
		}
		
		if(GetGridcelIndexAtWorldPoint(touchOrMouseScreenPt, ref mouseOverGridcelIndex))
		{
			float screenDim = Mathf.Min(Screen.width, Screen.height);
			if(Vector2.Distance(firstTouchScreenPos, Input.mousePosition) > screenDim*0.023f)
			{
				return;
			}

			UpdateCurRowColHighlight();
			DoSomethingToGridcelTouched_Step1(mouseOverGridcelIndex, GameplayCommonStuff.ControlTypes.MOUSE);
		}
	}
	
	
	/// <summary>
	/// Pans by the finger's screen movement since the last frame, moving the camera the opposite
	/// way so the grid follows the finger. The camera centre is clamped to the gridcel corners.
	/// Nothing happens at the unzoomed factor, and the first frame only records the position.
	/// </summary>
	private void UpdateZoomModePanning()
	{
		if(gameplayManager.mainTk2dCamera.ZoomFactor == gameplayManager.zoomFactorSave)
		{
			return;
		}
		
		Touch t = Input.GetTouch(0);
		if(prevFrameScreenTouchPos_forPanning == new Vector2 (-9999f,-9999f))
		{
			prevFrameScreenTouchPos_forPanning = t.position;
			return;
		}
		
		Vector3 camPos = mainCamera.WorldToScreenPoint(mainCamera.transform.position);
		float posX = t.position.x - prevFrameScreenTouchPos_forPanning.x;
		float posY = t.position.y - prevFrameScreenTouchPos_forPanning.y;
		Vector3 newPos = new Vector3(camPos.x - posX, camPos.y - posY, 0f);
		Vector3 newPos3D = mainCamera.ScreenToWorldPoint(newPos);
		newPos3D.z = mainCamera.transform.position.z;
		newPos3D.x = Mathf.Clamp(newPos3D.x, upperLeftMostCornerOfGridcels.x, lowerRightMostCornerOfGridcels.x);
		newPos3D.y = Mathf.Clamp(newPos3D.y, lowerRightMostCornerOfGridcels.y, upperLeftMostCornerOfGridcels.y);
		mainCamera.transform.position = newPos3D;
		gameplayManager.mainTk2dCamera.UpdateCameraMatrix();
		prevFrameScreenTouchPos_forPanning = t.position;
		
		numbercluesManager.RepositionNumbercluesAndNumberclueBacksForZoom();
		
		SaveVarsForReZoomingIn();
		if(t.phase == TouchPhase.Ended)
		{
			Reset_ZoomModePainting_Stuff();
		}
	}
	
	
	/// <summary>
	/// Only zoom levels at or past valToSnapAt are saved, since lower ones snap back when the
	/// fingers lift.
	/// </summary>
	private void SaveVarsForReZoomingIn()
	{
		if(valForPinchZeroToOne >= valToSnapAt)
		{
			gameplayManager.zoomFactorLastSaved = gameplayManager.mainTk2dCamera.ZoomFactor;
			gameplayManager.cameraPosLastSaved = gameplayManager.mainCamera.transform.position;
			initialPinchCenterScreenPtLastSave = initialPinchCenterScreenPt;
			initialCameraScreenPtLastSave = initialCameraScreenPt;
			initialPinchCenterWorldPtLastSave = initialPinchCenterWorldPt;
			valForPinchZeroToOneLastSave = valForPinchZeroToOne;
		}
	}
	
	
	/// <summary>
	/// Clears hold, tap and pan tracking and ends the stroke through ResetVarsAfterPainting.
	/// </summary>
	private void Reset_ZoomModePainting_Stuff()
	{
		pressedOnAGridcelLongEnoughToPaint = false;
		timePressedOnTheFirstGridcel = 0f;
		CurMouseOverGridcel = curMouseOverGridcel_instID;
		firstGridcelPressedOfPressOnAGridcel = new Vector2 (-9999f,-9999f);
		firstTouchScreenPos = new Vector2 (-9999f,-9999f);
		panModeIsOn = false;
		prevFrameScreenTouchPos_forPanning = new Vector2 (-9999f,-9999f);
		framesCountedWhileOneTouchIsOnScreen = 0;
		ResetVarsAfterPainting();
	}
	
	
	/// <summary>
	/// Screen-space test for the zoom-layout bottom buttons and the pause button. The rectangle
	/// runs from the paint button's min corner, moved 2% of screen width left and 15% of height
	/// down, to the zoom button's max corner moved 2% outward each way. Example: on 1920×1080 that
	/// is 38.4 pixels left and 162 down. It always returns false outside the zoom layout.
	/// </summary>
	private bool IsPointInsideButtonsAtBottomOfScreen(Vector3 theScreenPoint)
	{
		if(gameplayManager.buttonsAtBottomOfScreenForZoomMode == false)
		{
			return false;
		}
		Vector3 paintBtn_topLeft_ScreenPt = gameplayManager.uiTk2dCamera.camera.WorldToScreenPoint(gameplayManager.paintbrushButtonSprite.renderer.bounds.min);
		paintBtn_topLeft_ScreenPt.x -= Screen.width*0.02f;
		paintBtn_topLeft_ScreenPt.y -= Screen.height*0.15f;
		
		Vector3 zoomBtn_bottomRight_ScreenPt = gameplayManager.uiTk2dCamera.camera.WorldToScreenPoint(gameplayManager.zoomButtonSprite.renderer.bounds.max);
		zoomBtn_bottomRight_ScreenPt.x += Screen.width*0.02f;
		zoomBtn_bottomRight_ScreenPt.y += Screen.height*0.02f;
		
		Rect rectOfButtons = new Rect(paintBtn_topLeft_ScreenPt.x, paintBtn_topLeft_ScreenPt.y, zoomBtn_bottomRight_ScreenPt.x - paintBtn_topLeft_ScreenPt.x, zoomBtn_bottomRight_ScreenPt.y - paintBtn_topLeft_ScreenPt.y);
		if(rectOfButtons.Contains(new Vector2(theScreenPoint.x, theScreenPoint.y)))
		{
			return true;
		}
		
		
		Vector3 pauseButton_topLeft = gameplayManager.uiTk2dCamera.camera.WorldToScreenPoint(gameplayManager.pauseMenuButtonBoxCollider.bounds.min);
		Vector3 pauseButton_bottomRight = gameplayManager.uiTk2dCamera.camera.WorldToScreenPoint(gameplayManager.pauseMenuButtonBoxCollider.bounds.max);
		if(theScreenPoint.x >= pauseButton_topLeft.x && theScreenPoint.x <= pauseButton_bottomRight.x && 
			theScreenPoint.y >= pauseButton_topLeft.y && theScreenPoint.y <= pauseButton_bottomRight.y)
		{
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Restores the saved camera position and zoom, updates both camera matrices, repositions the
	/// clues, and returns the buttons, dimensions label and title to the full-screen layout.
	/// </summary>
	public void SnapBackToFullScreenNoZoom()
	{
		valForPinchZeroToOne = 0f;
		Reset_ZoomModePainting_Stuff();
		gameplayManager.mainTk2dCamera.transform.position = gameplayManager.mainCameraPosSave;
		gameplayManager.mainTk2dCamera.ZoomFactor = gameplayManager.zoomFactorSave;
		gameplayManager.mainTk2dCamera.UpdateCameraMatrix();
		gameplayManager.uiTk2dCamera.UpdateCameraMatrix();
		numbercluesManager.RepositionNumbercluesAndNumberclueBacksForZoom();
		gameplayManager.ShowOrHideButtons(true);
		gameplayManager.dimensionsLabel.gameObject.SetActive(true);
		gameplayManager.MoveButtonsForZoomMode('F');
		gameplayManager.paintingTitleLabel.gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Sets the gridcel empty and renders it erased, counting wasted paint if it was full. It then
	/// forces back the mark passed in (1 paint, -1 X) and may start the helping hand.
	/// </summary>
	public void Undo_EraseAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		if(GetGridcelState_AllSections(theIndex_AllSections) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
		{
			gameplayManager.wastedPaint += 1;
		}
		SetGridcelStateAndImage_CurrentSection(theIndex_CurSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY);
		paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(theIndex_CurSection, theIndex_AllSections, true);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
		if(theMarkModeMarked == 1)
		{
			TintToMarkColor(theIndex_CurSection, theIndex_AllSections, 'P');
		}
		else if(theMarkModeMarked == -1)
		{
			ChangeToMarkX(theIndex_CurSection, theIndex_AllSections, 'X');
		}
		
		StartHelpingHandIfNeeded(theIndex_CurSection, theIndex_AllSections, true);
	}
	
	
	/// <summary>
	/// Forces off either mark, sets the state to full without setting the image, and renders the
	/// cell on the easel with blob and splat.
	/// </summary>
	public void Undo_PaintAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		if(theMarkModeMarked != 0)
		{
			TintToMarkColor(theIndex_CurSection, theIndex_AllSections, 'E');
			ChangeToMarkX(theIndex_CurSection, theIndex_AllSections, 'E');
		}
		SetGridcelState_CurrentSection(theIndex_CurSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL);
		paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(theIndex_CurSection, theIndex_AllSections, false);
		Vector3 curWorldCoordsForGrid = GetWorldCoordinates_OfThisGridcelIndex((int)theIndex_CurSection.x, (int)theIndex_CurSection.y);
		particlesManager.Play_particleSystem_paintBlob(curWorldCoordsForGrid, theIndex_CurSection, theIndex_AllSections);
		PlayPaintSplatSound();

		StartHelpingHandIfNeeded(theIndex_CurSection, theIndex_AllSections, false);
	}
	
	
	/// <summary>
	/// Forces off either mark and sets the state to X with the X animation and sound; the gridcel
	/// image isn't set here.
	/// </summary>
	public void Undo_XAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		if(theMarkModeMarked != 0)
		{
			ChangeToMarkX(theIndex_CurSection, theIndex_AllSections, 'E');
			TintToMarkColor(theIndex_CurSection, theIndex_AllSections, 'E');
		}
		
		SetGridcelState_CurrentSection(theIndex_CurSection, GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X);
		Vector3 curWorldCoordsForGrid = GetWorldCoordinates_OfThisGridcelIndex((int)theIndex_CurSection.x, (int)theIndex_CurSection.y);
		particlesManager.Play_xAni(curWorldCoordsForGrid, theIndex_CurSection, theIndex_AllSections);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("x_placed");
		
		StartHelpingHandIfNeeded(theIndex_CurSection, theIndex_AllSections, true);
	}
	
	
	/// <summary>
	/// The mark-mode undo helpers force a single mark change and its sound without recording any
	/// undo move.
	/// </summary>
	public void Undo_MarkMode_EraseAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		TintToMarkColor(theIndex_CurSection, theIndex_AllSections, 'E');
		DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
	}
	
	
	public void Undo_MarkMode_PaintAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		TintToMarkColor(theIndex_CurSection, theIndex_AllSections, 'P');
		DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop");
	}
	
	
	public void Undo_MarkMode_XAGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		ChangeToMarkX(theIndex_CurSection, theIndex_AllSections, 'X');
		DarkTonic.MasterAudio.MasterAudio.PlaySound("gameplay_numberclues_drop");
	}
	
	
	public void Undo_MarkMode_EraseXGridcel(Vector2 theIndex_CurSection, Vector2 theIndex_AllSections, int theMarkModeMarked)
	{
		ChangeToMarkX(theIndex_CurSection, theIndex_AllSections, 'E');
		DarkTonic.MasterAudio.MasterAudio.PlaySound("paint_erase");
	}
	
}
