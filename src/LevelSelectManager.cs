using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Spine;
using Xft;


/// <summary>
/// Most public fields here are read but never assigned in this class, so they have to be filled in
/// on the scene object. The private fields hold layout values computed in Start and the
/// game-controller cursor state that changes as the player moves between plaques.
/// </summary>
public class LevelSelectManager : MonoBehaviour {
	
   // Physical objects
   //-------------------
   public EMTransition emTransition_fromHall;
   public Camera emTransitionCamera_fromHall;
   public EMTransition emTransition_fromGameplay;
   public Camera mainCamera;
   public PictureframeClass pictureframePrefab;
   public ScrollCamera scrollCameraScript;
   public GameObject pictureframes;//the gameobject just holds the pictures
   public tk2dSprite backWallDarkener;
   public GameObject plaque_chosenPainting;
   public GameObject plaque_chooseDifficulty;
   /// <summary>
   /// The frame that the focus, difficulty and saved-game flows work on.
   /// FocusOnChosenPainting_byIndex sets it from the controller index, and the return-to-scrolling
   /// and cancel paths set it back to null, so code that reads it expects a focus to be in
   /// progress.
   /// </summary>
   public PictureframeClass currentlyChosenPictureframe;
   public GameObject buttonBackFromPlaquePaint;
   public GameObject buttonBackFromPlaqueChooseDifficulty;
   public GameObject buttonBackToHalls;
   public GameObject buttonTutorialOnOff;
   public ButtonUpgradeScript buttonUpgrade;
   public GameObject tutorialOnOffStuffHolder;
   public GameObject buttonHelpingHand;
   public GameObject helpingHandStuffHolder;
   public tk2dTextMesh helpingHandButtonLabel;
   public GameObject gameControllerArrow;
   public tk2dTextMesh roomTitleLabel;
   public GameObject prizeRibbonsHolder;
   
   // state vars
   public LevelSelectCommonStuff.LevelSelectStates levelSelectState;
   /// <summary>
   /// The state that was current when the helping-hand explanation plaque opened, so that
   /// HelpingHandExplained_OkPressed can restore it instead of guessing which plaque was
   /// underneath.
   /// </summary>
   public LevelSelectCommonStuff.LevelSelectStates levelSelectStateSave;
   /// <summary>
   /// Filled by RoomsInfo.GetPaintingsInfo in CreateAndArrangePictureframes_HandleCharacter. Its
   /// order sets each frame's index and the left-to-right order the controller arrow walks through.
   /// </summary>
   public List<PaintingInfo> paintingsList;
   /// <summary>
   /// Index of the frame the controller arrow points at. Start sets it to the last played frame
   /// when there is one, and FocusOnChosenPainting_byIndex uses it to pick the frame on a select
   /// press.
   /// </summary>
   public int curPaintingIndex_forGameController = 0;
   
   // room character
   public SkeletonAnimation spine_roomCharacter;
   public GameObject voiceBubble;
   public tk2dTextMesh voiceBubbleLabel;
   
   // transition stuff
   public float texture2dPanAniVal = 0f;
   
   // room character ani stuff
   private int roomCharacterAniNameIndex = 0;
   
   // saved game stuff
   private Vector3 mainCameraSavePos = new Vector3();
   /// <summary>
   /// Full size of the chosen-painting plaque, read in Awake before any animation. The focus
   /// animation shrinks the plaque to a tenth and grows it back to this value, and
   /// ReturnToNormalScrollingFromFocusedPainting_pt2 resets it to this value.
   /// </summary>
   private Vector3 chosenPlaqueScaleSave = new Vector3();
   public GameObject saveStickyNoteSprite;
   public GameObject plaqueSavedGame;
   /// <summary>
   /// Title of the frame that carries the saved-game note. FocusOnChosenPainting compares the
   /// chosen frame's title with it to open the saved-game plaque instead of the normal one. It
   /// stays empty when no note was placed.
   /// </summary>
   private string paintingTitleWithSaveStickynote = string.Empty;
   
   // bonus painting bubble stuff
   public XffectComponent xffectStarCircle;
   public EffectLayer xffectStarCircleEffectLayer;
   public XffectComponent xffectQuestionmarks;
   public EffectLayer xffectQuestionmarksLayer;
   public GameObject voiceBubbleForArtistTalking;
   public tk2dTextMesh voiceBubbleForArtistTalking_label;
   public GameObject voiceBubbleForArtistTalking_button;
   public GameObject splatSprite;
   /// <summary>
   /// Step counter for the artist's talk bubble. ButtonForwardClicked acts only on step 0, where it
   /// closes the bubble; later presses just count up.
   /// </summary>
   public int doThisForwardButtonInt = 0;
   public ZalvozoTypewriterEffect_LevelSelect typewriterScriptArtist;
   
   // texture painting stuff
   public float bigSpotlightAlphaVal = 1f;
   public Material repeatableFloorMaterial;
   public SpriteRenderer bigSpotlight;
   public Texture2D whiteBox_unantialiased_texture;
   private Texture2D paintingTexture;
   /// <summary>
   /// Every painting texture loaded by CreatePictureframe, one per frame, in creation order.
   /// </summary>
   private List<Texture2D> paintingsPNGList = new List<Texture2D>();
   /// <summary>
   /// Spotlight scale before FocusOnChosenPainting widens it for wide paintings;
   /// ReturnToNormalScrollingFromFocusedPainting_pt2 puts it back.
   /// </summary>
   private Vector3 bigSpotlightScaleSave = new Vector3();
   
   // player prizeribbon won stuff
   private int playerWonRibbons = 0;//the player stat set is the true number, this is for display only
   
   // game controller stuff
   public GameObject markerForBottomOfScreen;
   public GameObject markerForBottomOfWall;
   public enum ArrowBottomOfScreenStates {NONE, LEFTBUTTON, MIDDLEBUTTON, RIGHTBUTTON};
   /// <summary>
   /// NONE while the arrow points at paintings. Any other value means the arrow sits on a
   /// bottom-row button: MoveGameControllerStick then stops before painting navigation, and a
   /// select press clicks that button.
   /// </summary>
   public ArrowBottomOfScreenStates arrowBottomOfScreenState = ArrowBottomOfScreenStates.NONE;
   private float aniTimeForFocusEffects;
   /// <summary>
   /// Cursor index on the open plaque. -1 is that plaque's back button; what the higher values mean
   /// depends on levelSelectState, as laid out in MoveGameControllerStick.
   /// </summary>
   private int curButtonNum_GameController_plaques = 0;
   /// <summary>
   /// Upper bound for the plaque cursor. On the difficulty plaque it is the number of difficulty
   /// buttons (1, 2 or 3) and also the index of the helping-hand button; on the saved-game plaque
   /// it is 2, giving indices 0 and 1.
   /// </summary>
   private int maxButtonNum_GameController_plaques = 1;
   /// <summary>
   /// The object a select press clicks. Each PositionArrowOver method sets it together with the
   /// arrow's position, so the arrow and this reference stay in step.
   /// </summary>
   private GameObject buttonArrowIsCurrentyOver;
   /// <summary>
   /// Bottom-row cursor: 0 is the back-to-halls button and 1 is the upgrade button when it is on
   /// screen.
   /// </summary>
   private int curButtonNum_GameController_bottomScreen = 0;
   private RoomCharacterInfo roomCharacterInfo;
   private tk2dSprite gameControllerArrowSprite;
   
   // gameObject refs
   private GeneralStuff generalStuff = null;
   private ScrollCamera scrollCamera = null;
   private RoomCharacters roomCharacters = null;
   
   // painting positions
   private float firstPaintingPosX;
   /// <summary>
   /// X of the last entry in paintingsList, not of the largest X. The right scroll border is
   /// derived from it.
   /// </summary>
   private float rightmostPaintingPosX;
   /// <summary>
   /// Frame at index 0. The tutorial splat is placed under it.
   /// </summary>
   private PictureframeClass firstPictureframe;
   
   // plaque stuff
   private Vector3 plaque_chosenPaintingPos = new Vector3();
   /// <summary>
   /// Seconds taken by every plaque slide, on and off.
   /// </summary>
   private float plaqueSlideTime = 0.25f;
   
   // screen orientation
   private ScreenOrientation screenOrientationSave;
   
   // hall transition stuff
   public Texture2D hallTransitionGradationTexture_landscape;
   public Texture2D hallTransitionGradationTexture_portrait;
   
   // gameplay transition stuff
   public Texture2D gameplayTransitionGradationTexture_landscape;
   public Texture2D gameplayTransitionGradationTexture_portrait;
   
   // normal/pro/master button handling
   bool finishedAllPaintingsInThisRoom;

   /// <summary>
   /// Room character position before it is slid aside. The return tweens move it back here; the z
   /// of -5 is only its starting value before the first save.
   /// </summary>
   private Vector3 characterPositionSave = new Vector3(0f, 0f, -5f);
   
   // plaque helping hand explained stuff
   public GameObject plaque_helpingHandExplained;
   
   // player actions
   PlayerActionsZalvozo playerActionsZalvozo;

   
   // special controls message, for AmazonTV go back message, for steam mac/pc control message
   public GameObject specialControlsMessages;
   public GameObject specialControlsMessageShown;
   
   // marks mode required message on focused painting
   public GameObject marksModeRequiredLabel;
   
   // tutorial buttons over doorways in training hall
   public GameObject checkbox_Tutorial;
   
   // last played pictureframe focusing
   PictureframeClass lastPlayedPictureframe;
   
   // mouse cursor hand
   public tk2dSprite mouseCursorHand;
	
   // temp for debugging
   public float tempFloat;

   
   void Awake() {
      print ("----------LevelSelect scene");
      
      // Reads the persistent GlobalStuffManager instance before its playerActionsZalvozo field is
      // copied for the input checks in Update_AlternateButtonInput.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
      playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
	  
      // get gameObject refs
      generalStuff   = GameObject.Find("GeneralStuff").GetComponent<GeneralStuff>();
      scrollCamera   = mainCamera.gameObject.GetComponent<ScrollCamera>();
      // GameObject.Find looks objects up by name, here and for GeneralStuff above. If an object
      // with that exact name is missing, the chained GetComponent call throws a
      // NullReferenceException.
      roomCharacters = GameObject.Find("RoomCharacters").GetComponent<RoomCharacters>();
      
      //get sprite and renderer refs
      gameControllerArrowSprite = gameControllerArrow.transform.FindChild("Arrow").GetComponent<tk2dSprite>();
      
      // The star effect stays hidden until a won painting triggers
      // DoCircleStarsAniFromWinningAPainting.
      xffectStarCircle.gameObject.SetActive(false);

      // Captured before any tween touches the plaque, so later shrink-and-grow animations have a
      // true full size to return to.
      chosenPlaqueScaleSave = plaque_chosenPainting.transform.localScale;
      
      // subscribe to events
      ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();
      
      // Every handler subscribed here is removed again in OnDisable.
      ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
	  
	  ZalvozoDelegatesAndEvents.onScreenOrientationChange += ScreenOrientationChanged;
	  ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;
	  
	  // A mask transition carried over from the previous scene starts the screen in ANIMATING.
	  // MoveGameControllerStick has no branch for that state, so stick moves do nothing until
	  // DoneWithSceneTransition sets NORMALSCROLLING.
	  if(ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.doingMaskAniTransition) {
	     levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
	  } else {
	     levelSelectState = LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING;
	  }
	  
	  // SetRelative together with an endless Yoyo loop makes the arrow sprite bob 10 units up and
	  // back every 0.25 s around the local position it has when the tween starts. The bob runs on
	  // the child sprite, so the PositionArrowOver methods can move the parent without disturbing
	  // it.
	  Tweener gameControllerBounceUp = DOTween.To(
	                                              () => gameControllerArrowSprite.transform.localPosition,
			                                      x => gameControllerArrowSprite.transform.localPosition = x,
			                                      new Vector3(0f, 10f, 0f),//have to move and then back, so there's no visible ani 
			                                      0.25f
			                                     )
				                          .SetRelative(true)
				                          .SetEase(Ease.InOutExpo)
				                          .SetLoops(-1, LoopType.Yoyo)
	                                      .Play();
	  DOTween.To(
	             () => gameControllerArrowSprite.transform.localPosition,
			     x => gameControllerArrowSprite.transform.localPosition = x,
			     new Vector3(0f, 10f, 0f),
			     0.25f
			    )
			 .SetRelative(true)
			 .SetLoops(-1, LoopType.Yoyo)
			 .SetEase(Ease.InOutExpo)
			 .Play();
	  
	  GameObject helpingHandIcon = helpingHandStuffHolder.transform.FindChild("HelpingHandTextPic").gameObject;
	  // The helping-hand icon bobs 2.5 units up and back every 0.4 s, with the same relative,
	  // endless Yoyo setup as the arrow.
	  DOTween.To(
	             () => helpingHandIcon.transform.localPosition,
			     x => helpingHandIcon.transform.localPosition = x,
			     new Vector3(0f, 2.5f, 0f),//have to move and then back, so there's no visible ani 
			     0.4f
			    )
			 .SetRelative(true)
			 .SetLoops(-1, LoopType.Yoyo)
			 .SetEase(Ease.InOutCirc)
			 .Play();
      
     // hack to disable the room title icon, since it doesn't do anything
     roomTitleLabel.gameObject.GetComponent<tk2dUIItem>().enabled = false;
	}
	
	void OnEnable() {
	  // set the xffect material to the right resolution
      string theStr = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("General/particle_heavyGoldStar");
      // Append1x2x4xToThisFilename builds the resource path, and Resources.Load returns null when
      // nothing exists at that path.
      Texture2D texture2D = Resources.Load(theStr, typeof(Texture2D)) as Texture2D;
      // The material is copied with new Material before the texture is assigned, so the change
      // applies to this effect layer only and not to the shared material asset.
      Material material = new Material(xffectStarCircleEffectLayer.Material);
      xffectStarCircleEffectLayer.Material = material;
      xffectStarCircleEffectLayer.Material.mainTexture = texture2D;
      print ("----------loaded:" + theStr);
      
      // This white texture is cut to each painting's pixel size in CreatePictureframe. Unity runs
      // OnEnable before Start, so it is loaded in time for the frames to be built.
      texture2D = Resources.Load("LevelSelect/whitebox_maxPaintingSize_40x40", typeof(Texture2D)) as Texture2D;
      whiteBox_unantialiased_texture = texture2D;
      
      theStr = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("General/bigSpotlight");
      // The spotlight sprite is swapped for the resolution-matched asset before
      // FocusOnChosenPainting scales and fades it.
      Sprite sprite = Resources.Load(theStr, typeof(Sprite)) as Sprite;
      bigSpotlight.sprite = sprite;
      
      // set the artist thinking particles to the right resolution
      theStr = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("LevelSelect/particle_questionmark");
      texture2D = Resources.Load(theStr, typeof(Texture2D)) as Texture2D;
      material = new Material(xffectQuestionmarksLayer.Material);
      xffectQuestionmarksLayer.Material = material;
      xffectQuestionmarksLayer.Material.mainTexture = texture2D;
	}
	
   void OnDisable() {
	  // Removes the handlers added in Awake. The Spine Complete listener is attached only when the
	  // room has a character, hence the roomCharacterInfo null check.
	  ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
      if(roomCharacterInfo != null) {
         spine_roomCharacter.state.Complete -= CompleteAniListener_forRoomCharacterAni;
      }
      
	  ZalvozoDelegatesAndEvents.onScreenOrientationChange -= ScreenOrientationChanged;
	  ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
   }
   
   /// <summary>
   /// Orientation changes rerun the whole layout: camera height, frame heights, character position,
   /// scroll borders and the saved-game note.
   /// </summary>
   void ScreenOrientationChanged () {
   	  PositionStuff();
   }

   /// <summary>
   /// Drops references, and the textures on the two materials copied in OnEnable, so that
   /// Resources.UnloadUnusedAssets can free them.
   /// </summary>
   void OnDestroy() {
      pictureframePrefab = null;
      xffectStarCircle = null;
      xffectStarCircleEffectLayer.Material.mainTexture = null;
      xffectStarCircleEffectLayer.Material = null;
      xffectQuestionmarksLayer.Material.mainTexture = null;
      xffectQuestionmarksLayer.Material = null;
      xffectStarCircleEffectLayer = null;
      xffectQuestionmarksLayer = null;
      
      bigSpotlight = null;
      whiteBox_unantialiased_texture = null;
      
      if(spine_roomCharacter != null) {
         Destroy(spine_roomCharacter);
         spine_roomCharacter = null;
      }
      
      if(roomCharacters != null) {
         Destroy(roomCharacters);
         roomCharacters = null;
      }
      
      if(roomCharacterInfo != null) {
         roomCharacterInfo = null;
      }
      
      Resources.UnloadUnusedAssets();
	  // Kills the hall transition tweens tagged "trans" without completing them, because their
	  // setters write to objects of this scene.
	  DOTween.Kill("trans", false);
   }

