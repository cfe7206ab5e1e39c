/*
 * Plays the opening animation of a puzzle scene, then hands control to normal play. StartIntroAni
 * hides the grid, clues, labels and buttons and slides the easel in from the left. When that tween
 * completes, DoEaselFlyTrippy flies this object's child boxes from the painting out to the grid
 * area and starts DoFadeInOfPlayfieldStuff, which chains into DoNumberCluesAndFadeInMisc, which
 * ends in DoneWithIntroAni. Input stays in the no-input gameplay state for the whole chain, about
 * 0.7 s of easel tween, then 0.65 s of grid fade and 1.1 s of clue drop, each plus one frame. On
 * mobile, a zoom tip label and a one-time pinch-to-zoom plaque run alongside, and dismissing the
 * plaque saves a read flag to the player stats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DarkTonic.MasterAudio;

/// <summary>
/// Every child object of this component's GameObject is used as a canvas fly box, and
/// DoEaselFlyTrippy needs at least one child, each carrying a SpriteRenderer.
/// </summary>
public class IntroAniManager : MonoBehaviour {

	/// <summary>
	/// StartIntroAni moves this just off the left edge of the main camera's view, using its
	/// renderer width, and tweens it back to its scene position.
	/// </summary>
	public GameObject easel;
	/// <summary>
	/// Used as the ease of each fly box's opacity tween, so it shapes how the boxes fade to
	/// transparent.
	/// </summary>
	public AnimationCurve canFlyOpacityCurve;
	/// <summary>
	/// Maps the 0–1 grid fade progress to the alpha of gridcels, dividers and clue backs. Outputs
	/// above 0.98 are snapped to 1.
	/// </summary>
	public AnimationCurve gridcelsFadeInCurve;
	/// <summary>
	/// Maps each clue's own 0–1 window to how far it has travelled from the clue-back edge to its
	/// original position.
	/// </summary>
	public AnimationCurve numbercluesDropCurve;
	/// <summary>
	/// Eases the tool button scale between 0.2 and 1 times the size saved at the start of the clue
	/// coroutine.
	/// </summary>
	public AnimationCurve buttonsBounceCurve;
	/// <summary>
	/// Only used when the tutorial is on, where DoneWithIntroAni sets its FSM and starts it.
	/// </summary>
	public TutorialManager tutorialManager = null;
	/// <summary>
	/// On mobile, fades in, waits and fades out during the intro, then is deactivated.
	/// </summary>
	public tk2dTextMesh mobileZoomPaintingTipLabel1;
	public GameObject messagePlaque_pinchToZoom;
	/// <summary>
	/// Its active state gates the controller dismissal in Update. Dismissal hides it first, so a
	/// later release does nothing.
	/// </summary>
	public GameObject messagePlaque_pinchToZoom_continueButton;
	/// <summary>
	/// Placed at the UI camera's center behind the pinch plaque and faded between transparent and
	/// translucent black.
	/// </summary>
	public tk2dSprite screenDimmerSprite;

	// refs
	private GameplayManager gameplayManager;
	private GridcelsManager gridcelsManager;
	private PaintingManager paintingManager;
	private NumbercluesManager numbercluesManager;
	private GeneralStuff generalStuff;
	private PlayerActionsZalvozo playerActionsZalvozo;

	// vars
	private List<int> numbercluesDropSoundArray = new List<int>();
	/// <summary>
	/// Recomputed at the start of each clue drop. Drop sounds only play when some row or column
	/// holds more than one clue.
	/// </summary>
	private bool doNumberclueDropSounds = true;


	// ======================================
	void Awake () {
		
		// Looks up scene objects by exact name, so the scene must contain GameplayManager,
		// GridcelsManager, PaintingManager, NumbercluesManager and GeneralStuff objects carrying
		// those components.
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
		paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
		numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
		generalStuff = GameObject.Find("GeneralStuff").GetComponent<GeneralStuff>();
		// playerActionsZalvozo comes from the singleton that persists between scenes, not from this
		// scene.
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
	}
	
	// ======================================
	void OnDestroy () {
		// Releases the references to scene and inspector objects when this component is destroyed.
		gridcelsManager = null;
		tutorialManager = null;
		gameplayManager = null;
		paintingManager = null;
		numbercluesManager = null;
		generalStuff = null;
		easel = null;
		mobileZoomPaintingTipLabel1 = null;
		screenDimmerSprite = null;
		messagePlaque_pinchToZoom = null;
		messagePlaque_pinchToZoom_continueButton = null;
	}
	
	// ======================================
	void Update () {
	
		#region PLAQUE_PINCH_TO_ZOOM
		// allow using input for messagePlaque_pinchToZoom continue button click
		if(messagePlaque_pinchToZoom.gameObject.activeSelf
		   && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController
		   && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled
		   && (messagePlaque_pinchToZoom_continueButton.activeSelf == true)
		   && playerActionsZalvozo.SelectOrPaint.WasReleased) {
			// Controller path for closing the plaque. It needs the plaque and its continue button
			// active, controller use and inputs enabled, and the select/paint action released this
			// frame.
			AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs();
		}
		#endregion
	}
	
	// ======================================
	public void StartIntroAni () {

		// Blocks player input until DoneWithIntroAni sets normal play. The rest of this method
		// only sets starting values, and the animation itself runs from tween callbacks and
		// coroutines.
		gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOINPUTALLOWED;

		// activate all the gridcels and set their opacities to zero
		gridcelsManager.SetActiveOfAllGridcels(true);
		// Gridcels are activated first and then made fully transparent, so the grid fade coroutine
		// can raise their alpha from zero.
		gridcelsManager.SetOpacityOfAllGridcels_methodB(0);
		gridcelsManager.SetOpacityOfAllDividers(0);
		// numberclues opacity
		numbercluesManager.SetOpacityOfAllNumberclues(0.0f);
		numbercluesManager.SetOpacityOfAllNumberclueBacks(0.0f);
		
		// dimensions label
		gameplayManager.dimensionsLabel.color = new Color (	gameplayManager.dimensionsLabel.color.r,
		                                                   	gameplayManager.dimensionsLabel.color.g,
		                                                   	gameplayManager.dimensionsLabel.color.b,
		                                                   	0);

		// title label
		((tk2dTextMesh)gameplayManager.paintingTitleLabel.GetComponent("tk2dTextMesh")).color = new Color (	1, 1, 1, 0);

		// button graphics
		gameplayManager.paintbrushButtonSprite.color = new Color (1, 1, 1, 0);
		gameplayManager.xButtonSprite.color = new Color (1, 1, 1, 0);
		gameplayManager.zoomButtonSprite.color = new Color (1, 1, 1, 0);
		((tk2dSprite)gameplayManager.pauseMenuButton.transform.FindChild("ButtonGraphic").GetComponent("tk2dSprite")).color = new Color (1, 1, 1, 0);

		// cursor
		gridcelsManager.gridcelCursor.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);

		// (vg) button graphics
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad) {
			// Virtual gamepad buttons start transparent, with their arrow child sprites inactive.
			// DoNumberCluesAndFadeInMisc turns these back on once the buttons start to show.
			gameplayManager.vg_button_left_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_right_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_up_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_down_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_paint_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_x_sprite.color = new Color (1, 1, 1, 0);
			gameplayManager.vg_button_left_sprite.transform.Find("Sprite").gameObject.SetActive(false);
			gameplayManager.vg_button_right_sprite.transform.Find("Sprite").gameObject.SetActive(false);
			gameplayManager.vg_button_up_sprite.transform.Find("Sprite").gameObject.SetActive(false);
			gameplayManager.vg_button_down_sprite.transform.Find("Sprite").gameObject.SetActive(false);
		}

		// The tip label is shown only if zoom is considered on, the difficulty isn't EASY, and the
		// player has already read the pinch plaque. If zoom is on and not EASY but the plaque is
		// unread, the label's active state is left as it was.
		if(gameplayManager.isMobile) {
			if( ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsZoomingConsideredOn() &&
			   ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel != GameplayCommonStuff.DifficultyLevels.EASY) {
				// if they have already seen the pinch to zoom let them know how to clear it... cuz they might not remember
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerHasReadMobilePinchZoomMessagePlaque) {
					mobileZoomPaintingTipLabel1.gameObject.SetActive(true);
				}
			} else {
				mobileZoomPaintingTipLabel1.gameObject.SetActive(false);
			}

		}



		// ok.. do the weird easel/canvas boxes shit.
		// pull the easel into place, then, do the crazy canvasBox stuff! 

		// save easelPos
		Vector3 easelPosSave = new Vector3 (easel.transform.position.x,
		                                   easel.transform.position.y,
		                                   easel.transform.position.z);

		// put easel into position
		Vector3 easelPosAtStart = new Vector3 ();
		// Left edge of the main camera's view in world space. The next line subtracts the easel's
		// renderer width so the whole easel starts left of that edge, keeping its saved y and z.
		easelPosAtStart = gameplayManager.mainCamera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, -0.41f));
		easelPosAtStart = new Vector3 (easelPosAtStart.x - easel.renderer.bounds.size.x, easelPosSave.y, easelPosSave.z);
		// The saved scene position becomes the target of the fly-in tween. The tween waits 0.35 s,
		// moves for 0.35 s with OutQuad, then runs DoEaselFlyTrippy.
		easel.transform.position = easelPosAtStart;

		// --- easel fly in tween ---
		var flyInTween = DOTween.To( () => easel.transform.position,
		                            x => easel.transform.position = x,
		                            new Vector3(easelPosSave.x, easelPosSave.y, easelPosSave.z),
		                            0.35f)
			.SetEase(Ease.OutQuad)
				.SetDelay(0.35f)
				.OnComplete(DoEaselFlyTrippy)
					.Play();

		// Runs alongside the easel tween rather than after it, and does nothing if the tip label
		// is inactive.
		DoFadeInOutMobileZoomModeTipLabel_pt1();
	}
	
	// ======================================
	void DoEaselFlyTrippy () {

		// stretch and position the canvasFlyBoxes so it covers the painting, if it was on the easel.
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			// Each child is cast to SpriteRenderer through GetComponent by name, so a child
			// without one stops this loop.
			SpriteRenderer canvasFlyBoxSR = (SpriteRenderer)gameObject.transform.GetChild(i).GetComponent("SpriteRenderer");
			// Ratio of the painting's size to the box's current size. Multiplying the local scale
			// by it makes the box bounds match the painting: a painting 4 wide and a box 2 wide
			// doubles the x scale.
			float boxScaleX = paintingManager.paintingOnEasel.renderer.bounds.size.x / canvasFlyBoxSR.bounds.size.x;
			float boxScaleY = paintingManager.paintingOnEasel.renderer.bounds.size.y / canvasFlyBoxSR.bounds.size.y;
			canvasFlyBoxSR.transform.localScale = new Vector3 (canvasFlyBoxSR.transform.localScale.x * boxScaleX, canvasFlyBoxSR.transform.localScale.y * boxScaleY, canvasFlyBoxSR.transform.localScale.z);
			canvasFlyBoxSR.transform.position = new Vector3 (paintingManager.paintingOnEasel.transform.position.x, paintingManager.paintingOnEasel.transform.position.y, paintingManager.paintingOnEasel.transform.position.z);
			canvasFlyBoxSR.gameObject.SetActive(true);
		}

		// tween (move/scale/opacity) the canvasFlyBoxes aka cfb, -> so that they cover the entire gridcell field
		Rect totalRect = gridcelsManager.GetRectEncompassingAllGridcels();
		// Destination is the center of the rect enclosing all gridcels. The grid fade coroutine is
		// started at the end of this method without waiting for these tweens, so box flight and
		// grid fade-in overlap.
		Vector3 cfbEndPos = new Vector3(totalRect.center.x, totalRect.center.y, -3);
		// scale amounts
		SpriteRenderer aCanvasFlyBoxSR = (SpriteRenderer)gameObject.transform.GetChild(0).GetComponent("SpriteRenderer");
		// Measured on child 0 after the resize above and applied to every box. This assumes all
		// boxes now share the painting's size, so each grows to cover the whole grid rect.
		float scaleXTarget = totalRect.size.x / aCanvasFlyBoxSR.bounds.size.x;
		float scaleYTarget = totalRect.size.y / aCanvasFlyBoxSR.bounds.size.y;
		int cfbCount = gameObject.transform.childCount;
		for (int i = 0; i < cfbCount; i++) {
			var boxSR = (SpriteRenderer)gameObject.transform.GetChild(i).GetComponent("SpriteRenderer");
			// Boxes leave 0.02 s apart, each moving for 0.56 s: box 0 starts at once and box 5
			// after 0.1 s. When its move ends, each box is deactivated through GeneralStuff.
			float cfbTime = 0.56f;
			float cfbTimeDelay = i * 0.02f;
			var cfbEndPosTween = DOTween.To( () => boxSR.gameObject.transform.position,
			                                x => boxSR.gameObject.transform.position = x,
			                                cfbEndPos,
			                                cfbTime)
				.SetEase(Ease.InOutQuart)
					.SetDelay(cfbTimeDelay)
						.OnComplete( () => generalStuff.SetActiveState_fromDOTWeen(boxSR.gameObject, false))
							.Play();
			// SetAs copies the position tween's settings, such as its InOutQuart ease and
			// staggered delay, so move and scale stay in step.
			var cfbEndScaleTween = DOTween.To( () => boxSR.gameObject.transform.localScale,
			                                x => boxSR.gameObject.transform.localScale = x,
			                                new Vector3 (boxSR.transform.localScale.x * scaleXTarget, boxSR.transform.localScale.y * scaleYTarget, boxSR.transform.localScale.z),
			                                cfbTime).SetAs(cfbEndPosTween)
				.Play();
			// Fades the box material to transparent white over the same time and delay, shaped by
			// canFlyOpacityCurve instead of a preset ease.
			var cfbEndOpacityTween = DOTween.To( () => boxSR.renderer.material.color,
			                                x => boxSR.renderer.material.color = x,
			                                new Color(1,1,1,0),
			                                cfbTime)
				.SetEase(canFlyOpacityCurve)
					.SetDelay(cfbTimeDelay)
						.Play();
		}

		// play sound
		MasterAudio.PlaySound("gameplay_assemble_playfield", 0.15f);

		// start coroutine
		StartCoroutine( DoFadeInOfPlayfieldStuff() );
	}
	
	// ======================================
	IEnumerator DoFadeInOfPlayfieldStuff () {

		// The timer counts down from aniTime by frame time while the percent rises from 0 to 1.
		// For example, timer 0.325 gives percent (0.65 - 0.325) / 0.65 = 0.5.
		float aniTime = 0.65f;
		float timer = aniTime;
		bool doLoop = true;

		while(doLoop) {
			
			float percent = Mathf.Clamp((aniTime - timer) / aniTime, 0, 1);

			// calc opacities
			float theAlpha = gridcelsFadeInCurve.Evaluate(percent);

			
			// check for overshoot... 
			if(theAlpha > 0.98f) {
				// Snapping near-final curve values to 1 makes the grid end fully opaque even if
				// the curve stops just short of 1 or overshoots.
				theAlpha = 1;
			}
			
			// ok... now set all the opacities
			numbercluesManager.SetOpacityOfAllNumberclueBacks(theAlpha);
			gridcelsManager.SetOpacityOfAllDividers(theAlpha);
			gridcelsManager.SetOpacityOfAllGridcels_methodB(theAlpha);
			
			// The exit test comes after the alphas are set and before the decrement. A frame that
			// starts with the timer at or below zero still applies percent 1, so the grid always
			// ends at the curve's final value.
			if(timer <= 0) {
				doLoop = false;
			}
			
			timer -= Time.deltaTime;
			
			yield return null;
			
		} // end while

		// start coroutine
		StartCoroutine( DoNumberCluesAndFadeInMisc() );
	}
	
	// ======================================
	IEnumerator DoNumberCluesAndFadeInMisc () {

		// Clue drop, label fades, cursor fade and button bounce all share this one 1.1 s progress
		// value.
		float aniTime = 1.1f;

		// Scales are read once here. Each frame sets scale to saved value × eased value, so the
		// buttons end at the size they had when this coroutine started.
		float scaleSave_paintbrushX = gameplayManager.paintbrushButton.transform.localScale.x;
		float scaleSave_paintbrushY = gameplayManager.paintbrushButton.transform.localScale.y;
		float scaleSave_xButtonX = gameplayManager.xButton.transform.localScale.x;
		float scaleSave_xButtonY = gameplayManager.xButton.transform.localScale.y;
		float scaleSave_zoomButtonX = gameplayManager.zoomButton.transform.localScale.x;
		float scaleSave_zoomButtonY = gameplayManager.zoomButton.transform.localScale.y;
		
		float scaleSave_vg_arrowButtonLeftX = gameplayManager.vg_button_left.transform.localScale.x;
		float scaleSave_vg_arrowButtonLeftY = gameplayManager.vg_button_left.transform.localScale.y;
		float scaleSave_vg_arrowButtonRightX = gameplayManager.vg_button_right.transform.localScale.x;
		float scaleSave_vg_arrowButtonRightY = gameplayManager.vg_button_right.transform.localScale.y;
		float scaleSave_vg_arrowButtonUpX = gameplayManager.vg_button_up.transform.localScale.x;
		float scaleSave_vg_arrowButtonUpY = gameplayManager.vg_button_up.transform.localScale.y;
		float scaleSave_vg_arrowButtonDownX = gameplayManager.vg_button_down.transform.localScale.x;
		float scaleSave_vg_arrowButtonDownY = gameplayManager.vg_button_down.transform.localScale.y;
		float scaleSave_vg_paintbrushX = gameplayManager.vg_button_paint.transform.localScale.x;
		float scaleSave_vg_paintbrushY = gameplayManager.vg_button_paint.transform.localScale.y;
		float scaleSave_vg_xButtonX = gameplayManager.vg_button_x.transform.localScale.x;
		float scaleSave_vg_xButtonY = gameplayManager.vg_button_x.transform.localScale.y;
		
		
		// deltas
		float innerRangeStart = 0.4f * aniTime;
		// Button bounce window: 0.4 × 1.1 = 0.44 to 0.7 × 1.1 = 0.77. ConstrainTimeRange receives
		// it together with the 0–1 percent.
		float innerRangeEnd = 0.7f * aniTime;
		
		// drop sounds
		doNumberclueDropSounds = false;

		// Drop sounds are off unless some row or column holds two or more clues.
		if(numbercluesManager.getTheHighestNumberOfNumbercluesUsedInARowOrCol() > 1) {
			doNumberclueDropSounds = true;
		}

		// sprite stuffs
		tk2dSprite pauseMenuButtonSprite = (tk2dSprite)gameplayManager.pauseMenuButton.transform.FindChild("ButtonGraphic").GetComponent("tk2dSprite");
		
		// and start opacity loops...
		float timer = aniTime;
		bool doLoop = true;
		while(doLoop) {
			
			float percent = Mathf.Clamp((aniTime - timer) / aniTime, 0, 1);
			
			// Title, dimensions label, pause button and cursor fade in linearly with the percent.
			float theAlpha = percent;

			// Called every frame with the same percent, so clue positions and alphas are
			// recomputed from scratch each time.
			DoNumbercluesDrop(percent);

			// dimensions label
			((tk2dTextMesh)gameplayManager.paintingTitleLabel.GetComponent("tk2dTextMesh")).color = new Color (	1, 1, 1, theAlpha);
			gameplayManager.dimensionsLabel.color = new Color (	gameplayManager.dimensionsLabel.color.r,
			                                                	gameplayManager.dimensionsLabel.color.g,
			                                                	gameplayManager.dimensionsLabel.color.b,
			                                                	theAlpha);
			
			// pausemenu button sprite color
			pauseMenuButtonSprite.color = new Color (1, 1, 1, theAlpha);

			// reset cursor alpha
			gridcelsManager.gridcelCursor.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, theAlpha);

			// animate tool buttons... 
			float scaleValPercent = MiscUtils.ConstrainTimeRange(percent, innerRangeStart, innerRangeEnd);
			// DOTween's EasedValue maps the constrained value through buttonsBounceCurve between
			// 0.2 and 1, so a value of 0 gives 20% of the saved scale.
			float scaleVal = DOVirtual.EasedValue(0.2f, 1, scaleValPercent, buttonsBounceCurve);

			gameplayManager.paintbrushButton.transform.localScale = new Vector3(scaleSave_paintbrushX * scaleVal, scaleSave_paintbrushY * scaleVal, gameplayManager.paintbrushButton.transform.localScale.z);
			gameplayManager.xButton.transform.localScale = new Vector3(scaleSave_xButtonX * scaleVal, scaleSave_xButtonY * scaleVal, gameplayManager.xButton.transform.localScale.z);
			gameplayManager.zoomButton.transform.localScale = new Vector3(scaleSave_zoomButtonX * scaleVal, scaleSave_zoomButtonY * scaleVal, gameplayManager.zoomButton.transform.localScale.z);

			// animate tool buttons...  in virtual gamepad mode
			if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad) {
				gameplayManager.vg_button_left.transform.localScale = new Vector3(scaleSave_vg_arrowButtonLeftX * scaleVal, scaleSave_vg_arrowButtonLeftY * scaleVal, gameplayManager.vg_button_left.transform.localScale.z);
				gameplayManager.vg_button_right.transform.localScale = new Vector3(scaleSave_vg_arrowButtonRightX * scaleVal, scaleSave_vg_arrowButtonRightY * scaleVal, gameplayManager.vg_button_right.transform.localScale.z);
				gameplayManager.vg_button_up.transform.localScale = new Vector3(scaleSave_vg_arrowButtonUpX * scaleVal, scaleSave_vg_arrowButtonUpY * scaleVal, gameplayManager.vg_button_up.transform.localScale.z);
				gameplayManager.vg_button_down.transform.localScale = new Vector3(scaleSave_vg_arrowButtonDownX * scaleVal, scaleSave_vg_arrowButtonDownY * scaleVal, gameplayManager.vg_button_down.transform.localScale.z);
				gameplayManager.vg_button_paint.transform.localScale = new Vector3(scaleSave_vg_paintbrushX * scaleVal, scaleSave_vg_paintbrushY * scaleVal, gameplayManager.vg_button_paint.transform.localScale.z);
				gameplayManager.vg_button_x.transform.localScale = new Vector3(scaleSave_vg_xButtonX * scaleVal, scaleSave_vg_xButtonY * scaleVal, gameplayManager.vg_button_x.transform.localScale.z);
			}

			// make the buttons visible only after they have exceeded scale of zero
			if(scaleValPercent == 0) {
				// While the constrained value is exactly 0, the buttons stay transparent so their
				// 20% scale is never seen. Any nonzero value makes them fully opaque at once.
				gameplayManager.paintbrushButtonSprite.color = new Color (1, 1, 1, 0);
				gameplayManager.xButtonSprite.color = new Color (1, 1, 1, 0);
				gameplayManager.zoomButtonSprite.color = new Color (1, 1, 1, 0);
				
				// (vg mode)
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad) {
					gameplayManager.vg_button_left_sprite.color = new Color (1, 1, 1, 0);
					gameplayManager.vg_button_right_sprite.color = new Color (1, 1, 1, 0);
					gameplayManager.vg_button_up_sprite.color = new Color (1, 1, 1, 0);
					gameplayManager.vg_button_down_sprite.color = new Color (1, 1, 1, 0);
					gameplayManager.vg_button_paint_sprite.color = new Color (1, 1, 1, 0);
					gameplayManager.vg_button_x_sprite.color = new Color (1, 1, 1, 0);
				}
			} else {
				// re-activate arrow buttons when (vg) buttons become visible
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad) {
					// Arrow child sprites hidden in StartIntroAni come back on the first frame the
					// buttons show. The activeSelf checks skip repeat SetActive calls on later
					// frames.
					GameObject vg_arrowLeftSprite_go = gameplayManager.vg_button_left_sprite.transform.Find("Sprite").gameObject;
					if(vg_arrowLeftSprite_go.activeSelf == false) vg_arrowLeftSprite_go.SetActive(true);
					GameObject vg_arrowRightSprite_go = gameplayManager.vg_button_right_sprite.transform.Find("Sprite").gameObject;
					if(vg_arrowRightSprite_go.activeSelf == false) vg_arrowRightSprite_go.SetActive(true);
					GameObject vg_arrowUpSprite_go = gameplayManager.vg_button_up_sprite.transform.Find("Sprite").gameObject;
					if(vg_arrowUpSprite_go.activeSelf == false) vg_arrowUpSprite_go.SetActive(true);
					GameObject vg_arrowDownSprite_go = gameplayManager.vg_button_down_sprite.transform.Find("Sprite").gameObject;
					if(vg_arrowDownSprite_go.activeSelf == false) vg_arrowDownSprite_go.SetActive(true);
				}
				// activate buttons when big enough
				gameplayManager.paintbrushButtonSprite.color = new Color (1, 1, 1, 1);
				gameplayManager.xButtonSprite.color = new Color (1, 1, 1, 1);
				gameplayManager.zoomButtonSprite.color = new Color (1, 1, 1, 1);
				
				// (vg mode)
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad) {
					gameplayManager.vg_button_left_sprite.color = new Color (1, 1, 1, 1);
					gameplayManager.vg_button_right_sprite.color = new Color (1, 1, 1, 1);
					gameplayManager.vg_button_up_sprite.color = new Color (1,1, 1, 1);
					gameplayManager.vg_button_down_sprite.color = new Color (1, 1, 1, 1);
					gameplayManager.vg_button_paint_sprite.color = new Color (1, 1, 1, 1);
					gameplayManager.vg_button_x_sprite.color = new Color (1, 1, 1, 1);
				}
			}

			// Same end rule as the grid fade: the last frame uses percent 1, so labels, cursor and
			// buttons finish fully opaque and at full scale before DoneWithIntroAni.
			if(timer <= 0) {
				doLoop = false;
			}
			
			timer -= Time.deltaTime;
			
			yield return null;
			
		} // end while		
		
		
		// do aftereffects (game start)
		DoneWithIntroAni();
	}
	
	// ======================================
	void DoNumbercluesDrop (float thePercent) {
		
		// columns
		for(int i = 0; i < paintingManager.sectionSizeWidth; i++) {

			// The clues in column i split the 0–1 progress into equal slices, in index order. With
			// 3 clues, clue 1's window runs from 1/3 to 2/3, and at percent 0.5 its epercent is
			// (0.5 - 0.333) / 0.333 = 0.5. An empty column skips the inner loop.
			int numOfNumbercluesInThisColumn = numbercluesManager.GetNumberOfNumbercluesInThisRowOrCol('c', i);

			for(int j = 0; j < numOfNumbercluesInThisColumn; j++) {
				
				// grab values
				tk2dTextMesh d = numbercluesManager.GetNumberclueLabel('c', i, j);
				
				// deltas
				float etimeSingleNumberclue = (1.0f / numOfNumbercluesInThisColumn);
				float einnerRangeStart = (j) * etimeSingleNumberclue;
				float einnerRangeEnd = (j+1) * etimeSingleNumberclue;
				
				// percent calc
				float epercent = (thePercent - einnerRangeStart) / (einnerRangeEnd - einnerRangeStart);
				epercent = Mathf.Clamp(epercent, 0, 1);

				float eval = numbercluesDropCurve.Evaluate(epercent);
				// Column clues start on the top edge of the clue backs at their own x and z, then
				// move in a straight line to originalPos by the curve's value.
				Vector3 t0 = new Vector3(d.transform.position.x, numbercluesManager.topEdgeOfnumbercluebackCols, d.transform.position.z);
				Vector3 t1 = d.originalPos;
				Vector2 enewPos = MiscUtils.GetPointAlongALine2D(t0.x, t0.y, t1.x, t1.y, eval);

				// and set position
				d.transform.position = new Vector3(enewPos.x, enewPos.y, d.transform.position.z);

				//  ok... set the alpha on the numberclues
				d.color = new Color (d.color.r, d.color.g, d.color.b, 1);
				
				// when epercent is above a number, play sound...
				if(epercent == 0) {
					// Decides the final alpha: a clue whose window hasn't begun is transparent,
					// and one that has begun is fully opaque.
					d.color = new Color (d.color.r, d.color.g, d.color.b, 0);
				} else {
					d.color = new Color (d.color.r, d.color.g, d.color.b, 1);
				}
				
				if(epercent > 0.15f && doNumberclueDropSounds == true) {
					// Key = 50000 + column × 100 + clue index; for example, column 3, clue 2 gives
					// 50302. Keys are only ever added in this class, so each clue plays the drop
					// sound once, on the first frame its epercent passes 0.15.
					int soundKey = (50000 + (i*100) + j);
					if(numbercluesDropSoundArray.Contains(soundKey) == false) {
						MasterAudio.PlaySound("gameplay_numberclues_drop", 0.3f);
						numbercluesDropSoundArray.Add(soundKey);
					}
				}

			} // end for j
		} // end for i
		
		// rows...
		
		for(int i = 0; i < paintingManager.sectionSizeHeight; i++) {

			int numOfNumbercluesInThisRow = numbercluesManager.GetNumberOfNumbercluesInThisRowOrCol('r', i);

			for(int j = 0; j < numOfNumbercluesInThisRow; j++) {

				// Row clues are timed in reverse index order. With 4 clues, label 3 gets the first
				// window and label 0 the last.
				int j2 = numOfNumbercluesInThisRow - 1 - j;
				
				// grab values
				tk2dTextMesh d = numbercluesManager.GetNumberclueLabel('r', i, j2);
				
				// deltas
				float etimeSingleNumberclue = (1.0f / numOfNumbercluesInThisRow);
				float einnerRangeStart = (j) * etimeSingleNumberclue;
				float einnerRangeEnd = (j+1) * etimeSingleNumberclue;
				
				// percent calc
				float epercent = (thePercent - einnerRangeStart) / (einnerRangeEnd - einnerRangeStart);
				epercent = Mathf.Clamp(epercent, 0, 1);
				
				float eval = numbercluesDropCurve.Evaluate(epercent);
				// Row clues start on the left edge of the row clue backs at their own y and z.
				Vector3 t0 = new Vector3((numbercluesManager.leftEdgeOfnumbercluebackRows), d.transform.position.y, d.transform.position.z);
				Vector3 t1 = d.originalPos;
				Vector2 enewPos = MiscUtils.GetPointAlongALine2D(t0.x, t0.y, t1.x, t1.y, eval);
				
				// and set position
				d.transform.position = new Vector3(enewPos.x, enewPos.y, d.transform.position.z);
				
				//  ok... set the alpha on the numberclues
				d.color = new Color (d.color.r, d.color.g, d.color.b, 1);
				
				// when epercent is above a number, play sound...
				if(epercent == 0) {
					d.color = new Color (d.color.r, d.color.g, d.color.b, 0);
				} else {
					d.color = new Color (d.color.r, d.color.g, d.color.b, 1);
				}
				
				if(epercent > 0.15f && doNumberclueDropSounds == true) {
					// Uses the loop index j, not the label index j2, with a 20000 base. For
					// example, row 2 with j = 1 gives 20201, which keeps row keys apart from
					// column keys.
					int soundKey = (20000 + (i*100) + j);
					if(numbercluesDropSoundArray.Contains(soundKey) == false) {
						MasterAudio.PlaySound("gameplay_numberclues_drop", 0.3f);
						numbercluesDropSoundArray.Add(soundKey);
					}
				}
				
			} // end for j
		} // end for i
	}
	
	// =====================================
	// - - MOBILE ZOOM MODE TIP
	// =====================================
	public void DoFadeInOutMobileZoomModeTipLabel_pt1() {
		
		// Fades to opaque white over 0.35 s. Then pt2 waits 1.95 s, pt3 fades to transparent over
		// 0.45 s, and pt4 deactivates the label.
		if(mobileZoomPaintingTipLabel1.gameObject.activeSelf == true) {
			// tween fadein
			var percentTween1 = DOTween.To( () => mobileZoomPaintingTipLabel1.color,
			                               x => mobileZoomPaintingTipLabel1.color = x,
			                               new Color(1,1,1,1),
			                               0.35f)
				.SetEase(Ease.OutSine)
					.OnComplete( () => DoFadeInOutMobileZoomModeTipLabel_pt2() )
						.Play();
		}
	}
	
	// =====================================
	public void DoFadeInOutMobileZoomModeTipLabel_pt2() {
		// wait
		Invoke( "DoFadeInOutMobileZoomModeTipLabel_pt3", 1.0f + 0.95f);
	}

	// =====================================
	public void DoFadeInOutMobileZoomModeTipLabel_pt3(){
		// Skips the fade-out if the label was deactivated during the wait. In that case pt4 is
		// never reached.
		if(mobileZoomPaintingTipLabel1.gameObject.activeSelf == true) {
			// tween fadeout
			DOTween.To( () => mobileZoomPaintingTipLabel1.color,
			           x => mobileZoomPaintingTipLabel1.color = x,
			           new Color(mobileZoomPaintingTipLabel1.color.r, mobileZoomPaintingTipLabel1.color.g, mobileZoomPaintingTipLabel1.color.b, 0),
			           0.45f)
				.SetEase(Ease.OutQuad)
					.OnComplete( () => DoFadeInOutMobileZoomModeTipLabel_pt4() )
						.Play();
		}
	}

	// =====================================
	public void DoFadeInOutMobileZoomModeTipLabel_pt4(){
		
		// turn off
		mobileZoomPaintingTipLabel1.gameObject.SetActive(false);
	}

	// =====================================
	public void DoneWithIntroAni() {
		
		// Ends the no-input state that StartIntroAni set.
		gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY;
		
		// for tutorial mode
		// note: we want the tutorial to start AFTER the intro anis are done
		//		 so we put it in introManager
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn) {
			// With the tutorial on, gridcel input is switched off and the tutorial starts;
			// orientation change is not enabled on this path.
			gridcelsManager.InputOnGridcelsEnabled = false;
			tutorialManager.SetTutorialFSM();
			tutorialManager.StartTutorialGeneral();
		} else {
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
		}

		// mobile zoom painting messagePlaque (only on MOBILE, non-easy mode, non-game-controllerped, non-read-zoom-message)
		if(gameplayManager.isMobile) {
			// The plaque shows only on mobile, when the device doesn't rely solely on a game
			// controller, the difficulty is PRO or MASTER, and the read flag is unset.
			if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.deviceUsesGameControllerExclusively) {
				if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO ||
				   ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER) {

					if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerHasReadMobilePinchZoomMessagePlaque) {
						// Locks orientation and input while the plaque is up.
						// AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs_pt2
						// restores both.
						ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
						gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOINPUTALLOWED;
						
						AnimateOntoScreen_MessagePlaque_PinchToZoom();
					}

				}
			}

		}
		
		
	}
	
	
	// ===============================
	// PLAQUE STUFF - note: THIS MESSAGE ONLY SHOWS ON MOBILE
	// ===============================

	public void AnimateOntoScreen_MessagePlaque_PinchToZoom () {
		
		// Shared 0.3 s duration for the dimmer fade and the plaque slide. The plaque starts at the
		// UI view's horizontal center, below its bottom edge by 0.56 of the plaque height, and
		// moves to the view's center at z -2.5.
		float animationTime = 0.3f;
		
		// - - plaque
		// show screen dimmer
		screenDimmerSprite.gameObject.SetActive(true);
		// The dimmer starts centered on the UI camera as transparent white and tweens to black at
		// 0.75 alpha.
		screenDimmerSprite.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.transform.position.x, gameplayManager.uiTk2dCamera.camera.transform.position.y, screenDimmerSprite.transform.position.z);
		screenDimmerSprite.color = new Color(1, 1, 1, 0);
		// fade it in
		var colorTween1 = DOTween.To( () => screenDimmerSprite.color,
		                             x => screenDimmerSprite.color = x,
		                             new Color(0, 0, 0, 0.75f),
		                             animationTime).Play();
		
		// show the messagePlaque
		messagePlaque_pinchToZoom.SetActive(true);
		// figure out where offscreen pos is
		Vector3 plaqueOffscreenPosition = new Vector3 (gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 	//x
		                                               gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y 		// y
		                                               - (messagePlaque_pinchToZoom.renderer.bounds.size.y * 0.56f), 											// y offset
		                                               -2.5f);	//z
		
		// set its position to offscreen
		messagePlaque_pinchToZoom.transform.position = plaqueOffscreenPosition;
		
		// update pos values
		plaqueOffscreenPosition = new Vector3 (gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 	//x
		                                       gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, -2.5f);
		
		// tween it in, dude.
		// move on
		var positionTween1 = DOTween.To( () => messagePlaque_pinchToZoom.transform.localPosition,
		                                x => messagePlaque_pinchToZoom.transform.localPosition = x,
		                                plaqueOffscreenPosition,
		                                animationTime)
			.SetEase(Ease.OutSine).Play();
	}
	
	// =====================================
	public void AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs () {
		
		// Hiding the continue button first also keeps Update from calling this again during the
		// exit.
		MasterAudio.PlaySound("buttonA6", 1);
		
		// hide button
		messagePlaque_pinchToZoom_continueButton.SetActive(false);
		
		// - - plaque
		Vector3 destPos = new Vector3 (gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, 	//x
		                               gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y 		// y
		                               - (messagePlaque_pinchToZoom.renderer.bounds.size.y * 0.56f), 												// y offset
		                               -2.5f);	//z
		
		// Slides the plaque back to the same below-screen position it started from, over 0.3 s.
		// The dimmer fade below lasts 0.5 s and runs _pt2 when done, so the plaque is already off
		// screen when it is deactivated.
		var positionTween1 = DOTween.To( () => messagePlaque_pinchToZoom.transform.localPosition,
		                                x => messagePlaque_pinchToZoom.transform.localPosition = x,
		                                destPos,
		                                0.3f)
			.SetEase(Ease.OutSine).Play();
		
		// - - - - - -
		// dimmer (shows in popup, remove it)
		screenDimmerSprite.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.transform.position.x, gameplayManager.uiTk2dCamera.camera.transform.position.y, screenDimmerSprite.transform.position.z);
		// fade it
		var colorTween1 = DOTween.To( () => screenDimmerSprite.color,
		                             x => screenDimmerSprite.color = x,
		                             new Color(0, 0, 0, 0),
		                             0.5f)
			.OnComplete( () => AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs_pt2()).Play();
	}
	
	// ===============================
	public void AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs_pt2() {
		
		// Runs after the dimmer fade-out: hides the plaque and the dimmer, then records that the
		// plaque was read.
		messagePlaque_pinchToZoom.SetActive(false);
		
		screenDimmerSprite.gameObject.SetActive(false);
		
		// set flag and save
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerHasReadMobilePinchZoomMessagePlaque = true;
		// Saving the flag makes DoneWithIntroAni skip the plaque from then on, and lets
		// StartIntroAni show the zoom tip label instead.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
		
		// Ends the no-input state that DoneWithIntroAni set before showing the plaque.
		gameplayManager.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY;
	}
}