   /// <summary>
   /// Parameterless wrapper so that Invoke, which takes a method name as a string, can run the hide
   /// pass.
   /// </summary>
   void DoStuffToAvoidLagsWhenPlayingInTheScene_false() {
      DoStuffToAvoidLagsWhenPlayingInTheScene(false);
   }
   
   /// <summary>
   /// Shows (true) or hides (false) a set of overlay objects and moves each 100 units along z: +100
   /// on show, -100 on hide. A show followed by a hide therefore leaves their z where it began.
   /// Start runs the show pass and schedules the hide pass 0.05 s later.
   /// </summary>
   void DoStuffToAvoidLagsWhenPlayingInTheScene(bool showOrHide) {
      
      float pickedUpZVal = 100f;
      if(!showOrHide) {
         pickedUpZVal = -100f;
      }
      
      helpingHandStuffHolder.SetActive(showOrHide);
      helpingHandStuffHolder.transform.Translate(0f, 0f, pickedUpZVal);
      
      // hide/show manual checkboxes
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == null) {
         // A null room name is replaced with "Training Hall" on the singleton, so code that runs
         // later in the scene sees that name.
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName = "Training Hall";
      }
      
      // In the Training Hall the tutorial checkbox is left as Start set it; in every other room it
      // follows showOrHide.
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
      } else {
         checkbox_Tutorial.SetActive(showOrHide);
      }
      plaque_chosenPainting.SetActive(showOrHide);
      plaque_chosenPainting.transform.Translate(0f, 0f, pickedUpZVal);
      
      bigSpotlight.gameObject.SetActive(showOrHide);
      bigSpotlight.transform.Translate(0f, 0f, pickedUpZVal);
      
      xffectStarCircle.gameObject.SetActive(showOrHide);
      xffectStarCircle.transform.Translate(0f, 0f, pickedUpZVal);
      
      // The question-mark effect is switched with its own Active and DeActive calls rather than
      // SetActive, and is moved along z like the other objects.
      if(showOrHide) {
         xffectQuestionmarks.Active();
      } else {
         xffectQuestionmarks.DeActive();
      }
      xffectQuestionmarks.transform.Translate(0f, 0f, pickedUpZVal);
      
   }
   
   void Start() {
      
      System.GC.Collect();
	  
	  // In the Training Hall the tutorial starts on unless the player has switched it off, the
	  // checkbox is shown and the ribbon counter is hidden. In every other room the tutorial is
	  // off and the checkbox is hidden.
	  if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = true;
         SetTutorialOnOff(true);
         
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerTurnedOffTutorial) {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = false;
            SetTutorialOnOff(false);
         }
         
         checkbox_Tutorial.SetActive(true);
         
         prizeRibbonsHolder.SetActive(false);
	  } else {
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = false;
         checkbox_Tutorial.SetActive(false);
	  }
      
      // HACK to fix the tk2d sprites not always appearing in the scene without weird leftover residue on the left hand side
      DoStuffToAvoidLagsWhenPlayingInTheScene(true);
      // Invoke finds the method by its string name, so renaming
      // DoStuffToAvoidLagsWhenPlayingInTheScene_false means updating this string too.
      Invoke("DoStuffToAvoidLagsWhenPlayingInTheScene_false", .05f);
      
      // Orientation changes stay locked here. SetLevelSelectStateToNormal unlocks them once the
      // entry transition is done.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
      
      
      // only if we're using the game controller do we show the arrow in the level select
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
      
      // This must run before the lines below, because they read the frames, scroll borders and
      // paintingsList that it builds.
      CreateAndArrangePictureframes_HandleCharacter();
      
      // reset main camera position based on border_lefScroll, because the galleries are aligned based on the left border in level select hall scenes
      mainCamera.transform.position = new Vector3(scrollCamera.border_leftScroll, mainCamera.transform.position.x, mainCamera.transform.position.z);
      
      // show the room title
      roomTitleLabel.text = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName;
      
      PlaceAndShowPrizeRibbonsSpriteAndLabel();
      ShowAndHideUpgradeButton(true);
      
      buttonBackToHalls.SetActive(true);
      buttonBackFromPlaquePaint.SetActive(false);
      buttonBackFromPlaqueChooseDifficulty.SetActive(false);
      
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn = false;
      
	  // last played pictureframe
	  lastPlayedPictureframe = GetPictureframeWithFilename(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.lastPlayedcurPaintingFilename);
	  // DoThisStuffJustBeforeChangingToGameplayScene wrote the played painting's file name before
	  // gameplay loaded, so on return the frame lookup above finds it. The autoscroll flag is
	  // worked out only when that frame exists.
	  doAutoscrollToPaintingToTheRightOfThisPainting = false;
	  if(lastPlayedPictureframe) {
	     doAutoscrollToPaintingToTheRightOfThisPainting = SetDoAutoscrollToPaintingToTheRightOfThisPainting(lastPlayedPictureframe.index);
	  }
	  
      if(lastPlayedPictureframe) {
         Rect screenRect = new Rect();
         screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
         // Puts the frame's x half a screen width right of the camera x, which is how this class
         // centers a painting. For example, a frame at x 900 on a 400-wide screen puts the camera
         // at 700.
         mainCamera.transform.position = new Vector3(lastPlayedPictureframe.transform.position.x - (screenRect.width*0.5f), mainCamera.transform.position.y, mainCamera.transform.position.z);
         // The controller cursor starts on the frame just played; otherwise it keeps its default
         // of 0.
         curPaintingIndex_forGameController = lastPlayedPictureframe.index;
      
         // get the star!
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting) {
            // The win flag is used up here. The painting is made fully transparent so that
            // DoCircleStarsAniFromWinningAPainting, started 0.2 s later, can fade it back in.
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting = false;
	        
	        GameObject holderOfStuffToScale = lastPlayedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
	        GameObject thePainting = holderOfStuffToScale.transform.FindChild("painting").gameObject;
	        thePainting.renderer.material.color = new Color(1f, 1f, 1f, 0f);
	        Invoke("DoCircleStarsAniFromWinningAPainting", 0.2f);
         }
      }
      
      // Places the arrow on curPaintingIndex_forGameController: the last played frame, or frame 0.
      scrollCamera.MoveGameControllerArrowToPictureframe(curPaintingIndex_forGameController);
      
      // Coming from the halls: the overlay gets its texture and is activated, and the gradation
      // texture is chosen by aspect (landscape when width is greater than height, so a square
      // screen counts as portrait). The effect starts 0.01 s later, and the main camera zooms from
      // size 33 to 25.34 over 0.95 s.
      if(ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.startMaskAniAfterSceneLoads && ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.comingFromScene == ZalvozoSceneTransition.COMINGFROMSCENE.HALLS) {
         TransitionStartAndCompleteStuff transitionStartAndCompleteStuff = emTransition_fromHall.GetComponent<TransitionStartAndCompleteStuff>();
         transitionStartAndCompleteStuff.AssignTexture();
         
         emTransition_fromHall.gameObject.SetActive(true);
         
         if(UnityEngine.Screen.width > UnityEngine.Screen.height) {
            emTransition_fromHall.ChangeTransitionGradationTexture(hallTransitionGradationTexture_landscape);
         } else {
            emTransition_fromHall.ChangeTransitionGradationTexture(hallTransitionGradationTexture_portrait);
         }
      
         Invoke("StartPlayingTransitionFromHallsScene", .01f);
         
         Camera.main.orthographicSize = 33f;
         Tweener transitionTweener = DOTween.To(
	                                            () => Camera.main.orthographicSize,
			                                    x => Camera.main.orthographicSize = x,
			                                    25.340f,
			                                    0.95f
			                                   )
				                               .SetEase(Ease.OutSine);
         transitionTweener.Play();
      }
      
      // Coming from gameplay: the same setup with the gameplay overlay and its own gradation
      // textures, played through StartPlayingTransitionFromGameplayScene.
      if(ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.startMaskAniAfterSceneLoads && ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.comingFromScene == ZalvozoSceneTransition.COMINGFROMSCENE.GAMEPLAY) {
         TransitionStartAndCompleteStuff transitionStartAndCompleteStuff = emTransition_fromGameplay.GetComponent<TransitionStartAndCompleteStuff>();
         transitionStartAndCompleteStuff.AssignTexture();
         
         emTransition_fromGameplay.gameObject.SetActive(true);
         
         emTransition_fromHall.duration = ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.myTransitionTime;
         
         if(UnityEngine.Screen.width > UnityEngine.Screen.height) {
            emTransition_fromGameplay.ChangeTransitionGradationTexture(gameplayTransitionGradationTexture_landscape);
         } else {
            emTransition_fromGameplay.ChangeTransitionGradationTexture(gameplayTransitionGradationTexture_portrait);
         }
         Invoke("StartPlayingTransitionFromGameplayScene", .01f);
      }
      
      // set up the music
      MasterAudio.Instance.crossFadeTime = 0f;
      // Music setup uses the first PlaylistController instance. isShuffle is true only around the
      // StartPlaylist call and is turned off afterwards, and the volume comes from the player's
      // music setting.
      PlaylistController pc = PlaylistController.Instances[0];
      pc.isShuffle = true;
      pc.loopPlaylist = true;
      pc.StartPlaylist("LevelSelect");
      pc.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();
      pc.isShuffle = false;
      
      // position stuff from start to make sure everything is good to go
      PositionStuff();
      
      // On a first visit to the Training Hall with the tutorial on, the artist's intro plays.
      // ArtistTalking1 saves the seen flag, so the intro appears only once per player.
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.sawArtistTalkingLevelSelect1) {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
            ArtistTalking1();
         }
      }
   }
   
   void DoCircleStarsAniFromWinningAPainting() {
      
      // Clearing the name means Start will not find a last played frame again until another
      // painting is sent to gameplay.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.lastPlayedcurPaintingFilename = string.Empty;
      
      // The star burst is centered on the won frame at z -9, in front of the frames.
      xffectStarCircle.transform.position = new Vector3(lastPlayedPictureframe.transform.position.x, lastPlayedPictureframe.transform.position.y, -9f);
      xffectStarCircle.Active();
      
      MasterAudio.PlaySound("get_a_star");
      
      // Both tweens below act on the frame's holder, which the other frame code also scales.
      GameObject holderOfStuffToScale = lastPlayedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
      
      // pops
      Tweener popTweener = DOTween.To(
		                              () => holderOfStuffToScale.transform.localScale,
				                      x => holderOfStuffToScale.transform.localScale = x,
				                      new Vector3(.05f, .05f, .05f),
				                      0.15f
				                     )
			                    .SetRelative(true)
					            .SetEase(Ease.InOutQuad)
					            .SetDelay(0.26f)
					            .SetLoops(4, LoopType.Yoyo)
                                .Play();
      
      // paint and fade up
      GameObject thePainting = holderOfStuffToScale.transform.FindChild("painting").gameObject;
      // Fades the painting from the zero alpha set in Start back to fully opaque, over 0.25 s
      // after a 0.37 s delay. The relative pop on the holder uses 4 Yoyo loops, which gives two
      // out-and-back pulses of 0.05, so the scale ends where it started.
      Tweener fadeUpTweener = DOTween.To(
		                                 () => thePainting.renderer.material.color,
				                         x => thePainting.renderer.material.color = x,
				                         new Color(1f, 1f, 1f, 1f),
				                         0.25f
				                        );
         
      // add a courtesy scroll to the painting on the right of this one to show player theres more
      if(doAutoscrollToPaintingToTheRightOfThisPainting) {
         // OnComplete is attached before Play, so the courtesy scroll starts when the fade
         // finishes, not when the stars start.
         fadeUpTweener.OnComplete(AutoscrollToPictureToRightOfLastPlayedPicture);
      }
      fadeUpTweener.SetEase(Ease.OutQuad)
                   .SetDelay(0.37f)
                   .Play();
   }
   /// <summary>
   /// Passes 1 to ScrollCamera to step the arrow and the view one painting to the right.
   /// </summary>
   void AutoscrollToPictureToRightOfLastPlayedPicture() {
      scrollCamera.MoveGameControllerArrowToNextPainting_and_scrollScreen(1);
   }
   
   /// <summary>
   /// Invoked from Start 0.01 s after setup. Over 0.85 s it shrinks the transition camera to size
   /// 0.01 and pans the overlay texture; both tweens carry the id "trans" so that OnDestroy can
   /// kill them. DoneWithSceneTransition runs at 0.39 s, before these tweens end.
   /// </summary>
   void StartPlayingTransitionFromHallsScene() {
      scrollCamera.UpdateInput(true);
      emTransition_fromHall.duration = ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.myTransitionTime;
      emTransition_fromHall.Play();
      
      Tweener transitionTweener = DOTween.To(
	                                         () => emTransitionCamera_fromHall.orthographicSize,
			                                 x => emTransitionCamera_fromHall.orthographicSize = x,
			                                 .01f,
			                                 .85f
			                                ).SetId("trans")
			                                 .Play();
      
      // The pan target comes from the singleton's hallsToLevelSelectTransitionPanYAmount, and
      // OnUpdate copies each new value into the material.
      Tweener textureTweener = DOTween.To(
	                                      () => texture2dPanAniVal,
			                              x => texture2dPanAniVal = x,
			                              ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.hallsToLevelSelectTransitionPanYAmount,
			                              .85f
			                            ).OnUpdate(UpdateTexture2dPanAniVal)
				                         .SetId("trans")
			                             .Play();
      
      Invoke("DoneWithSceneTransition", .39f);
   }
   
   /// <summary>
   /// Plays the gameplay overlay and returns to normal scrolling after 0.35 s through
   /// DoneWithSceneTransition.
   /// </summary>
   void StartPlayingTransitionFromGameplayScene() {
      scrollCamera.UpdateInput(true);
      emTransition_fromGameplay.Play();
      
      emTransition_fromHall.duration = ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.myTransitionTime;
      emTransition_fromGameplay.Play();
      
      Invoke("DoneWithSceneTransition", .35f);
   }
   
   /// <summary>
   /// Writes the tweened value into the y offset of the _ImgTex texture on the hall transition
   /// material.
   /// </summary>
   void UpdateTexture2dPanAniVal() {
      emTransition_fromHall.renderer.material.SetTextureOffset("_ImgTex", new Vector2(0f, texture2dPanAniVal));
   }
   
   /// <summary>
   /// Hides both overlays, destroys the captured screen texture kept on the transition singleton
   /// and clears the reference to it, then switches to normal scrolling with orientation changes
   /// allowed.
   /// </summary>
   void DoneWithSceneTransition() {
      emTransition_fromHall.gameObject.SetActive(false);
      emTransition_fromGameplay.gameObject.SetActive(false);
      
      Destroy(ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.screenCaptureTex2D);
      ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.screenCaptureTex2D = null;
      
      SetLevelSelectStateToNormal();
   }
   void OnTransitionComplete() {
   }
   
   
   /// <summary>
   /// This is the resting state that both scene transitions end in.
   /// </summary>
   void SetLevelSelectStateToNormal() {
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
   }
   
   /// <summary>
   /// All per-frame work is input polling.
   /// </summary>
   void Update() {
     Update_AlternateButtonInput();
   }
   
   private void PositionStuff() {
      // Refreshes the tk2d camera before any of the calls below read ScreenExtents for the current
      // screen size.
      mainCamera.GetComponent<tk2dCamera>().UpdateCameraMatrix();
      
      // A square screen counts as landscape here, because the flag only flips when height is
      // strictly greater than width.
      bool isInLandscapeOrientation = true;
      if(Screen.height > Screen.width) {
         isInLandscapeOrientation = false;
      }
      
      // The camera's y is fixed per orientation: -175 in landscape and -205 in portrait. Its x is
      // left as it was.
      if(isInLandscapeOrientation) {
         mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, -175f, mainCamera.transform.position.z);
      } else {
         mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, -205f, mainCamera.transform.position.z);
      }
      // The order matters: frame heights first, then the character, then the borders.
      // PositionTheLeftAndRightBorder reads the character's new x and firstPaintingPosX.
      RepositionAllPaintingsYCoord();
      PositionRoomCharacter();
      PositionTheLeftAndRightBorder();
      
      // The note is only moved again when it is showing, using the title stored when it was first
      // placed.
      if(saveStickyNoteSprite.activeSelf) {
         PositionStickyNoteOnPainting(paintingTitleWithSaveStickynote);
      }
      
      // A vertical move with y 1 takes the NORMALSCROLLING branch, which clears the bottom-row
      // state and puts the arrow back on the current painting. In other states the move follows
      // that state's own rules.
      MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.VERTICAL, 0, 1);
   }
   
   /// <summary>
   /// Places the character at roomCharacterInfo.myPosition with z -3.5. In portrait the x is scaled
   /// by portraitScaleXPosPercent; for example, x 200 with 0.5 gives 100. Does nothing in rooms
   /// without a character.
   /// </summary>
   public void PositionRoomCharacter() {
      if(roomCharacterInfo == null) {
         return;
      }
      
      spine_roomCharacter.transform.position = new Vector3(roomCharacterInfo.myPosition.x, roomCharacterInfo.myPosition.y, -3.5f);
      
      if(Screen.height > Screen.width) {
         spine_roomCharacter.transform.position = new Vector3(roomCharacterInfo.myPosition.x * roomCharacterInfo.portraitScaleXPosPercent, roomCharacterInfo.myPosition.y, -3.5f);
      }
   }
	
   void PositionTheLeftAndRightBorder() {
      // ScreenExtents gives the visible world rectangle. Its width is used to turn a frame x into
      // a camera x that centers that frame.
      Rect screenRect = new Rect();
      screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
      if(roomCharacterInfo != null) {
         // With a character, the left border is the midpoint between the character and the first
         // frame, moved left by half a screen width and then nudged by a per-room percentage. For
         // example, a character at 100, a first frame at 300 and a width of 400 give 200 - 200 =
         // 0, which becomes 40 with a landscape percentage of 0.1.
         scrollCameraScript.border_leftScroll = (spine_roomCharacter.transform.position.x + firstPaintingPosX) / 2;//middle position between character and first painting position x
         scrollCameraScript.border_leftScroll -= (screenRect.width*0.5f);//move it over a half screen width to corner true left of screen
         
         if(Screen.width > Screen.height) {
            scrollCameraScript.border_leftScroll += (screenRect.width * roomCharacterInfo.scootBorderLandscapePercent);
         } else {
            scrollCameraScript.border_leftScroll -= (screenRect.width * roomCharacterInfo.scootBorderPortraitPercent);
         }
      } else {
         // Without a character, the first frame is centered at the left border, and in landscape
         // the border moves 15% of a screen width to the right.
         scrollCameraScript.border_leftScroll = firstPaintingPosX;
         scrollCameraScript.border_leftScroll -= (screenRect.width*0.5f);//move it over a half screen width to corner true left of screen
         
         if(Screen.width > Screen.height) {
            scrollCameraScript.border_leftScroll += (screenRect.width * 0.15f);
         }
      }
      
      // For example, a last frame at x 2000 on a 400-wide screen gives a right border of 1800,
      // which centers that frame.
      scrollCameraScript.border_rightScroll = rightmostPaintingPosX - (screenRect.width*0.5f);//the right border is the X of the last painting, minus half the screen width
   }
   
   private void ArtistTalking1() {
      // First part of the Training Hall intro. The character is shown and input is held in
      // ANIMATING until ArtistTalking1_pt4 sets NORMALSCROLLING.
      spine_roomCharacter.gameObject.SetActive(true);
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      Rect screenRect = new Rect();
      screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
   
      
      characterPositionSave = spine_roomCharacter.transform.position;
      // The character is moved 0.6 screen widths toward negative x, then tweened back to its saved
      // position over 0.63 s. The talk bubble opens when that tween completes.
      Vector3 farRightCharacterPosibility = new Vector3(spine_roomCharacter.transform.position.x - screenRect.width*0.6f, spine_roomCharacter.transform.position.y, spine_roomCharacter.transform.position.z);
      spine_roomCharacter.transform.position = farRightCharacterPosibility;
      Tweener transitionTweener = DOTween.To(
	                                         () => spine_roomCharacter.transform.position,
			                                 x => spine_roomCharacter.transform.position = x,
			                                 characterPositionSave,
			                                 .63f
			                                )
                                     .OnComplete(ArtistTalking1_pt2)
			                         .Play();
      // The seen flag is written to disk before the intro finishes, so leaving the scene during
      // the intro still counts it as seen.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.sawArtistTalkingLevelSelect1 = true;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();
      
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
	  
      // The look_at_player animation loops while the Complete and Event listeners are removed.
      // Otherwise each loop's Complete would start the next animation in the play order, and
      // events could open the normal voice bubble. ArtistTalking1_pt3 attaches them again.
      spine_roomCharacter.state.SetAnimation(0, "look_at_player", true);
      spine_roomCharacter.state.Complete -= CompleteAniListener_forRoomCharacterAni;
      spine_roomCharacter.state.Event -= EventAniListener_forRoomCharacterAni;
      
      // turn off buttons that shouldnt be in the scene right now
      checkbox_Tutorial.SetActive(false);
     // The back-to-halls button stays hidden until ArtistTalking1_pt3, so the intro cannot be left
     // through it.
     buttonBackToHalls.SetActive(false);
   }

   /// <summary>
   /// Shows the artist's bubble, restarts the typewriter and starts an endless pulse of +0.03 scale
   /// on the continue button. The counter is reset so that the first forward press closes the
   /// bubble.
   /// </summary>
   void ArtistTalking1_pt2() {
      voiceBubbleForArtistTalking.SetActive(true);
      
      // typewriter effect
      typewriterScriptArtist.Reset();
      
      DG.Tweening.DOTween.To(
	                         () => voiceBubbleForArtistTalking_button.transform.localScale,
			                 x => voiceBubbleForArtistTalking_button.transform.localScale = x,
			                 new Vector3(0.03f, 0.03f, 0f),
			                 0.4f
			                )
			             .SetRelative(true)
					     .SetLoops(-1, LoopType.Yoyo)
					     .SetEase(Ease.InOutSine)
                         .Play();
      
      doThisForwardButtonInt = 0;
   }
   /// <summary>
   /// Reached from ButtonForwardClicked at step 0. It closes the bubble, restores the listeners,
   /// buttons and controller arrow, then pops a splat under the first painting and, in portrait,
   /// pans the camera to that painting.
   /// </summary>
   void ArtistTalking1_pt3() {
      voiceBubbleForArtistTalking.SetActive(false);
      voiceBubbleForArtistTalking_button.SetActive(false);
      
      spine_roomCharacter.state.Complete += CompleteAniListener_forRoomCharacterAni;
      spine_roomCharacter.state.Event += EventAniListener_forRoomCharacterAni;
      
      // reshow buttons
      checkbox_Tutorial.SetActive(true);
      buttonBackToHalls.SetActive(true);
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
      
      // The splat starts at a tenth of its current scale and tweens to an absolute scale of 1, so
      // it ends at unit scale whatever scale it had before.
      splatSprite.transform.localScale = new Vector3(splatSprite.transform.localScale.x * 0.1f, splatSprite.transform.localScale.y * 0.1f, splatSprite.transform.localScale.z * 0.1f);
      Tweener transitionTweener = DOTween.To(
	                                         () => splatSprite.transform.localScale,
			                                 x => splatSprite.transform.localScale = x,
			                                 new Vector3(1f, 1f, 1f),
			                                 0.29f
			                                )
			                         .SetEase(Ease.OutSine)
			                         .OnComplete(ArtistTalking1_pt4)
			                         .Play();
      splatSprite.SetActive(true);
      GameObject holderOfStuffToScale = firstPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
      GameObject whiteBorderSprite = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").gameObject;
      // The splat sits below the bottom of the first frame's white border: 180 units in landscape
      // and 190 in portrait.
      float yVal = whiteBorderSprite.renderer.bounds.min.y - 190f;
      
      if(Screen.width > Screen.height) {
         yVal = whiteBorderSprite.renderer.bounds.min.y - 180f;
      } else {
         yVal = whiteBorderSprite.renderer.bounds.min.y - 190f;
      }
      splatSprite.transform.position = new Vector3(firstPaintingPosX, yVal, splatSprite.transform.position.z);
      
      // camera scroll to first painting in portrait orientation
      if(UnityEngine.Screen.height > UnityEngine.Screen.width) {
         // Uses the same centering rule as Start: the camera x is the first frame's x minus half a
         // screen width.
         Rect screenRect = new Rect();
         screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
         Vector3 newPos = new Vector3(firstPaintingPosX - (screenRect.width*0.5f), mainCamera.transform.position.y, mainCamera.transform.position.z);
		 
		 Tweener cameraTweener = DOTween.To(
	                                        () => mainCamera.transform.position,
			                                x => mainCamera.transform.position = x,
			                                newPos,
			                                0.25f
			                               )
			                            .SetEase(Ease.InOutQuad)
			                            .Play();
      }
   }
   
   void ArtistTalking1_pt4() {
      // Starts an endless relative pulse of 0.04 every 0.5 s on the splat. ToggleTutorialOnOff and
      // FocusOnChosenPainting hide the splat.
      Tweener transitionTweener = DOTween.To(
	                                         () => splatSprite.transform.localScale,
			                                 x => splatSprite.transform.localScale = x,
			                                 new Vector3(.04f, .04f, .04f),
			                                 0.5f
			                                ).SetRelative(true)
			                                 .SetEase(Ease.InOutQuad)
					                         .SetLoops(-1, LoopType.Yoyo)
			                                 .OnComplete(ArtistTalking1_pt4)
			                                 .Play();
      
      // Control goes back to the player in NORMALSCROLLING, while orientation changes stay
      // disabled.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
   }
   
   /// <summary>
   /// Wired to the continue button in the artist's bubble. Only step 0 has an action; the counter
   /// keeps counting so that later presses do nothing.
   /// </summary>
   public void ButtonForwardClicked() {
      switch(doThisForwardButtonInt) {
         case 0:
         ArtistTalking1_pt3();
         break;
      }
      doThisForwardButtonInt++;
   }
   /// <summary>
   /// Public so that something outside this class can reveal the continue button;
   /// ArtistTalking1_pt3 hides it again.
   /// </summary>
   public void UnhideContinueButton() {
      voiceBubbleForArtistTalking_button.SetActive(true);
   }
   
   void CreateAndArrangePictureframes_HandleCharacter() {
      
      // Reset first. After the lookup below, a null value means this room has no character, and
      // the rest of the class checks for that.
      roomCharacterInfo = null;
      ZalvozoSingleton_PersistBetweenScenes<RoomsInfo>.Inst.GetPaintingsInfo(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, ref paintingsList);
      roomCharacters.GetRoomCharacterInfo(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, ref roomCharacterInfo);
      
      
      // make all the pictureframes
      for(int i = 0; i < paintingsList.Count; i++) {
         
         PaintingInfo thisPaintingsInfo = paintingsList[i];
         
         PictureframeClass theClone = CreatePictureframe(thisPaintingsInfo.filename, thisPaintingsInfo.title);
         // The index is the painting's position in paintingsList. GetPictureframeByIndex and the
         // controller cursor rely on it.
         theClone.index = i;
         
         GameObject holderOfStuffToScale = theClone.transform.FindChild("HolderOfStuffToScale").gameObject;
         tk2dSlicedSprite theFrameSlicedSprite = holderOfStuffToScale.transform.FindChild("pictureframe_slicedSprite").gameObject.GetComponent<tk2dSlicedSprite>();
         GameObject paintingGO = holderOfStuffToScale.transform.FindChild("painting").gameObject;
         GameObject whiteBorderSprite = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").gameObject;
                  
         theClone.title = thisPaintingsInfo.title;
         theClone.filename = thisPaintingsInfo.filename;
         theClone.yPercentage = thisPaintingsInfo.yPercentage;
         theClone.requiresMarksMode = thisPaintingsInfo.requiresMarksMode;
         
         Vector3 pos = new Vector3(0f, 0f, 0f);
         
         // assign x position, currently there's no way to assign y position using a tk2d camera, they all default to Y == 0
         pos.x = thisPaintingsInfo.xPos;
         pos.y = 0f;
         
         // Only x comes from the painting info here. The height is set afterwards by
         // RepositionAllPaintingsYCoord.
         theClone.transform.position = pos;
         
         if(i == 0) {
            firstPaintingPosX = pos.x;
            firstPictureframe = theClone;
         }
         
         
         // title
         tk2dTextMesh titleLabel = theClone.transform.FindChild("TitleLabel").GetComponent<tk2dTextMesh>();
         // The title is wrapped in quotes and maxChars is set to the resulting length, so the text
         // mesh has room for every character. For example, Sunflower becomes an 11-character
         // label.
         titleLabel.text = "\"" + thisPaintingsInfo.title + "\"";

          titleLabel.maxChars = titleLabel.text.Length;
         
	     // The title sits 48 units below the bottom of the white border. ForceBuild rebuilds the
	     // mesh with the new text right away.
	     float yVal = whiteBorderSprite.renderer.bounds.min.y - 48f;
         titleLabel.transform.position = new Vector3(titleLabel.transform.position.x, yVal, titleLabel.transform.position.z);
         titleLabel.ForceBuild();
         
         // spotlight offset position
         GameObject spotlight = theClone.transform.FindChild("Spotlight").gameObject;
         float yOffsetVal = theFrameSlicedSprite.dimensions.y * 0.26f;//since this is scaled, eyeball to make look ok
         // The spotlight's local y is 26% of the frame's height; for example, a 156-unit frame
         // gives 40.56.
         spotlight.transform.localPosition = new Vector3(spotlight.transform.localPosition.x, yOffsetVal, spotlight.transform.localPosition.z);
         
         // spotlight scale based on painting dimensions
         float xScaleVal = paintingGO.renderer.bounds.size.x / paintingGO.renderer.bounds.size.y;
         xScaleVal = Mathf.Clamp(xScaleVal, 0.85f, 1.2f);
	        
         spotlight.transform.localScale = new Vector3(spotlight.transform.localScale.x * xScaleVal, spotlight.transform.localScale.y, spotlight.transform.localScale.z);
         
         // dimensions
         tk2dTextMesh dimensionLabel = holderOfStuffToScale.transform.FindChild("DimensionsLabel").GetComponent<tk2dTextMesh>();
         // Pixel size as "width X height", for example "32 X 24", placed 8 units above the top of
         // the white border.
         dimensionLabel.text = string.Format("{0} X {1}", theClone.bitmapSizeX, theClone.bitmapSizeY);
         dimensionLabel.maxChars = dimensionLabel.text.Length;
	     yVal = whiteBorderSprite.renderer.bounds.max.y + 8f;
         dimensionLabel.transform.position = new Vector3(dimensionLabel.transform.position.x, yVal, dimensionLabel.transform.position.z);
         
         // prize ribbons
         ShowAndArrangePrizeribbons(theClone);
         
         // Overwritten on every pass, so after the loop it holds the x of the last painting in the
         // list.
         rightmostPaintingPosX = thisPaintingsInfo.xPos;
      }
      
      // Runs after the loop because it walks the children of pictureframes that the loop created.
      RepositionAllPaintingsYCoord();
      
      // setup mascot artist scooting
      if(roomCharacterInfo != null) {
         // The room's skeleton asset is assigned and the component is Reset before the listeners
         // go on, so they attach to the state built from this asset.
         spine_roomCharacter.skeletonDataAsset = roomCharacterInfo.mySkeletonDataAsset;
      
         spine_roomCharacter.Reset();
      
         spine_roomCharacter.state.Complete += CompleteAniListener_forRoomCharacterAni;
         spine_roomCharacter.state.Event += EventAniListener_forRoomCharacterAni;
         
         // The per-room TimeScale speeds up or slows down every animation the character plays.
         spine_roomCharacter.state.TimeScale = roomCharacterInfo.timeScale;
         
         PositionRoomCharacter();
         spine_roomCharacter.transform.localScale = roomCharacterInfo.myScale;
         
         // The voice bubble is placed from the room data at z -6, then hidden until an animation
         // event shows it.
         voiceBubble.transform.localPosition = new Vector3(roomCharacterInfo.voiceBubblePos.x, roomCharacterInfo.voiceBubblePos.y, -6f);
         
         voiceBubble.transform.localScale = new Vector3(roomCharacterInfo.voiceBubbleScale.x, roomCharacterInfo.voiceBubbleScale.y, roomCharacterInfo.voiceBubbleScale.z);
         
         voiceBubble.SetActive(false);
      
         // The int overload of Random.Range excludes its upper bound, so the starting animation is
         // picked from indices 0 to Count - 2; with a single entry, Range(0, 0) returns 0.
         roomCharacterAniNameIndex = Random.Range(0, roomCharacterInfo.animationStringsPlayOrder.Count - 1);
         PlayNextAniInCharacterPlayOrder();
      } else {
         spine_roomCharacter.gameObject.SetActive(false);
      }
      
      PositionTheLeftAndRightBorder();
      
      // Sticky note icon
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereASavedGame()) {
         // The save file reports room, category, painting and player names through ref strings.
         string deadRoomName = string.Empty;
         string deadCategoryName = string.Empty;
         string deadPaintingName = string.Empty;
         string deadPlayerName = string.Empty;
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetRoomAndPaintingNamesFromGameplayDataSaveFile(ref deadRoomName, ref deadCategoryName, ref deadPaintingName, ref deadPlayerName);
         // The note is shown only when the save belongs to the current player and to this room.
         // The saved painting name is then matched against frame titles.
         if(deadPlayerName == ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName && deadRoomName == ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName) {
            saveStickyNoteSprite.SetActive(true);
            PositionStickyNoteOnPainting(deadPaintingName);
         }
      }
   }
   
   /// <summary>
   /// Instantiates a frame under pictureframes, loads the painting texture from Resources by file
   /// name and builds the painting and white-backing sprites. It then scales the painting to fit 64
   /// units, stretches the sliced frame to the painting's shape, and stores the beaten counts and
   /// pixel size on the frame.
   /// </summary>
   PictureframeClass CreatePictureframe(string filename, string title) {
       
      float pixelsPerUnits = 1f;//standard
      // Pixels per unit follow the tk2d platform: 1, 2 or 4. The painting is rescaled to 64 units
      // on its longest side afterwards, so its final world size does not depend on this value.
      if(tk2dSystem.CurrentPlatform == "2x") {
         pixelsPerUnits = 2f;
      } else if(tk2dSystem.CurrentPlatform == "4x") {
         pixelsPerUnits = 4f;
      }
      
      // The clone is parented under pictureframes, the object every frame loop in this class
      // iterates.
      PictureframeClass clonedPictureframe = Instantiate(pictureframePrefab);
      clonedPictureframe.transform.parent = pictureframes.transform;
      
      GameObject holderOfStuffToScale = clonedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
      SpriteRenderer paintingSpriteRenderer = holderOfStuffToScale.transform.FindChild("painting").gameObject.GetComponent<SpriteRenderer>();
      SpriteRenderer whiteBorderSpriteRenderer = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").GetComponent<SpriteRenderer>();
      
      int theBeatenNormal = 0;
      int theBeatenPro = 0;
      int theBeatenMaster = 0;
      // Returns true when results are stored for this painting.
      // SetDoAutoscrollToPaintingToTheRightOfThisPainting treats true as "already played".
      bool gotDifficultyInfo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetBeatenIntsForThisPainting(title, ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, ref theBeatenNormal, ref theBeatenPro, ref theBeatenMaster);
      
      // A file name with no texture behind it makes Resources.Load return null, and the filterMode
      // line then throws.
      Texture2D texture2D = Resources.Load(filename, typeof(Texture2D)) as Texture2D;
      paintingsPNGList.Add(texture2D);
      paintingTexture = texture2D;
      
      // Point filtering and clamp wrapping keep each pixel a hard-edged block with no bleed at the
      // edges. Apply commits the changed settings.
      paintingTexture.filterMode = FilterMode.Point;
      paintingTexture.wrapMode = TextureWrapMode.Clamp;
      paintingTexture.Apply();
      paintingSpriteRenderer.sprite = Sprite.Create(paintingTexture, new Rect(0f, 0f, paintingTexture.width, paintingTexture.height), new Vector2(0.5f, 0.5f), pixelsPerUnits);
      // The backing is cut from the white texture at the painting's own pixel size and center
      // pivot, so both sprites cover the same area before scaling.
      whiteBorderSpriteRenderer.sprite = Sprite.Create(whiteBox_unantialiased_texture, new Rect(0f, 0f, paintingTexture.width, paintingTexture.height), new Vector2(0.5f, 0.5f), pixelsPerUnits);

	  
      // With no stored results, the painting sprite is hidden and wasPaintedBefore is set to true.
      // FocusOnChosenPainting reads that flag to start the question-mark effect.
      if(!gotDifficultyInfo) {//first time opening this painting, so hide the painting itself
         paintingSpriteRenderer.gameObject.SetActive(false);
         clonedPictureframe.wasPaintedBefore = true;
      }
      
      clonedPictureframe.beatenNormal = theBeatenNormal;
      clonedPictureframe.beatenPro = theBeatenPro;
      clonedPictureframe.beatenMaster = theBeatenMaster;
      
      // scale painting to fit into 64x64 spot
      float goalScaleX = 64f;
      float goalScaleY = 64f;
      // The longer side is scaled to 64 units. For example, a 40x20 painting at 1 pixel per unit
      // gets a factor of 1.6 and becomes 64x32; a 20x40 painting uses 64/40 on its height instead.
      if(paintingSpriteRenderer.bounds.size.x >= paintingSpriteRenderer.bounds.size.y) {
         float changeScale = goalScaleX / paintingSpriteRenderer.bounds.size.x;
         paintingSpriteRenderer.transform.localScale = new Vector3(paintingSpriteRenderer.transform.localScale.x * changeScale, paintingSpriteRenderer.transform.localScale.y * changeScale, paintingSpriteRenderer.transform.localScale.z);
      } else {
         float changeScale = goalScaleY / paintingSpriteRenderer.bounds.size.y;
         paintingSpriteRenderer.transform.localScale = new Vector3(paintingSpriteRenderer.transform.localScale.x * changeScale, paintingSpriteRenderer.transform.localScale.y * changeScale, paintingSpriteRenderer.transform.localScale.z);
      }
      // set whiteBorderSprite equal to painting
      whiteBorderSpriteRenderer.transform.localScale = paintingSpriteRenderer.gameObject.transform.localScale;
      
      // set painting down a hair because its currently equal to wall behind it which means pixel overlap in picture and how we see it on player camera
      paintingSpriteRenderer.gameObject.transform.localScale = new Vector3(paintingSpriteRenderer.gameObject.transform.localScale.x * .89f, paintingSpriteRenderer.gameObject.transform.localScale.y * .89f, paintingSpriteRenderer.gameObject.transform.localScale.z * .89f);
      
      // update pictureframe based on how big we want the painting to be
      tk2dSlicedSprite theFrameSlicedSprite = holderOfStuffToScale.transform.FindChild("pictureframe_slicedSprite").gameObject.GetComponent<tk2dSlicedSprite>();
      // The backing is given the painting's scale before the painting is shrunk to 89%, so the
      // painting ends up slightly smaller than its white backing; for example, 64 units of backing
      // hold about 57 units of painting.
      Vector2 the2dVector = new Vector2();
      the2dVector = theFrameSlicedSprite.dimensions;
      
      float initialLeftBorderWidth = 42f;
      float initialRightBorderWidth = 42f;
      float initialTopBorderHeight = 46f;
      float initialBottomBorderHeight = 46f;
      
      // The sliced sprite has fixed borders of 42 on each side and 46 on top and bottom; only the
      // middle stretches. For example, frame dimensions of 148x156 give a 64x64 middle.
      float initialMiddleWidth = theFrameSlicedSprite.dimensions.x - (initialLeftBorderWidth + initialRightBorderWidth);
      float initialMiddleHeight = theFrameSlicedSprite.dimensions.y - (initialTopBorderHeight + initialBottomBorderHeight);
      
      float paintingAspectRatio = paintingSpriteRenderer.bounds.size.x / paintingSpriteRenderer.bounds.size.y;
      
      // Landscape paintings change only the height: at aspect 2, height = 92 + 64/2 = 124.
      // Portrait paintings change only the width: at aspect 0.5, width = 84 + 64 * 0.5 = 116. A
      // square painting keeps the prefab's size.
      if(paintingSpriteRenderer.bounds.size.x >= paintingSpriteRenderer.bounds.size.y) {
         the2dVector.y = initialTopBorderHeight + initialBottomBorderHeight + (initialMiddleHeight * (1f / paintingAspectRatio));
      } else {
         the2dVector.x = initialLeftBorderWidth + initialRightBorderWidth + (initialMiddleWidth * paintingAspectRatio);
      }
      theFrameSlicedSprite.dimensions = the2dVector;
      
      // temporarily save for setting of beaten icon while we're here (and have access to the tex2d)
      clonedPictureframe.bitmapSizeX = texture2D.width;
      clonedPictureframe.bitmapSizeY = texture2D.height;
      
      return clonedPictureframe;
   }
   
   /// <summary>
   /// Sets every frame's y to the wall marker's y plus yPercentage of the screen height, minus 30
   /// in portrait. For example, a marker at -300, a height of 400 and 0.5 give -100 in landscape
   /// and -130 in portrait.
   /// </summary>
   void RepositionAllPaintingsYCoord() {
      
      Rect screenRect = new Rect();
      screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
      
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
         PictureframeClass theClone = pictureframes.transform.GetChild(i).GetComponent<PictureframeClass>();
         
         float yVal = markerForBottomOfWall.transform.position.y + (screenRect.height * theClone.yPercentage);
         if(Screen.height > Screen.width) {
            yVal -= 30f;
         }
         
         theClone.transform.position = new Vector3(theClone.transform.position.x, yVal, theClone.transform.position.z);
      }
      
   }
   
   /// <summary>
   /// Shows one, two or three ribbons under a frame, according to the difficulty cap for its pixel
   /// size, then marks the ones already won.
   /// </summary>
   void ShowAndArrangePrizeribbons(PictureframeClass aPictureframeClone) {
      
      GameObject holderOfStuffToScale = aPictureframeClone.transform.FindChild("HolderOfStuffToScale").gameObject;
      GameObject whiteBorderSprite = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").gameObject;
      GameObject prizeribbon1 = holderOfStuffToScale.transform.FindChild("Prizeribbon1").gameObject;
      GameObject prizeribbon2 = holderOfStuffToScale.transform.FindChild("Prizeribbon2").gameObject;
      GameObject prizeribbon3 = holderOfStuffToScale.transform.FindChild("Prizeribbon3").gameObject;
      
      GameObject pos_Left = holderOfStuffToScale.transform.FindChild("PrizeribbonPlacementLeft").gameObject;
      GameObject pos_LeftPro = holderOfStuffToScale.transform.FindChild("PrizeribbonPlacementLeftPro").gameObject;
      GameObject pos_Center = holderOfStuffToScale.transform.FindChild("PrizeribbonPlacementCenter").gameObject;
      GameObject pos_RightPro = holderOfStuffToScale.transform.FindChild("PrizeribbonPlacementRightPro").gameObject;
      GameObject pos_Right = holderOfStuffToScale.transform.FindChild("PrizeribbonPlacementRight").gameObject;
      
      // The cap comes from pixel size alone: NORMAL shows one centered ribbon, PRO two at the pro
      // positions, MASTER three at left, center and right.
      GameplayCommonStuff.DifficultyLevels theDifficulty = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetDifficultyCapabilitiesOfThesePaintingDims(aPictureframeClone.bitmapSizeX, aPictureframeClone.bitmapSizeY);
      
      // Every ribbon sits 22 units below the bottom of the white border, at the x and z of its
      // placement marker.
      float yVal = whiteBorderSprite.renderer.bounds.min.y - 22f;
      
      // set position and visibility for the prizeribbons in the level select scene
      switch(theDifficulty) {
         case GameplayCommonStuff.DifficultyLevels.NORMAL:
         prizeribbon1.transform.position = new Vector3(pos_Center.transform.position.x, yVal, pos_Center.transform.position.z);
         prizeribbon1.SetActive(true);
         prizeribbon2.SetActive(false);
         prizeribbon3.SetActive(false);
         break;
         case GameplayCommonStuff.DifficultyLevels.PRO:
         prizeribbon1.transform.position = new Vector3(pos_LeftPro.transform.position.x, yVal, pos_LeftPro.transform.position.z);
         prizeribbon2.transform.position = new Vector3(pos_RightPro.transform.position.x, yVal, pos_RightPro.transform.position.z);
         prizeribbon1.SetActive(true);
         prizeribbon2.SetActive(true);
         prizeribbon3.SetActive(false);
         break;
         case GameplayCommonStuff.DifficultyLevels.MASTER:
         prizeribbon1.transform.position = new Vector3(pos_Left.transform.position.x, yVal, pos_Left.transform.position.z);
         prizeribbon2.transform.position = new Vector3(pos_Center.transform.position.x, yVal, pos_Center.transform.position.z);
         prizeribbon3.transform.position = new Vector3(pos_Right.transform.position.x, yVal, pos_Right.transform.position.z);
         prizeribbon1.SetActive(true);
         prizeribbon2.SetActive(true);
         prizeribbon3.SetActive(true);
         break;
      }
      
      // The first ribbon's letter appears only on PRO and MASTER paintings with a normal win.
      // Ribbons 2 and 3 show theirs after a pro or master win.
      if(prizeribbon1.activeSelf) {
         if(theDifficulty == GameplayCommonStuff.DifficultyLevels.PRO || theDifficulty == GameplayCommonStuff.DifficultyLevels.MASTER) {
            if(aPictureframeClone.beatenNormal > 0) {
               GameObject theChild = prizeribbon1.transform.Find("LetterSprite").gameObject;
               theChild.SetActive(true);
            }
         }
      }
      if(prizeribbon2.activeSelf) {
         if(aPictureframeClone.beatenPro > 0) {
            GameObject theChild = prizeribbon2.transform.Find("LetterSprite").gameObject;
            theChild.SetActive(true);
         }
      }
      if(prizeribbon3.activeSelf) {
         if(aPictureframeClone.beatenMaster > 0) {
            GameObject theChild = prizeribbon3.transform.Find("LetterSprite").gameObject;
            theChild.SetActive(true);
         }
      }
     
     
      // update the sprites so color are reflective of what was won on each
      int theGoldens = 0;
      int thePlatinums = 0;
      int theDiamonds = 0;
      // The same beaten counts are read again into new names. A value of exactly 1 swaps sprites:
      // ribbon 1 when any count is 1, ribbon 2 when the pro or master count is 1, ribbon 3 when
      // the master count is 1.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetBeatenIntsForThisPainting(aPictureframeClone.title, ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, ref theGoldens, ref thePlatinums, ref theDiamonds);
      if(prizeribbon1.activeSelf) {
         if(theGoldens == 1 || thePlatinums == 1 || theDiamonds == 1) {
            prizeribbon1.GetComponent<tk2dSprite>().SetSprite("prizeribbon_small");
         }
         
         if(thePlatinums == 1 || theDiamonds == 1) {
            prizeribbon2.GetComponent<tk2dSprite>().SetSprite("prizeribbon_small");
         }
         
         if(theDiamonds == 1) {
            prizeribbon3.GetComponent<tk2dSprite>().SetSprite("prizeribbon_small");
         }
      }
   }

   /// <summary>
   /// An empty name returns null at once. Otherwise the first child whose filename matches is
   /// returned, or null if none does.
   /// </summary>
   public PictureframeClass GetPictureframeWithFilename(string theFilename) {
      if(theFilename == string.Empty) {
         return null;
      }
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
         PictureframeClass theClone = pictureframes.transform.GetChild(i).GetComponent<PictureframeClass>();
         if(theClone.filename == theFilename) {
            return theClone;
         }
      }
      return null;
   }
   /// <summary>
   /// Linear search over the frames' stored index; returns null when no frame has that index.
   /// </summary>
   public PictureframeClass GetPictureframeByIndex(int theIndex) {
      
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
         PictureframeClass theClone = pictureframes.transform.GetChild(i).GetComponent<PictureframeClass>();
         if(theClone.index == theIndex) {
            return theClone;
         }
      }
      return null;
   }
   
   public void FocusOnChosenPainting() {
      // Entry point for focusing currentlyChosenPictureframe. Input is held in ANIMATING and
      // orientation changes are locked until the plaque is in place.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;

      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

      buttonBackToHalls.SetActive(false);
      prizeRibbonsHolder.SetActive(false);
      roomTitleLabel.gameObject.SetActive(false);
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         checkbox_Tutorial.SetActive(false);
      }
      ShowAndHideUpgradeButton(false);
      
      // Scroll momentum is zeroed before the camera tween starts driving the camera position.
      scrollCamera.SetScrollMomentumToZero();
      if(splatSprite.activeSelf) {
         splatSprite.SetActive(false);
      }
      
      // Do stickynote resume paint icon and bring on the modified plaque
      if(currentlyChosenPictureframe.title == paintingTitleWithSaveStickynote) {
         // A frame carrying the saved-game note gets the saved-game plaque instead of the focus
         // animation.
         BringOnPlaqueSavedGame();
      }
      //Do normal plaque and difficulties
      else
      {
         Rect screenRect = new Rect();
         screenRect = mainCamera.GetComponent<tk2dCamera>().ScreenExtents;
         mainCameraSavePos = mainCamera.transform.position;
         Vector3 newPosForCamera = Vector3.zero;
         // The camera target centers the frame horizontally and drops below it: 0.8 of a screen
         // height in landscape, 0.72 in portrait. For example, a frame at y -100 with a height of
         // 400 gives -420 in landscape and -388 in portrait.
         if(UnityEngine.Screen.width > UnityEngine.Screen.height) {
            newPosForCamera = new Vector3(currentlyChosenPictureframe.transform.position.x - (screenRect.width*0.5f), currentlyChosenPictureframe.transform.position.y - (screenRect.height*0.5f) - (screenRect.height*0.3f), mainCamera.transform.position.z);
         } else {
            newPosForCamera = new Vector3(currentlyChosenPictureframe.transform.position.x - (screenRect.width*0.5f), currentlyChosenPictureframe.transform.position.y - (screenRect.height*0.5f) - (screenRect.height*0.22f), mainCamera.transform.position.z);
         }
         
         
         float mult = 1f;
         // With mult at 1 this is 0.5 s. The return animation reuses the same value, so focus and
         // unfocus take the same time.
         aniTimeForFocusEffects = 0.5f * mult;
         Tweener cameraTweener = DOTween.To(
		                                    () => mainCamera.transform.position,
				                            x => mainCamera.transform.position = x,
				                            newPosForCamera,
				                            aniTimeForFocusEffects
				                           ).SetEase(Ease.InOutQuad)
			                                .OnComplete(FocusOnChosenPainting_pt2)
			                                .Play();
         
         bigSpotlight.gameObject.SetActive(true);
         // The spotlight sits 80 units below the top of the white border and starts fully
         // transparent before fading in over 0.6 s.
         bigSpotlightScaleSave = bigSpotlight.transform.localScale;
         GameObject holderOfStuffToScale = currentlyChosenPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
         GameObject whiteBorderSprite = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").gameObject;
         float yVal = whiteBorderSprite.renderer.bounds.max.y - 80f;
         bigSpotlight.transform.position = new Vector3(currentlyChosenPictureframe.transform.position.x, yVal, bigSpotlight.transform.position.z);
         bigSpotlight.color = new Color(1f, 1f, 1f, 0f);
         
         // Wide paintings widen the spotlight by their aspect ratio, clamped to 1..1.11. A 40x30
         // painting gives 1.33, clamped to 1.11; a portrait painting clamps to 1 and keeps the
         // saved scale.
         float aspectRatio = currentlyChosenPictureframe.bitmapSizeX / (float)currentlyChosenPictureframe.bitmapSizeY;
         aspectRatio = Mathf.Clamp(aspectRatio, 1f, 1.11f);
         if(aspectRatio > 1f) {
            bigSpotlight.transform.localScale = new Vector3(aspectRatio * bigSpotlight.transform.localScale.x, bigSpotlight.transform.localScale.y, bigSpotlight.transform.localScale.z);
         }
         bigSpotlight.GetComponent<SpriteRenderer>().DOFade(1f, 0.6f);
         
         backWallDarkener.gameObject.SetActive(true);
         // The darkener is centered on the frame and fades from alpha 0 to 0.81 over the same
         // focus time.
         backWallDarkener.color = new Color(0f, 0f, 0f, 0f);
         backWallDarkener.transform.position = new Vector3(currentlyChosenPictureframe.transform.position.x, currentlyChosenPictureframe.transform.position.y, backWallDarkener.transform.position.z);
         Tweener tweener3 = DOTween.To(
		                               () => backWallDarkener.color,
				                       x => backWallDarkener.color = x,
				                       new Color(0f, 0f, 0f, 0.81f),
				                       aniTimeForFocusEffects
				                      ).Play();
         
         // Hides every frame's spotlight, title and dimensions label; the chosen frame's
         // dimensions label is shown again just below.
         for(int i = 0; i < pictureframes.transform.childCount; i++) {
	        GameObject clonedPictureframe = pictureframes.transform.GetChild(i).transform.gameObject;
	        GameObject spotlight = clonedPictureframe.transform.FindChild("Spotlight").gameObject;
            spotlight.SetActive(false);
            GameObject titleLabel = clonedPictureframe.transform.FindChild("TitleLabel").gameObject;
            titleLabel.SetActive(false);
            GameObject holderOfStuffToScale2 = clonedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
            tk2dTextMesh dimensionLabel = holderOfStuffToScale2.transform.FindChild("DimensionsLabel").GetComponent<tk2dTextMesh>();
            dimensionLabel.gameObject.SetActive(false);
         }
         
         // re-show dimension label
         tk2dTextMesh dimensionLabel2 = currentlyChosenPictureframe.transform.FindChild("HolderOfStuffToScale/DimensionsLabel").GetComponent<tk2dTextMesh>();
         dimensionLabel2.gameObject.SetActive(true);
         
         // hide regular title label
         GameObject titleLabel2 = currentlyChosenPictureframe.transform.FindChild("TitleLabel").gameObject;
         titleLabel2.SetActive(false);
         
         // pop chosen sign GUI
         currentlyChosenPictureframe.transform.position = new Vector3(currentlyChosenPictureframe.transform.position.x, currentlyChosenPictureframe.transform.position.y, -5f);//like foreground
         plaque_chosenPainting.SetActive(true);
	     float yVal2 = whiteBorderSprite.renderer.bounds.min.y - 160f;
         plaque_chosenPaintingPos = new Vector3(currentlyChosenPictureframe.transform.position.x, yVal2, plaque_chosenPainting.transform.position.z);
         plaque_chosenPainting.transform.position = plaque_chosenPaintingPos;
         // The plaque starts at a tenth of its current scale and grows back to
         // chosenPlaqueScaleSave while fading in.
         plaque_chosenPainting.transform.localScale = new Vector3(plaque_chosenPainting.transform.localScale.x * 0.1f, plaque_chosenPainting.transform.localScale.y * 0.1f, plaque_chosenPainting.transform.localScale.z * 0.1f);
         Tweener tweener4 = DOTween.To(
		                               () => plaque_chosenPainting.transform.localScale,
				                       x => plaque_chosenPainting.transform.localScale = x,
				                       chosenPlaqueScaleSave,
				                       aniTimeForFocusEffects
				                      ).SetEase(Ease.InOutQuad)
			                           .Play();
         
         tk2dSprite plaqueSprite = plaque_chosenPainting.GetComponent<tk2dSprite>();
         plaqueSprite.color = new Color(1f, 1f, 1f, 0f);
         Tweener tweener5 = DOTween.To(
		                               () => plaqueSprite.color,
				                       x => plaqueSprite.color = x,
				                       new Color(1f, 1f, 1f, 1f),
				                       aniTimeForFocusEffects
				                      ).SetEase(Ease.InOutQuad)
				                       .Play();
         
         // label
         tk2dTextMesh paintingTitleLabel = plaqueSprite.transform.FindChild("TitleLabel").GetComponent<tk2dTextMesh>();
         paintingTitleLabel.text = "\"" + currentlyChosenPictureframe.title + "\"";
         
         // room character scoot
         characterPositionSave = spine_roomCharacter.transform.position;
         Vector3 farRightCharacterPosibility = new Vector3(spine_roomCharacter.transform.position.x - screenRect.width*0.8f, spine_roomCharacter.transform.position.y, spine_roomCharacter.transform.position.z);
         Tweener tweener6 = DOTween.To(
		                               () => spine_roomCharacter.transform.position,
				                       x => spine_roomCharacter.transform.position = x,
				                       farRightCharacterPosibility,
				                       0.27f
				                      ).Play();
         
         // artist scooting bubble icons
         if(currentlyChosenPictureframe.wasPaintedBefore) {
            // The question marks play over frames that CreatePictureframe flagged as having no
            // stored results.
            xffectQuestionmarks.transform.position = new Vector3(currentlyChosenPictureframe.transform.position.x, currentlyChosenPictureframe.transform.position.y, -9f);
            xffectQuestionmarks.Active();
         }
         
         // marks mode required icon
         marksModeRequiredLabel.SetActive(currentlyChosenPictureframe.requiresMarksMode);
         
         // hide alternate controller arrow
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
            gameControllerArrow.SetActive(false);
         }
      }
   }
   
   public void FocusOnChosenPainting_byIndex() {
      // Controller path into focusing: picks the frame at curPaintingIndex_forGameController,
      // scales it up and invokes its ScaleDown_HolderOfStuffToScale_And_FocusOnPainting 0.12 s
      // later. An index with no frame gives null here, and the next line throws.
      currentlyChosenPictureframe = GetPictureframeByIndex(curPaintingIndex_forGameController);
      currentlyChosenPictureframe.ScaleUp_HolderOfStuffToScale();
      currentlyChosenPictureframe.Invoke("ScaleDown_HolderOfStuffToScale_And_FocusOnPainting", 0.12f);
      MasterAudio.PlaySound("buttonB");
   }
   
   void FocusOnChosenPainting_pt2() {
      // Runs when the focus camera tween ends and opens the plaque for input.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN;
      
      // The saved return x becomes the focused camera x, not the x scrolling left it at, but never
      // less than the left border. For example, with a left border of 0, a focused x of 100 is
      // kept and -50 becomes 0.
      if(mainCamera.transform.position.x < scrollCamera.border_leftScroll) {
         mainCameraSavePos.x = scrollCamera.border_leftScroll;
      } else {
         mainCameraSavePos.x = mainCamera.transform.position.x;
      }
      
      buttonBackFromPlaquePaint.gameObject.SetActive(true);
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         checkbox_Tutorial.SetActive(true);
      }
      
      // The helping-hand controls appear on the plaque in every room except the Training Hall.
      helpingHandStuffHolder.gameObject.SetActive(true);
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         helpingHandStuffHolder.SetActive(false);
      }
      ShowSpecialControlsMessage();
      
      // The cursor starts on the Paint button each time a painting is focused.
      curButtonNum_GameController_plaques = 0;
      PositionArrowOverPaintButton();
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
   }
   
   void ReturnToNormalScrollingFromFocusedPainting() {
      // Reverses the focus animation over aniTimeForFocusEffects.
      // ReturnToNormalScrollingFromFocusedPainting_pt2 finishes the job when the camera tween
      // ends.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      
      buttonBackFromPlaquePaint.SetActive(false);
      buttonBackFromPlaqueChooseDifficulty.SetActive(false);
      checkbox_Tutorial.SetActive(false);
      
      //hide alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
      
      // The helping hand is switched off if it was on, so every new focus starts with it off.
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn) {
         ToggleHelpingHandOnOff();
      }
      helpingHandStuffHolder.SetActive(false);
      
      if(specialControlsMessageShown != null) {
         specialControlsMessageShown.SetActive(false);
      }
      
      // camera
      Vector3 newPosForCamera = new Vector3(mainCameraSavePos.x , mainCameraSavePos.y, mainCameraSavePos.z);
      Tweener tweener = DOTween.To(
		                           () => mainCamera.transform.position,
				                   x => mainCamera.transform.position = x,
				                   newPosForCamera,
				                   aniTimeForFocusEffects
				                  ).SetEase(Ease.InOutQuad)
			                       .OnComplete(ReturnToNormalScrollingFromFocusedPainting_pt2)
			                       .Play();
      
      // spotlight
      bigSpotlight.GetComponent<SpriteRenderer>().DOFade(0f, 0.6f);
      
      // dark
      Tweener tweener3 = DOTween.To(
		                            () => backWallDarkener.color,
				                    x => backWallDarkener.color = x,
				                    new Color(0f, 0f, 0f, 0f),
				                    aniTimeForFocusEffects
				                   ).Play();
      
      // show all other controls and lables in pictureFrames
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
	     GameObject clonedPictureframe = pictureframes.transform.GetChild(i).transform.gameObject;
	     GameObject spotlight = clonedPictureframe.transform.FindChild("Spotlight").gameObject;
         spotlight.SetActive(true);
         GameObject titleLabel = clonedPictureframe.transform.FindChild("TitleLabel").gameObject;
         titleLabel.SetActive(true);
         GameObject holderOfStuffToScale = clonedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
         tk2dTextMesh dimensionLabel = holderOfStuffToScale.transform.FindChild("DimensionsLabel").GetComponent<tk2dTextMesh>();
         dimensionLabel.gameObject.SetActive(true);
      }
      
      // hide chosen painting title label
      GameObject titleLabel2 = currentlyChosenPictureframe.transform.FindChild("TitleLabel").gameObject;
      // The chosen frame's title stays hidden during the return, after the loop above showed all
      // titles. Part 2 shows it again.
      titleLabel2.SetActive(false);
      
      // plaque
      Vector3 plaqueScaleSave;
      // The plaque shrinks to a tenth of its current scale while fading out. Part 2 resets it to
      // chosenPlaqueScaleSave.
      plaqueScaleSave = new Vector3(plaque_chosenPainting.transform.localScale.x * 0.1f, plaque_chosenPainting.transform.localScale.y * 0.1f, plaque_chosenPainting.transform.localScale.z * 0.1f);
      Tweener tweener4 = DOTween.To(
		                            () => plaque_chosenPainting.transform.localScale,
				                    x => plaque_chosenPainting.transform.localScale = x,
				                    plaqueScaleSave,
				                    aniTimeForFocusEffects
				                   ).SetEase(Ease.InOutQuad)
				                    .Play();
      
      tk2dSprite plaqueSprite = plaque_chosenPainting.GetComponent<tk2dSprite>();
      
      Tweener tweener5 = DOTween.To(
		                            () => plaqueSprite.color,
				                    x => plaqueSprite.color = x,
				                    new Color(1f, 1f, 1f, 0f),
				                    aniTimeForFocusEffects
				                   ).Play();
      
      // scoot room character left
      Tweener tweener6 = DOTween.To(
		                            () => spine_roomCharacter.transform.position,
				                    x => spine_roomCharacter.transform.position = x,
				                    characterPositionSave,
				                    0.23f
				                   ).Play();
      
      if(currentlyChosenPictureframe.wasPaintedBefore) {
         xffectQuestionmarks.DeActive();
      }
   }
   
   void ReturnToNormalScrollingFromFocusedPainting_pt2() {
      // Restores everything the focus changed once the camera is back: state, spotlight and plaque
      // scales, the frame's z, labels and buttons. It also kills any "dim" tweens and puts the
      // arrow back.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);  
      
      // spotlight
      bigSpotlight.gameObject.SetActive(false);
      bigSpotlight.transform.localScale = bigSpotlightScaleSave;
      
      // dark
      backWallDarkener.gameObject.SetActive(false);
      
      plaque_chosenPainting.SetActive(false);
      plaque_chosenPainting.transform.localScale = chosenPlaqueScaleSave;
      
      roomTitleLabel.gameObject.SetActive(true);
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         checkbox_Tutorial.SetActive(true);
      }
      ShowAndHideUpgradeButton(true);
      
      // pop back to normal z level
      currentlyChosenPictureframe.transform.localPosition = new Vector3(currentlyChosenPictureframe.transform.localPosition.x, currentlyChosenPictureframe.transform.localPosition.y, 0.5f);
      
      // show title of clicked picture
      GameObject titleLabel = currentlyChosenPictureframe.transform.FindChild("TitleLabel").gameObject;
      titleLabel.SetActive(true);
      
      // show all other controls and lables in pictureFrames
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
	     GameObject clonedPictureframe = pictureframes.transform.GetChild(i).transform.gameObject;
	     GameObject spotlight = clonedPictureframe.transform.FindChild("Spotlight").gameObject;
         spotlight.SetActive(true);
         GameObject titleLabel2 = clonedPictureframe.transform.FindChild("TitleLabel").gameObject;
         titleLabel2.SetActive(true);
         GameObject holderOfStuffToScale = clonedPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
         tk2dTextMesh dimensionLabel = holderOfStuffToScale.transform.FindChild("DimensionsLabel").GetComponent<tk2dTextMesh>();
         dimensionLabel.gameObject.SetActive(true);
      }
      
      // stop "dim" id tween, which can happen  if player quickly goes back to halls, ani'ing could still be happening
      List<Tween> tweenList = DOTween.TweensById("dim");
      if(tweenList != null) {
         for(int i = 0; i < tweenList.Count; i++) {
            Tween thisTween = tweenList[i];
            thisTween.Kill();
         }
      }
      
      // scroll to/move alt controller arrow to last seen painting (just on return stuff)
      if(arrowBottomOfScreenState == ArrowBottomOfScreenStates.NONE) {
         scrollCamera.MoveGameControllerArrowToPictureframe(curPaintingIndex_forGameController);
      } else { // set alt controller arrow to bottom of screen back to halls button
         MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, -1, 0);
      }
      
      // show alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
      
      // reshow buttons
      buttonBackToHalls.SetActive(true);
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName != "Training Hall") {
         prizeRibbonsHolder.SetActive(true);
      }
      
      // Cleared last, after every line above that needs the frame.
      currentlyChosenPictureframe = null;
   }
   
   public void ClickedOnPaintButton() {
      // The difficulty buttons are laid out first, so maxButtonNum_GameController_plaques is set
      // before the cursor moves on the new plaque.
      ShowAndArrangeNormalMasterProButtons();
      
      // Paintings wider than 10 or taller than 12 pixels get the difficulty plaque. Smaller ones
      // go straight into gameplay at NORMAL; for example, 8x8 loads gameplay and 16x16 shows the
      // plaque.
      if(currentlyChosenPictureframe.bitmapSizeX > 10 || currentlyChosenPictureframe.bitmapSizeY > 12) {
         curButtonNum_GameController_plaques = 0;
         SlideOffToLeft_Plaque_chosenPainting();
         SlideOnPlaque_chooseDifficulty();
         
         buttonBackFromPlaquePaint.SetActive(false);
         
         // hide fire device icon overlay
         helpingHandStuffHolder.SetActive(false);
      
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
            gameControllerArrow.SetActive(false);
         }
         
         if(specialControlsMessageShown != null) {
            specialControlsMessageShown.SetActive(false);
         }
      } else {
         DoThisStuffJustBeforeChangingToGameplayScene();
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
         Application.LoadLevel("Gameplay_tk2d");
      }
   }
   
   void DoThisStuffJustBeforeChangingToGameplayScene() {
      // Kills every tween before the scene change. It also sets the tutorial flag with the same
      // rule as Start and stores the chosen painting's file and title for gameplay. Callers set
      // difficultyLevel or the save-load flag around this call, then load Gameplay_tk2d.
      DOTween.KillAll();
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = true;
         
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerTurnedOffTutorial) {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = false;
         }
      } else {
         ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = false;
      }
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename = currentlyChosenPictureframe.filename;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn = false;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle = currentlyChosenPictureframe.title;
      
      // Read back by Start on return to find this frame, scroll to it and, after a win, play the
      // star animation.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.lastPlayedcurPaintingFilename = currentlyChosenPictureframe.filename;
   }
   
   void ShowAndArrangeNormalMasterProButtons() {
      
      // Three layouts live on one plaque: a single normal button, normal plus pro, or normal, pro
      // and master. Every button is hidden first, and then only the layout for the painting's cap
      // is shown.
      GameObject button_NORMAL1 = plaque_chooseDifficulty.transform.FindChild("Button_Normal1").gameObject;
      GameObject button_NORMAL2 = plaque_chooseDifficulty.transform.FindChild("Button_Normal2").gameObject;
      GameObject normal2Stuff = plaque_chooseDifficulty.transform.FindChild("Normal2Stuff").gameObject;
      GameObject button_NORMAL3 = plaque_chooseDifficulty.transform.FindChild("Button_Normal3").gameObject;
      GameObject normal3Stuff = plaque_chooseDifficulty.transform.FindChild("Normal3Stuff").gameObject;
      
      GameObject button_PRO1 = plaque_chooseDifficulty.transform.FindChild("Button_Pro1").gameObject;
      GameObject pro1Stuff = plaque_chooseDifficulty.transform.FindChild("Pro1Stuff").gameObject;
      GameObject button_PRO2 = plaque_chooseDifficulty.transform.FindChild("Button_Pro2").gameObject;
      GameObject pro2Stuff = plaque_chooseDifficulty.transform.FindChild("Pro2Stuff").gameObject;
      
      GameObject button_MASTER = plaque_chooseDifficulty.transform.FindChild("Button_Master").gameObject;
      GameObject masterStuff = plaque_chooseDifficulty.transform.FindChild("MasterStuff").gameObject;
      
      GameplayCommonStuff.DifficultyLevels tempData = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetDifficultyCapabilitiesOfThesePaintingDims(currentlyChosenPictureframe.bitmapSizeX, currentlyChosenPictureframe.bitmapSizeY);
      
      // hide all buttons first
      button_NORMAL1.SetActive(false);
      button_NORMAL2.SetActive(false);
      button_NORMAL3.SetActive(false);
      
      button_PRO1.SetActive(false);
      button_PRO2.SetActive(false);
      
      button_MASTER.SetActive(false);
      switch(tempData) {
         case GameplayCommonStuff.DifficultyLevels.NORMAL:
         button_NORMAL1.SetActive(true);
         // maxButtonNum_GameController_plaques is the number of difficulty buttons, and
         // MoveGameControllerStick also uses it as the helping-hand index; for example, 2 on a PRO
         // plaque.
         maxButtonNum_GameController_plaques = 1;
         break;
         case GameplayCommonStuff.DifficultyLevels.PRO:
         button_NORMAL2.SetActive(true);
         normal2Stuff.SetActive(true);
            button_PRO1.SetActive(true);
            pro1Stuff.SetActive(true);
            button_PRO2.SetActive(false);
            pro2Stuff.SetActive(false);
         button_NORMAL3.SetActive(false);
         normal3Stuff.SetActive(false);
            button_MASTER.SetActive(false);
            masterStuff.SetActive(false);
         maxButtonNum_GameController_plaques = 2;
         
         // Each checkbox shows whether that difficulty has been beaten, using the counts stored on
         // the frame by CreatePictureframe.
         tk2dUIToggleControl checkbox_Normal2 = normal2Stuff.transform.Find("Checkbox").gameObject.GetComponent<tk2dUIToggleControl>();
         if(currentlyChosenPictureframe.beatenNormal > 0) {
            checkbox_Normal2.IsOn = true;
         } else {
            checkbox_Normal2.IsOn = false;
         }
         tk2dUIToggleControl checkbox_Pro1 = pro1Stuff.transform.Find("Checkbox").gameObject.GetComponent<tk2dUIToggleControl>();
         if(currentlyChosenPictureframe.beatenPro > 0) {
            checkbox_Pro1.IsOn = true;
         } else {
            checkbox_Pro1.IsOn = false;
         }
         break;
         case GameplayCommonStuff.DifficultyLevels.MASTER:
         button_NORMAL3.SetActive(true);
         normal3Stuff.SetActive(true);
            button_PRO2.SetActive(true);
            pro2Stuff.SetActive(true);
            button_MASTER.SetActive(true);
            masterStuff.SetActive(true);
         button_PRO1.SetActive(false);
         pro1Stuff.SetActive(false);
            button_NORMAL2.SetActive(false);
            normal2Stuff.SetActive(false);
         maxButtonNum_GameController_plaques = 3;
         
         tk2dUIToggleControl checkbox_Normal3 = normal3Stuff.transform.Find("Checkbox").gameObject.GetComponent<tk2dUIToggleControl>();
         if(currentlyChosenPictureframe.beatenNormal > 0) {
            checkbox_Normal3.IsOn = true;
         } else {
            checkbox_Normal3.IsOn = false;
         }
         tk2dUIToggleControl checkbox_Pro2 = pro2Stuff.transform.Find("Checkbox").gameObject.GetComponent<tk2dUIToggleControl>();
         if(currentlyChosenPictureframe.beatenPro > 0) {
            checkbox_Pro2.IsOn = true;
         } else {
            checkbox_Pro2.IsOn = false;
         }
         tk2dUIToggleControl checkbox_Master = masterStuff.transform.Find("Checkbox").gameObject.GetComponent<tk2dUIToggleControl>();
         if(currentlyChosenPictureframe.beatenMaster > 0) {
            checkbox_Master.IsOn = true;
         } else {
            checkbox_Master.IsOn = false;
         }
         break;
      }
   }
   
   /// <summary>
   /// Each difficulty button stores its level, prepares the shared data and loads the gameplay
   /// scene with Application.LoadLevel.
   /// </summary>
   public void ClickedOnDifficulty_Normal() {
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
      DoThisStuffJustBeforeChangingToGameplayScene();
      Application.LoadLevel("Gameplay_tk2d");
   }
   public void ClickedOnDifficulty_Pro() {
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = GameplayCommonStuff.DifficultyLevels.PRO;
      DoThisStuffJustBeforeChangingToGameplayScene();
      Application.LoadLevel("Gameplay_tk2d");
   }
   public void ClickedOnDifficulty_Master() {
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = GameplayCommonStuff.DifficultyLevels.MASTER;
      DoThisStuffJustBeforeChangingToGameplayScene();
      Application.LoadLevel("Gameplay_tk2d");
   }
   
   void SlideOnFromLeft_Plaque_chosenPainting() {
      // Slides the chosen-painting plaque back to plaque_chosenPaintingPos.
      // SetupBackButton_for_plaqueChosenPainting then restores its buttons and state.
      plaque_chosenPainting.gameObject.SetActive(true);
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      Tweener tweener = DOTween.To(
		                           () => plaque_chosenPainting.transform.position,
				                   x => plaque_chosenPainting.transform.position = x,
				                   plaque_chosenPaintingPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(SetupBackButton_for_plaqueChosenPainting)
			                       .Play();
   }
   
   void SlideOffToLeft_Plaque_chosenPainting() {
      // The target is the left edge of the view (viewport x 0) minus half the plaque's width, at
      // the plaque's current y, so the plaque ends just off screen.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      Vector3 offscreenPos = new Vector3();
      offscreenPos = mainCamera.ViewportToWorldPoint(new Vector3(0, 0, 0));
      offscreenPos.x -= (plaque_chosenPainting.renderer.bounds.size.x * 0.5f);
      offscreenPos.y = plaque_chosenPainting.transform.position.y;
      Tweener tweener = DOTween.To(
		                           () => plaque_chosenPainting.transform.position,
				                   x => plaque_chosenPainting.transform.position = x,
				                   offscreenPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(() => generalStuff.SetActiveState_fromHOTWeen(plaque_chosenPainting.gameObject, true))
			                       .Play();
   }
   
   void SlideOnPlaque_chooseDifficulty() {
      // The difficulty plaque starts just past the right edge of the view, at the chosen plaque's
      // height. It then slides to the frame's x, 160 units below the white border; the two
      // orientation branches compute the same position.
      plaque_chooseDifficulty.SetActive(true);
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      GameObject holderOfStuffToScale = currentlyChosenPictureframe.transform.FindChild("HolderOfStuffToScale").gameObject;
      GameObject whiteBorderSprite = holderOfStuffToScale.transform.FindChild("whiteBorderSprite").gameObject;
      
      Vector3 offscreenPos;
      offscreenPos = new Vector3();
      offscreenPos = mainCamera.ViewportToWorldPoint(new Vector3(1, 0, 0));
      offscreenPos.x += (plaque_chooseDifficulty.renderer.bounds.size.x * 0.5f);
      offscreenPos.y = plaque_chosenPainting.transform.position.y;
      plaque_chooseDifficulty.transform.position = offscreenPos;
      
      Vector3 finalPos = Vector3.zero;
      if(UnityEngine.Screen.width > UnityEngine.Screen.height) {
         finalPos = new Vector3(currentlyChosenPictureframe.transform.position.x, whiteBorderSprite.renderer.bounds.min.y - 160f, plaque_chosenPainting.transform.position.z);
      } else {
         finalPos = new Vector3(currentlyChosenPictureframe.transform.position.x, whiteBorderSprite.renderer.bounds.min.y - 160f, plaque_chosenPainting.transform.position.z);
      }
	  
      Tweener tweener = DOTween.To(
		                           () => plaque_chooseDifficulty.transform.position,
				                   x => plaque_chooseDifficulty.transform.position = x,
				                   finalPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(SetupBackButton_for_plaqueChooseDifficulty)
			                       .Play();
   }
   
   void SlideOffToRight_Plaque_chooseDifficulty() {
      // Mirrors the slide-on: the difficulty plaque slides to just past the right edge of the view
      // at its current height.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.ANIMATING;
      Vector3 offscreenPos;
      offscreenPos = new Vector3();
	  offscreenPos = mainCamera.ViewportToWorldPoint(new Vector3(1, 0, 0));
      offscreenPos.x += (plaque_chooseDifficulty.renderer.bounds.size.x * 0.5f);
      offscreenPos.y = plaque_chooseDifficulty.transform.position.y;
      Tweener tweener = DOTween.To(
		                           () => plaque_chooseDifficulty.transform.position,
				                   x => plaque_chooseDifficulty.transform.position = x,
				                   offscreenPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(() => generalStuff.SetActiveState_fromHOTWeen(plaque_chooseDifficulty.gameObject, false))
			                       .Play();
   }
   
   void SetupBackButton_for_plaqueChosenPainting() {
      // Runs when the chosen-painting plaque finishes sliding back in. It reopens input in
      // PLAQUECHOSENPAINTING_ONSCREEN with the arrow on the Paint button.
      buttonBackFromPlaquePaint.SetActive(true);
      helpingHandStuffHolder.SetActive(true);
      if(specialControlsMessageShown != null) {
         specialControlsMessageShown.SetActive(true);
      }
      
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN;
      PositionArrowOverPaintButton();
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
   }
   void SetupBackButton_for_plaqueChooseDifficulty() {
      // Runs when the difficulty plaque has arrived. The cursor index is already 0 from
      // ClickedOnPaintButton, so the arrow lands on the normal button.
      buttonBackFromPlaqueChooseDifficulty.SetActive(true);
      helpingHandStuffHolder.SetActive(true);
      if(specialControlsMessageShown != null) {
         specialControlsMessageShown.SetActive(true);
      }
      
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOOSEDIFFICULTY_ONSCREEN;
      PositionArrowOverDifficultyButton();
   }
   
   //Buttons to select difficulty
   public void GoFromChooseDifficultyBackToChosenPainting() {
      // The back button on the difficulty plaque: the plaques swap, and the cursor resets to Paint
      // for when the chosen plaque returns.
      curButtonNum_GameController_plaques = 0;
      
      SlideOffToRight_Plaque_chooseDifficulty();
      SlideOnFromLeft_Plaque_chosenPainting();
      
      buttonBackFromPlaqueChooseDifficulty.SetActive(false);
      
      // hide fire device icon overlay
      helpingHandStuffHolder.SetActive(false);
      if(specialControlsMessageShown != null) {
         specialControlsMessageShown.SetActive(false);
      }
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   
   // helping hand stuff
   public void HelpingHandButtonPressed() {
      
      // show helping hand explained message if player switched this to true for the first time
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerSawHelpingHandExplained) {
         // Both branches toggle the helping hand. The first time the player does it, the
         // explanation plaque also opens; HelpingHandExplained_OkPressed marks it as seen.
         ToggleHelpingHandOnOff();
         BringOnPlaqueHelpingHandExplained();
      } else {
         ToggleHelpingHandOnOff();
      }
   }
   
   public void ToggleHelpingHandOnOff() {
      // Flips the shared helpingHandIsOn flag and sets the button label to On or Off to match.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn;
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn) {
         helpingHandButtonLabel.text = "On";
      } else {
         helpingHandButtonLabel.text = "Off";
      }
   }
   
   public void PlayNextAniInCharacterPlayOrder() {
      // Plays the current entry once on track 0, then advances with wrap-around. For example, with
      // three entries and the index at 1, it plays entry 1 and the index becomes 2, then 0.
      string aniName = roomCharacterInfo.animationStringsPlayOrder[roomCharacterAniNameIndex];
      spine_roomCharacter.state.SetAnimation(0, aniName, false);
      roomCharacterAniNameIndex++;
      if(roomCharacterAniNameIndex >= roomCharacterInfo.animationStringsPlayOrder.Count) {
         roomCharacterAniNameIndex = 0;
      }
   }
   // fires when ani is completely done, ie arm up starts, ani ends, next ani starts here
   public void CompleteAniListener_forRoomCharacterAni (Spine.AnimationState aniState, int trackIndex, int loopCount) {
      // Spine raises Complete when an animation reaches its end. Because entries are started with
      // loop false, each finished entry starts the next one, so the play order cycles for as long
      // as the listener is attached.
      PlayNextAniInCharacterPlayOrder();   
   }
   
   // fires when ani traverses an event in middle of the ani
   public void EventAniListener_forRoomCharacterAni (Spine.AnimationState aniState, int trackIndex, Spine.Event theEvent) {
      // The hide_vb event closes the bubble; every other event name is bubble text with a leading
      // digit.
      if(theEvent.Data.Name == "hide_vb") {
         voiceBubble.SetActive(false);
         return;
      }
      
      // the first character of the event name tells if all paintings in this room must be finished (1) or not (0), the rest is the bubble text
      char statusChar = theEvent.Data.Name[0];
      // int.Parse throws a FormatException when the first character is not a digit. Digits other
      // than 0 and 1 skip both cases and go straight to the random check.
      int testBool = int.Parse(statusChar.ToString());
      switch(testBool) {
         case 0:
         if(finishedAllPaintingsInThisRoom) {
            return;
         }
         break;
         case 1:
         if(!finishedAllPaintingsInThisRoom) {
            return;
         }
         break;
      }
      // Random.Range(0, 100) gives 0..99. Values below 65 return, so 35 events in 100 show the
      // bubble.
      int testVal = Random.Range(0, 100);
      if(testVal < 65) {
         return;
      }
      // The leading digit is dropped and each literal "/n" becomes a line break. For example,
      // "0Hi/nthere" shows two lines when the room is not finished.
      string trimmedDialog = theEvent.Data.Name.Substring(1);
      voiceBubbleLabel.text = trimmedDialog.Replace("/n", "\n");
      voiceBubble.SetActive(true);
   }
   
   
   // save game set sticky note
   private void PositionStickyNoteOnPainting(string thePaintingTitle) {
      // Every frame with a matching title moves the note, so with duplicate titles the last one
      // wins. With no match, the note and the stored title stay unchanged.
      for(int i = 0; i < pictureframes.transform.childCount; i++) {
         Transform child = pictureframes.transform.GetChild(i);
         PictureframeClass theClone = child.GetComponent<PictureframeClass>();
         
         if(theClone.title == thePaintingTitle) {
            saveStickyNoteSprite.transform.position = new Vector3(theClone.transform.position.x, theClone.transform.position.y, -5f);
            paintingTitleWithSaveStickynote = theClone.title;
         }
      }
   }
   
   void BringOnPlaqueSavedGame() {
      // Opens the saved-game plaque instead of the focus animation. It starts just past the right
      // edge of the view at mid-height, at z -5.7, and slides to the view's center.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUESTICKYNOTESAVE_ONSCREEN;
      
      plaqueSavedGame.SetActive(true);

      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
      
      // Resume bubble
      Vector3 offscreenPos;
      offscreenPos = new Vector3();
      offscreenPos = mainCamera.ViewportToWorldPoint(new Vector3(1, 0.5f, -5.7f));
      offscreenPos.x += (plaqueSavedGame.renderer.bounds.size.x * 0.5f);
      offscreenPos.z = -5.7f;
      plaqueSavedGame.transform.position = offscreenPos;
      Vector3 slideTowardsPos = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
      slideTowardsPos.z = -5.7f;
      Tweener tweener = DOTween.To(
		                           () => plaqueSavedGame.transform.position,
				                   x => plaqueSavedGame.transform.position = x,
				                   slideTowardsPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(BringOnPlaqueSavedGame_pt2)
			                       .Play();
      
      // hide alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   
   void BringOnPlaqueSavedGame_pt2() {
      // The saved-game plaque has two cursor slots, 0 for Cancel and 1 for Resume; the arrow is
      // placed on whichever index the cursor already holds.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUESTICKYNOTESAVE_ONSCREEN;
      maxButtonNum_GameController_plaques = 2;
      PositionArrowOverStickyNoteButton();
   }
   
   public void ResumeSavedStickynoteGame() {
      // Sets the flag that tells gameplay to load the save file, then prepares and loads the
      // gameplay scene like a normal start.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doGamplaySaveFileLoad = true;
      DoThisStuffJustBeforeChangingToGameplayScene();
      Application.LoadLevel("Gameplay_tk2d");
   }
   public void StartOverStickynoteGame() {
      // The saved-game path skipped the focus code that sets plaque_chosenPaintingPos, so it is
      // recomputed here for the current frame. The slide back from the difficulty plaque then
      // returns to the right place.
      plaqueSavedGame.SetActive(false);
      GameObject whiteBorderSprite = currentlyChosenPictureframe.transform.FindChild("HolderOfStuffToScale/whiteBorderSprite").gameObject;
      plaque_chosenPaintingPos = new Vector3(currentlyChosenPictureframe.transform.position.x, whiteBorderSprite.renderer.bounds.min.y - 160f, plaque_chosenPainting.transform.position.z);
      plaque_chosenPainting.transform.position = plaque_chosenPaintingPos;
      ClickedOnPaintButton();
   }
   public void CancelSavedStickynoteGame() {
      // Closes the saved-game plaque straight back to scrolling, restoring the bottom buttons,
      // ribbon counter and upgrade button.
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true); 
      
      plaqueSavedGame.SetActive(false);
      
      buttonBackToHalls.SetActive(true);
      prizeRibbonsHolder.SetActive(true);
      ShowAndHideUpgradeButton(true);
      
      currentlyChosenPictureframe = null;
      
      // scroll to/move alt controller arrow to last seen painting
      if(arrowBottomOfScreenState == ArrowBottomOfScreenStates.NONE) {
         scrollCamera.MoveGameControllerArrowToPictureframe(curPaintingIndex_forGameController);
      } else { // set alt controller arrow to bottom of screen back to halls button
         MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, -1, 0);
      }
      
      // show alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
   }
   
   // helping hand explained plaque
   void BringOnPlaqueHelpingHandExplained() {
      // Saves the state underneath so the OK handler can return to it.
      levelSelectStateSave = levelSelectState;
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUEHELPINGHANDEXPLAINED_ONSCREEN;
      
      plaque_helpingHandExplained.SetActive(true);

      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
      
      Vector3 offscreenPos;
      offscreenPos = new Vector3();
      offscreenPos = mainCamera.ViewportToWorldPoint(new Vector3(1, 0.5f, -6.34f));
      offscreenPos.x += (plaque_helpingHandExplained.renderer.bounds.size.x * 0.5f);
      offscreenPos.z = -6.34f;
      plaque_helpingHandExplained.transform.position = offscreenPos;
      Vector3 slideTowardsPos = mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
      slideTowardsPos.z = -6.34f;
      Tweener tweener = DOTween.To(
		                           () => plaque_helpingHandExplained.transform.position,
				                   x => plaque_helpingHandExplained.transform.position = x,
				                   slideTowardsPos,
				                   plaqueSlideTime
				                  ).SetEase(Ease.OutQuad)
			                       .OnComplete(BringOnPlaqueHelpingHandExplained_pt2)
			                       .Play();
      
      // The dim sprite is placed at the plaque's target center, at z -6.32, just behind the plaque
      // at -6.34.
      GameObject dimSprite = plaque_helpingHandExplained.transform.Find("DimSprite").gameObject;
      Vector3 newDimPos = slideTowardsPos;
      newDimPos.z = -6.32f;
      dimSprite.transform.position = newDimPos;
      
      // hide alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   
   /// <summary>
   /// Runs when the slide finishes and puts the arrow on the OK button.
   /// </summary>
   void BringOnPlaqueHelpingHandExplained_pt2() {
      levelSelectState = LevelSelectCommonStuff.LevelSelectStates.PLAQUEHELPINGHANDEXPLAINED_ONSCREEN;
      PositionArrowOverHelpingHandExplained();
   }
   
   public void HelpingHandExplained_OkPressed() {
      // Restores the state saved when the plaque opened and re-enables orientation changes. The
      // seen flag is then saved to disk so the explanation appears only once.
      levelSelectState = levelSelectStateSave;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
      
      plaque_helpingHandExplained.SetActive(false);
      
      // reset game controller arrow just to make sure
      MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);
      
      // show alternate controller arrow
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(true);
      }
	  
	  ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerSawHelpingHandExplained = true;
	  ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();
   }
   
   
   /// <summary>
   /// Set in Start for the last played frame; DoCircleStarsAniFromWinningAPainting reads it to
   /// decide on the courtesy scroll.
   /// </summary>
   bool doAutoscrollToPaintingToTheRightOfThisPainting;
   
   /// <summary>
   /// True only when a next painting exists and has no stored results. For example, with 5
   /// paintings, index 4 returns false, and index 2 returns false if painting 3 has results.
   /// </summary>
   private bool SetDoAutoscrollToPaintingToTheRightOfThisPainting(int thePaintingIndex) {
      
      // if there's no painting to the right, do no autocroll
      if(thePaintingIndex >= paintingsList.Count - 1) {
         return false;
      }
      int nextPaintingIndex = thePaintingIndex + 1;
      
      // if we havent played the right painting yet, do autoscroll
      int junk1 = 0;
      int junk2 = 0;
      int junk3 = 0;
      bool paintingWasAlreadyPlayed = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetBeatenIntsForThisPainting(paintingsList[nextPaintingIndex].title, ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, ref junk1, ref junk2, ref junk3);
      if(paintingWasAlreadyPlayed) {
         return false;
      }
      
      return true;
   }
   
   public void ToggleTutorialOnOff() {
      // Only acts while scrolling or while the chosen-painting plaque is open; other states return
      // without a change.
      if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING || levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN) {
      } else {
         return;
      }
      // Flips both the session flag and the saved preference, then saves. The label and the splat
      // visibility follow the new value.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerTurnedOffTutorial = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerTurnedOffTutorial;
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();
      
      tk2dTextMesh label = buttonTutorialOnOff.transform.FindChild("ButtonGraphic/OnOffLabel").gameObject.GetComponent<tk2dTextMesh>();
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn) {
         label.text = "On";
      } else {
         label.text = "Off";
      }
      
      if(splatSprite.activeSelf) {
         splatSprite.SetActive(false);
      }
   }
   
   private void SetTutorialOnOff(bool theOnOrOff) {
      // Sets the shared flag and the checkbox's toggle state together, so the two agree.
      ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn = theOnOrOff;
      checkbox_Tutorial.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn;
   }
   
   //game controller
   private void MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal) {
      
      // do nothing stuff
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled) {
         // Moves the controller cursor by one stick step, raised by onGameControllerRepeatMoves
         // and also called directly with fixed values. Input is ignored when disabled, while an
         // "arrowScrollScreen" tween exists, or while the scroll camera still has momentum. Each
         // state has its own index scheme, clamped and then mapped to a PositionArrowOver call;
         // ANIMATING has no branch, so moves during animations are dropped.
         return;
      }
      // dont let player press continuously if momentum is still going to help with weird camera traveling at above 0 momentum
      if(DOTween.TweensById("arrowScrollScreen") != null || scrollCamera.momentum != 0f) {
         return;
      }
      
      if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING) {
         
         // bottomScreen buttons
         if(moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL) {
            // Down on the wall moves the arrow to the bottom row's first button, back to halls. Up
            // returns the arrow to the current painting.
            curButtonNum_GameController_bottomScreen = 0;
            if(yAxisVal < 0) {
               arrowBottomOfScreenState = ArrowBottomOfScreenStates.LEFTBUTTON;
               PositionArrowOverBackToHallsButton();
            } else if(yAxisVal > 0) {
               arrowBottomOfScreenState = ArrowBottomOfScreenStates.NONE;
               scrollCamera.MoveGameControllerArrowToPictureframe(curPaintingIndex_forGameController);
            }
         } else if(moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL && arrowBottomOfScreenState != ArrowBottomOfScreenStates.NONE) {
            // increment/decrease int
            if(xAxisVal < 0f) {
               curButtonNum_GameController_bottomScreen--;
            } else if(xAxisVal > 0f) {
               curButtonNum_GameController_bottomScreen++;
            }
            
            // check clamps
            if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
               // In the Training Hall the bottom-row index is clamped to 0..1. Elsewhere it is
               // clamped to 0..1 while the upgrade button is on screen and forced to 0 otherwise.
               if(buttonUpgrade.isOnScreen) {
                  curButtonNum_GameController_bottomScreen = Mathf.Clamp(curButtonNum_GameController_bottomScreen, 0, 1);
               }else if(buttonUpgrade.isOnScreen) {
                 curButtonNum_GameController_bottomScreen = Mathf.Clamp(curButtonNum_GameController_bottomScreen, 0, 1);
               } else {
                  curButtonNum_GameController_bottomScreen = Mathf.Clamp(curButtonNum_GameController_bottomScreen, 0, 1);
               }
            } else if(buttonUpgrade.isOnScreen) {
                 curButtonNum_GameController_bottomScreen = Mathf.Clamp(curButtonNum_GameController_bottomScreen, 0, 1);
               } else {
                  curButtonNum_GameController_bottomScreen = 0;
               }
            
            // reposition arrow
            if(curButtonNum_GameController_bottomScreen == 0) {
               arrowBottomOfScreenState = ArrowBottomOfScreenStates.LEFTBUTTON;
               PositionArrowOverBackToHallsButton();
            } else if(curButtonNum_GameController_bottomScreen == 1) {
               // Index 1 goes to the upgrade button when it is on screen. In the Training Hall
               // without it, the index falls back to 0 and the arrow stays where it was.
               if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
                  if(buttonUpgrade.isOnScreen) {
                     arrowBottomOfScreenState = ArrowBottomOfScreenStates.MIDDLEBUTTON;
                     PositionArrowOverUpgradeButton();
                  } else {
                     curButtonNum_GameController_bottomScreen = 0;
                  }
               } else if(buttonUpgrade.isOnScreen) {
                  arrowBottomOfScreenState = ArrowBottomOfScreenStates.RIGHTBUTTON;
                  PositionArrowOverUpgradeButton();
               } else {
                  arrowBottomOfScreenState = ArrowBottomOfScreenStates.RIGHTBUTTON;
                  PositionArrowOverHelpingHand();
               }
            }
         }
         
         // moved arrow to bottom buttons, get out of this here.  We dont want to fluidly move to the top of screen paintings after it's displayed at the bottom forever via holding joystick arrow down
         if(arrowBottomOfScreenState != ArrowBottomOfScreenStates.NONE) {
            return;
         }
         
         
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN) {
         // increment/decrease int
         if(moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL) {
            
            // Indices on this plaque: -1 back, 0 Paint, 1 helping hand (other rooms), 2 tutorial
            // checkbox (Training Hall). In the Training Hall, left from the checkbox jumps
            // straight to -1.
            if(xAxisVal < 0f && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall" && curButtonNum_GameController_plaques == 2) {
               curButtonNum_GameController_plaques = -1;
            } else if(xAxisVal > 0f ) {
               curButtonNum_GameController_plaques++;
            } else if(xAxisVal < 0f) {
               curButtonNum_GameController_plaques--;
            }
            
         } else if(moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL) {
            
            // Down from the checkbox lands on Paint; otherwise down subtracts 1, so from Paint it
            // reaches the back button.
            if(yAxisVal < 0f) {
               if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall" && curButtonNum_GameController_plaques == 2) {
                  curButtonNum_GameController_plaques = 0;
               } else {
                  curButtonNum_GameController_plaques--;
               }
            } else if(yAxisVal > 0f) {
               // Up from Paint in the Training Hall goes to the checkbox, up from the upper bound
               // steps back one, and up from the back button returns to Paint.
               if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall" && curButtonNum_GameController_plaques == 0) {
                  curButtonNum_GameController_plaques = 2;
               } else if(curButtonNum_GameController_plaques == maxButtonNum_GameController_plaques) {
                  curButtonNum_GameController_plaques--;
               } else if(curButtonNum_GameController_plaques == -1) {
                  curButtonNum_GameController_plaques = 0;
               }
            }
            
         }
         
         // check clamps
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
            // Training Hall indices run -1..2 and other rooms -1..1, so right from the helping
            // hand stays on it.
            curButtonNum_GameController_plaques = Mathf.Clamp(curButtonNum_GameController_plaques, -1, 2);
         } else {
         curButtonNum_GameController_plaques = Mathf.Clamp(curButtonNum_GameController_plaques, -1, 1);
         }
         
         // reposition arrow
         if(curButtonNum_GameController_plaques == -1) {
            PositionArrowOverBackButtonFromPlaquePaint();
         } else if(curButtonNum_GameController_plaques == 0) {
            PositionArrowOverPaintButton();
         } else if(curButtonNum_GameController_plaques == 1) {
            if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
               // Index 1 has no button in the Training Hall, so it snaps back to 0 without moving
               // the arrow.
               curButtonNum_GameController_plaques = 0;
            } else {
               PositionArrowOverHelpingHand();
            }
         } else if(curButtonNum_GameController_plaques == 2 && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
            PositionArrowOverCheckboxTutorial();
         }
         
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOOSEDIFFICULTY_ONSCREEN) {
         // increment/decrease int
         if(moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL) {
            
            if(xAxisVal > 0f ) {
               curButtonNum_GameController_plaques++;
            } else if(xAxisVal < 0f) {
               curButtonNum_GameController_plaques--;
            }
            
         } else if(moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL) {
            
            // Down always goes to the back button. Up from the helping hand steps onto the last
            // difficulty, and up from back goes to the first difficulty.
            if(yAxisVal < 0f) {
               curButtonNum_GameController_plaques = -1;
            } else if(yAxisVal > 0f) {
               if(curButtonNum_GameController_plaques == maxButtonNum_GameController_plaques) {
                  curButtonNum_GameController_plaques--;
               } else if(curButtonNum_GameController_plaques == -1) {
                  curButtonNum_GameController_plaques = 0;
               }
            }
            
         }
         
         // check clamps
         curButtonNum_GameController_plaques = Mathf.Clamp(curButtonNum_GameController_plaques, -1, maxButtonNum_GameController_plaques);
         
         // reposition arrow
         if(curButtonNum_GameController_plaques == -1) {
            // After clamping to -1..max: -1 is back, max is the helping hand, and anything between
            // is a difficulty button. For example, on a PRO plaque (max 2), 0 is normal, 1 is pro
            // and 2 is the helping hand.
            PositionArrowOverBackButtonFromChooseDifficulty();
         } else if(curButtonNum_GameController_plaques == maxButtonNum_GameController_plaques) {
            PositionArrowOverHelpingHand();
         } else {
            PositionArrowOverDifficultyButton();
         }
         
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUESTICKYNOTESAVE_ONSCREEN) {
         
         // Only horizontal input acts here. The index is clamped to 0..1, for Cancel and Resume.
         if(Mathf.Abs(xAxisVal) > 0f) {
            // increment/decrease int
            if(xAxisVal > 0f ) {
               curButtonNum_GameController_plaques++;
            } else if(xAxisVal < 0f) {
               curButtonNum_GameController_plaques--;
            }
            
            // check clamps
            curButtonNum_GameController_plaques = Mathf.Clamp(curButtonNum_GameController_plaques, 0, maxButtonNum_GameController_plaques-1);
            
            // reposition arrow
            PositionArrowOverStickyNoteButton();
         }
         
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUEHELPINGHANDEXPLAINED_ONSCREEN) {
         // The explanation plaque has one button, so the cursor is pinned to OK.
         curButtonNum_GameController_plaques = 0;
         PositionArrowOverHelpingHandExplained();
      }
   }
   
   public void Update_AlternateButtonInput() {
      // Polls select, back and section buttons each frame. Nothing runs while inputs are disabled.
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled) {
         return;
      }
      // Without a game controller, only the artist's bubble accepts input here, through Space.
      // Every other check in this method needs controller mode.
      if(ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController && !voiceBubbleForArtistTalking.activeSelf) {
         return;
      }
      
      // space/buttonA, continues the artist talking bubble
      if(playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space)) {
	     // While the bubble is open, select clicks its continue button and nothing else runs this
	     // frame.
	     if(voiceBubbleForArtistTalking.activeSelf) {
		    voiceBubbleForArtistTalking_button.GetComponent<tk2dUIItem>().SimulateClick();
		    return;
		 }
	  }
      // With the arrow hidden, select, back and section presses are all ignored, which covers
      // plaque slides and tweens that hide it.
      if(!gameControllerArrow.activeSelf) {
         return;
      }
      
      // space/buttonA, clicks whatever the arrow is over
      if(playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space)) {

         // While scrolling, select clicks the bottom-row button under the arrow if its tk2dUIItem
         // is enabled; otherwise it focuses the painting under the arrow.
         if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING) {
            if(arrowBottomOfScreenState != ArrowBottomOfScreenStates.NONE) {
               if(buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().enabled) {
                  buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
               }
            } else {
               gameControllerArrow.SetActive(false);
               FocusOnChosenPainting_byIndex();
            }
            return;
         
         // deal with already on plaque
         } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN) {
            // On the chosen-painting plaque, plain buttons are clicked through tk2dUIItem, and the
            // tutorial checkbox through its enabled toggle button.
            if(buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>() != null) {
               buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
            } else if(buttonArrowIsCurrentyOver.GetComponent<tk2dUIToggleButton>() != null && buttonArrowIsCurrentyOver.GetComponent<tk2dUIToggleButton>().enabled) {
               buttonArrowIsCurrentyOver.GetComponent<tk2dUIToggleButton>().ZalvozoSimulateClick();
            }
            return;
         
         } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOOSEDIFFICULTY_ONSCREEN) {
            buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
            return;
         } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUESTICKYNOTESAVE_ONSCREEN) {
            // On the saved-game plaque, Cancel is handled directly here with its sound, and Resume
            // goes through its button's click.
            GameObject button_Cancel = plaqueSavedGame.transform.FindChild("Button_Cancel").gameObject;
            GameObject button_Resume = plaqueSavedGame.transform.FindChild("Button_Resume").gameObject;
            if(buttonArrowIsCurrentyOver == button_Cancel) {
               CancelSavedStickynoteGame();
               MasterAudio.PlaySound("buttonA6");
            } else if(buttonArrowIsCurrentyOver == button_Resume) {
               buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
            }
            return;
         
         } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUEHELPINGHANDEXPLAINED_ONSCREEN) {
            GameObject button_OK = plaque_helpingHandExplained.transform.FindChild("Button_Ok").gameObject;
            if(button_OK != null) {
               button_OK.GetComponent<tk2dUIItem>().SimulateClick();
            }
            return;
         }
      }
      
      // ESC/Android back fire TV B/mac Command
      bool androidBackReleased = false;
	  // A back press is a release of the Back action or a completed Android back press reported by
	  // the singleton.
	  if(playerActionsZalvozo.Back.WasReleased) {
	     androidBackReleased = true;
	  }
	  if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsAndroidBackButtonDownThenUp()) {
	     androidBackReleased = true;
	  }
      if(androidBackReleased) {
         // When bButtonWasDown is set, one back release is used up and the flag is cleared, so
         // that press does nothing here.
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown) {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
            return;
         }
         Fire2ButtonWasPressed();
      
      } else if(playerActionsZalvozo.ChangeSection.WasPressed) {
         // The section button toggles the tutorial in the Training Hall. In other rooms it toggles
         // the helping hand, but only while a plaque is open.
         if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall") {
            GameObject toggleButton = tutorialOnOffStuffHolder.transform.FindChild("Button_TutorialOnOff").gameObject;
            toggleButton.GetComponent<tk2dUIItem>().SimulateClick();
         
         } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN || levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOOSEDIFFICULTY_ONSCREEN) {
            GameObject toggleButton = helpingHandStuffHolder.transform.FindChild("Button_HelpingHand").gameObject;
            toggleButton.GetComponent<tk2dUIItem>().SimulateClick();
         } 
      }
   }
   
   void Fire2ButtonWasPressed() {
      // Back leaves whatever is open, one level at a time: halls when scrolling, the chosen plaque
      // back to scrolling, the difficulty plaque back to the chosen plaque, and the saved-game and
      // explanation plaques closed.
      if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING) {
         buttonBackToHalls.GetComponent<tk2dUIItem>().SimulateClick();
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOSENPAINTING_ONSCREEN) {
         MasterAudio.PlaySound("buttonA6");
         ReturnToNormalScrollingFromFocusedPainting();
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUECHOOSEDIFFICULTY_ONSCREEN) {
         MasterAudio.PlaySound("buttonA6");
         GoFromChooseDifficultyBackToChosenPainting();
      }  else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUESTICKYNOTESAVE_ONSCREEN) {
         MasterAudio.PlaySound("buttonA6");
         CancelSavedStickynoteGame();
      } else if(levelSelectState == LevelSelectCommonStuff.LevelSelectStates.PLAQUEHELPINGHANDEXPLAINED_ONSCREEN) {
         MasterAudio.PlaySound("buttonA6");
         HelpingHandExplained_OkPressed();
      }
   }
   
   void PositionArrowOverPaintButton() {
      GameObject button_PAINTING = plaque_chosenPainting.transform.FindChild("Button_Paint").gameObject;
      // At 0° the arrow sits 32 units below the Paint button at z -9 and scale 0.38. The
      // bottom-row and back-button versions below turn it 180° and place it above their target
      // instead.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
      gameControllerArrow.transform.position = new Vector3(button_PAINTING.transform.position.x, button_PAINTING.transform.position.y - 32f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = button_PAINTING;
   }
   void PositionArrowOverBackToHallsButton() {
      // Arrow 28 units above the back-to-halls button, turned 180°, and marked as the button
      // select will click.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(buttonBackToHalls.transform.position.x, buttonBackToHalls.transform.position.y + 28f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = buttonBackToHalls;
   }
   void PositionArrowOverBackButtonFromPlaquePaint() {
      // Same placement as the halls button, for the back button on the chosen-painting plaque.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(buttonBackFromPlaquePaint.transform.position.x, buttonBackFromPlaquePaint.transform.position.y + 28f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = buttonBackFromPlaquePaint;
   }
   void PositionArrowOverBackButtonFromChooseDifficulty() {
      // Back button on the difficulty plaque, with a 30-unit offset.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(buttonBackFromPlaqueChooseDifficulty.transform.position.x, buttonBackFromPlaqueChooseDifficulty.transform.position.y + 30f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = buttonBackFromPlaqueChooseDifficulty;
   }
   void PositionArrowOverCheckboxTutorial() {
      // The checkbox is smaller, so the arrow uses scale 0.31 and sits only 16.5 units above it.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(checkbox_Tutorial.transform.position.x, checkbox_Tutorial.transform.position.y + 16.5f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.31f, .31f, .31f);
      buttonArrowIsCurrentyOver = checkbox_Tutorial;
   }
   void PositionArrowOverHelpingHand() {
      // The helping-hand arrow sits 72 units above the button's position.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(buttonHelpingHand.transform.position.x, buttonHelpingHand.transform.position.y + 72f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = buttonHelpingHand;
   }
   void PositionArrowOverUpgradeButton() {
      // The arrow targets the upgrade button's GameObject so that select clicks its tk2dUIItem.
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
      gameControllerArrow.transform.position = new Vector3(buttonUpgrade.transform.position.x, buttonUpgrade.transform.position.y + 28f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = buttonUpgrade.gameObject;
   }
   public void PositionArrowOverDifficultyButton() {
      // The arrow is turned on so it can be placed, then turned off again unless a controller is
      // in use. Index 0, 1 or 2 picks the normal, pro or master button of the layout for the
      // painting's cap; any other index leaves the arrow where it was.
      gameControllerArrow.SetActive(true);
      
      GameplayCommonStuff.DifficultyLevels tempData = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetDifficultyCapabilitiesOfThesePaintingDims(currentlyChosenPictureframe.bitmapSizeX, currentlyChosenPictureframe.bitmapSizeY);
      
      GameObject button_NORMAL = null;
      GameObject button_PRO = null;
      GameObject button_MASTER = null;
      switch(tempData) {
         case GameplayCommonStuff.DifficultyLevels.NORMAL:
         button_NORMAL = plaque_chooseDifficulty.transform.FindChild("Button_Normal1").gameObject;
         break;
         case GameplayCommonStuff.DifficultyLevels.PRO:
         button_NORMAL = plaque_chooseDifficulty.transform.FindChild("Button_Normal2").gameObject;
         button_PRO = plaque_chooseDifficulty.transform.FindChild("Button_Pro1").gameObject;
         break;
         case GameplayCommonStuff.DifficultyLevels.MASTER:
         button_NORMAL = plaque_chooseDifficulty.transform.FindChild("Button_Normal3").gameObject;
         button_PRO = plaque_chooseDifficulty.transform.FindChild("Button_Pro2").gameObject;
         button_MASTER = plaque_chooseDifficulty.transform.FindChild("Button_Master").gameObject;
         break;
      }
      
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
      gameControllerArrow.transform.localScale = new Vector3(.29f, .29f, .29f);
      float yOffset = -25f;
      if(curButtonNum_GameController_plaques == 0) {
         gameControllerArrow.transform.position = new Vector3(button_NORMAL.transform.position.x, button_NORMAL.transform.position.y + yOffset, -9f);
         buttonArrowIsCurrentyOver = button_NORMAL;
      } else if(curButtonNum_GameController_plaques == 1) {
         gameControllerArrow.transform.position = new Vector3(button_PRO.transform.position.x, button_PRO.transform.position.y + yOffset, -9f);
         buttonArrowIsCurrentyOver = button_PRO;
      }  else if(curButtonNum_GameController_plaques == 2) {
         gameControllerArrow.transform.position = new Vector3(button_MASTER.transform.position.x, button_MASTER.transform.position.y + yOffset, -9f);
         buttonArrowIsCurrentyOver = button_MASTER;
      }
      
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   public void PositionArrowOverStickyNoteButton() {
      // Index 0 puts the arrow 30 units below Cancel and index 1 below Resume; other indices leave
      // it in place.
      gameControllerArrow.SetActive(true);
      
      GameObject button_Cancel = plaqueSavedGame.transform.FindChild("Button_Cancel").gameObject;
      GameObject button_Resume = plaqueSavedGame.transform.FindChild("Button_Resume").gameObject;
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      if(curButtonNum_GameController_plaques == 0) {
         gameControllerArrow.transform.position = new Vector3(button_Cancel.transform.position.x, button_Cancel.transform.position.y - 30f, -9f);
         buttonArrowIsCurrentyOver = button_Cancel;
      } else if(curButtonNum_GameController_plaques == 1) {
         gameControllerArrow.transform.position = new Vector3(button_Resume.transform.position.x, button_Resume.transform.position.y - 30f, -9f);
         buttonArrowIsCurrentyOver = button_Resume;
      }
      
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   
   public void PositionArrowOverHelpingHandExplained() {
      // The OK button is the only target, 30 units below it.
      gameControllerArrow.SetActive(true);
      
      GameObject button_OK = plaque_helpingHandExplained.transform.FindChild("Button_Ok").gameObject;
      gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
      gameControllerArrow.transform.position = new Vector3(button_OK.transform.position.x, button_OK.transform.position.y - 30f, -9f);
      gameControllerArrow.transform.localScale = new Vector3(.38f, .38f, .38f);
      buttonArrowIsCurrentyOver = button_OK;
      
      if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController) {
         gameControllerArrow.SetActive(false);
      }
   }
   
   // called from ui button
   public void GoToHallScene() {
      
      // Leaving for the halls works only from normal scrolling. Every tween is killed before the
      // scene loads.
      if(levelSelectState != LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING) {
         return;
      }
      DOTween.KillAll();
      Application.LoadLevel("Halls_tk2d");
   }
   
   // prize ribbon won report card stuff
   private void PlaceAndShowPrizeRibbonsSpriteAndLabel() {
      
      tk2dTextMesh prizeRibbonsLabel = prizeRibbonsHolder.transform.FindChild("PrizeRibbonsLabel").GetComponent<tk2dTextMesh>();
      
      // Shows the running total of ribbons won. The player stats stay the true count, and this
      // field is for display.
      playerWonRibbons = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetTotalNumberOfPrizeRibbonsWon();
      prizeRibbonsLabel.text = playerWonRibbons.ToString();
   }
   
   private void ShowAndHideUpgradeButton(bool showUpgradeButton) {
      // SetStateAndPosition runs first so that myState is current. Then the button is kept off
      // screen once the purchase state is "PurchasedFullGameOrAll4Pts" or fewer than 3 ribbons are
      // won; for example, 2 ribbons hides it even when showing was asked for.
      buttonUpgrade.SetStateAndPosition();
      
      if(buttonUpgrade.myState == "PurchasedFullGameOrAll4Pts") {
         buttonUpgrade.MoveUpgradeButtonToOnOrOffScreen(false);
         return;
      }
      
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetTotalNumberOfPrizeRibbonsWon() < 3) {
         buttonUpgrade.MoveUpgradeButtonToOnOrOffScreen(false);
         return;
      }
      
      buttonUpgrade.MoveUpgradeButtonToOnOrOffScreen(showUpgradeButton);
   }
   
   void ShowSpecialControlsMessage() {
      // A controls hint is shown only when the singleton's isAFireTv is set, and never for the
      // "Sunflower" and "Sunrise at the Beach" paintings. The shown message is remembered so that
      // other code can hide it.
      GameObject specialMessageGO = null;
      
      // amazon fire TV, show go back message
      if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.isAFireTv) {
         if(currentlyChosenPictureframe.title == "Sunflower" || currentlyChosenPictureframe.title == "Sunrise at the Beach") {
            specialMessageGO = null;
         } else {
            specialMessageGO = specialControlsMessages.transform.FindChild("AmazonFireTV").gameObject;
         }
      }
      
      if(specialMessageGO == null) {
         return;
      }
      specialMessageGO.SetActive(true);
      specialControlsMessageShown = specialMessageGO;
      
      Vector3 newPos;
      newPos = new Vector3(plaque_chosenPainting.transform.position.x, plaque_chosenPainting.transform.position.y, plaque_chosenPainting.transform.position.z);
      specialMessageGO.transform.position = newPos;
      // The hint goes just under the chosen plaque: 7% of the plaque's height below its lower
      // edge.
      newPos.y = plaque_chosenPainting.renderer.bounds.min.y - (plaque_chosenPainting.renderer.bounds.size.y * 0.07f);
      specialMessageGO.transform.position = newPos;
   }
   
   private void DeviceInputChanged(bool showGameControllerStuff) {
      // Shows or hides the arrow when the input device changes; the null check covers the case
      // where the arrow object has already been destroyed.
      if(gameControllerArrow != null) {
         gameControllerArrow.SetActive(showGameControllerStuff);
      }
   }
}
