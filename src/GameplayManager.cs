/*
 * Runs the painting puzzle scene. Awake finds the sibling managers for grid cells, the painting,
 * number clues, particles, undo and end-of-level effects. Start builds the level, lays out the
 * camera and buttons, and hands per-frame painting input to the grid while gameplayState is normal
 * play. A saved game is restored in two passes: the first reads which painting, section and
 * counters to use before the grids are created, and the second replays cell states and marks once
 * they exist. Layout tries a clues-on-top-and-bottom arrangement and an easel-on-the-left
 * arrangement, keeps whichever gives larger grid cells, and stores the full-screen zoom and button
 * placement that the zoom tweens return to. Finishing every section leads, after a short delay, to
 * stat, achievement and award bookkeeping and then the end-of-level animation, and a helping-hand
 * animation chain can paint or cross one cell for the player.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using System.Collections;
using DG.Tweening;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.IO;
using IO = System.IO;
using Heyzap;


/// <summary>
/// Shared session state lives on the GlobalStuffManager singleton: the current painting, room,
/// difficulty, input mode and tutorial flag. Most methods here read and write it there rather than
/// keeping their own copies.
/// </summary>
public class GameplayManager : MonoBehaviour
{
    public Camera mainCamera;
    public tk2dCamera mainTk2dCamera;
    public tk2dCamera uiTk2dCamera;
    public Camera cameraUnscaledGUI;
    public GameObject paintbrushButton;
    public GameObject xButton;
    public tk2dSprite paintbrushButtonSprite;
    public tk2dSprite xButtonSprite;
    public GameObject zoomButton;
    public tk2dSprite zoomButtonSprite;
    public bool buttonsAtBottomOfScreenForZoomMode;
    public GameObject pauseMenuButton;
    public tk2dSprite pauseMenuButtonSprite;
    public BoxCollider pauseMenuButtonBoxCollider;
    public GameObject easel;
    public string paintingTitleString;
    public string currentRoom;
    public tk2dTextMesh paintingTitleLabel;
    public tk2dTextMesh dimensionsLabel;
    public GameObject tutorialGraphics;
    public GameObject helpingHand;
    public GameObject uiRoot;
    public GameObject uiRootUnscaled;
    /// <summary>
    /// When true, SetBrushPaintModeAndXPaintMode treats a stroke as X painting even while the brush
    /// button is selected; HelpingHandAni5 clears it.
    /// </summary>
    public bool rightMouseOrKeyIsDownForXPainting;
    /// <summary>
    /// Which of the brush or X buttons is active. The click handlers set it, ToggleBrushAndXButtons
    /// flips it, and the virtual gamepad path in HelpingHandAni5 sets it to BUTTON_NONE.
    /// </summary>
    public GameplayCommonStuff.BottomButtonsStates sketchingButtonSelected;
    /// <summary>
    /// Per-stroke X mode. SetBrushPaintModeAndXPaintMode picks add or remove only while this is
    /// XPAINTMODE_NONE, so the first cell of a stroke decides it for every later cell of that
    /// stroke.
    /// </summary>
    public GameplayCommonStuff.XpaintModes xPaintMode;
    /// <summary>
    /// Per-stroke brush mode, chosen the same way as xPaintMode: the first cell decides whether the
    /// stroke fills cells or clears them.
    /// </summary>
    public GameplayCommonStuff.BrushpaintModes brushPaintMode;

    /// <summary>
    /// Seconds added in Update while the pause plaque is hidden. It is written to the save file and
    /// compared with GetTimerStarAwardTime for the timer award.
    /// </summary>
    public float playingTime;
    /// <summary>
    /// Count of X placements. It is compared with GetXsUsedAwardNum, and a count of zero also
    /// raises the no-X quick-fix stat in mystery mode.
    /// </summary>
    public int numTimesAnXIsPlaced;
    /// <summary>
    /// Compared with GetWastedPaintAwardNum for the precision award, and kept in the save file.
    /// </summary>
    public int wastedPaint;
    /// <summary>
    /// Must still be false at level end to raise the without-lifting-finger stat. Loading a save
    /// with mmForGloryIsOn forces it to true.
    /// </summary>
    public bool liftedFinger;

    /// <summary>
    /// Only GAMEPLAYSTATE_NORMALPLAY lets Update pass on painting input and lets the brush, X and
    /// zoom buttons respond. GAMEPLAYSTATE_LEVELCOMPLETE also stops OnApplicationPause from writing
    /// a temp save.
    /// </summary>
    public GameplayCommonStuff.GameplayStates gameplayState;

    /// <summary>
    /// True from StartHelpingHandAni until HelpingHandAni5. While it is set, the button handlers
    /// ignore clicks.
    /// </summary>
    public bool helpingHandAniIsOn;
    public GameplayCommonStuff.HelpingHandWhatToDo helpingHandWhatToDo;
    /// <summary>
    /// Copied back into sketchingButtonSelected by HelpingHandAni5 once the helping hand is done.
    /// </summary>
    public GameplayCommonStuff.BottomButtonsStates buttonStateSave;

    /// <summary>
    /// OnEnable replaces these with fresh copies that carry reloaded textures, and OnDestroy clears
    /// them.
    /// </summary>
    public Material Particles_canvasPaintblobs_material;
    public Material Particles_paintblobs_material;
    public SpriteRenderer bigSpotlight;
    public Material repeatableFloorMaterial;

    /// <summary>
    /// These renderers all share the one sprite loaded in OnEnable, and OnDestroy nulls them.
    /// </summary>
    public SpriteRenderer canvasFlyBox1;
    public SpriteRenderer canvasFlyBox2;
    public SpriteRenderer canvasFlyBox3;
    public SpriteRenderer canvasFlyBox4;
    public SpriteRenderer canvasFlyBox5;
    public SpriteRenderer canvasFlyBox6;
    public SpriteRenderer canvasFlyBox7;
    public SpriteRenderer canvasFlyBox8;
    public SpriteRenderer canvasFlyBox9;
    public SpriteRenderer canvasFlyBox10;
    public SpriteRenderer screenDarkenerForMultisectionChoose;
    public SpriteRenderer paintbrushForCanvasSR;
    public SpriteRenderer paintingOnEasel;
    public SpriteRenderer currentSectionSide1;
    public SpriteRenderer currentSectionSide2;
    public SpriteRenderer currentSectionSide3;
    public SpriteRenderer currentSectionSide4;

    public SpriteRenderer dividerPrefab;

    public GameObject anchorUITk2dCameraLowerRight;
    public GameObject anchorUITk2dCameraLowerLeft;

    public PauseMenuManager pauseMenuManager;

    /// <summary>
    /// Found by GameObject name in Awake, so the scene must contain objects with exactly those
    /// names.
    /// </summary>
    GridcelsManager gridcelsManager;
    PaintingManager paintingManager;
    NumbercluesManager numbercluesManager;
    EndOfLevelStuff endOfLevelStuffManager;
    IntroAniManager introAniManager;
    ParticlesManager particlesManager;
    UndoManager undoManager;
    PlayerActionsZalvozo playerActionsZalvozo;

    /// <summary>
    /// Read outside the tutorial too. The button handlers check its
    /// disallowClicksOnPaintAndXButtons flag, and the helping hand borrows its hand sprite.
    /// </summary>
    public TutorialManager tutorialManager;

    public GameObject leftEdgeOfDimLabelMarker;

    /// <summary>
    /// Zoom factor for the zoomed-in view. The value -1000 marks that none has been computed yet,
    /// which makes ZoomButtonClicked build a centred zoom target; ScreenOrientationChanged sets it
    /// back to that marker.
    /// </summary>
    public float zoomFactorLastSaved = -1000;
    /// <summary>
    /// Z position that every layout pass gives the main camera when it recentres it.
    /// </summary>
    float mainCameraZPos = -1100;

    /// <summary>
    /// Full-screen zoom and camera position captured at the end of HandleCameraAndUI. Zooming out
    /// tweens back to these.
    /// </summary>
    public float zoomFactorSave;
    public Vector3 mainCameraPosSave;
    /// <summary>
    /// Camera position for the zoomed-in view, paired with zoomFactorLastSaved.
    /// </summary>
    public Vector3 cameraPosLastSaved;

    /// <summary>
    /// Set when finishing a section or level forces a zoom out.
    /// DoAniOfZoomingFromZoomedInBackToFullScreen_pt2 reads it and continues the completion flow
    /// once the camera is back at full screen.
    /// </summary>
    public bool doingZoomOutAniForSectionOrLevelComplete;

    public GameObject delayBetweenSongsObj;
    /// <summary>
    /// Start sets this to true unconditionally. Layout branches, zoom-button visibility,
    /// orientation handling and the save on app pause all consult it.
    /// </summary>
    public bool isMobile;
    public tk2dSprite blueWallToHideObjectsBehind;
    public GameObject playmakerGUI;
    /// <summary>
    /// Set in Start when an interstitial ad is fetched for this level.
    /// </summary>
    public bool playAnAdAtTheEndOfTheLevel;

    public bool marksMode;
    public Color marksModeColor;
    public int marksModeAddOrErase;

    public GameObject vg_button_left;
    public tk2dSprite vg_button_left_sprite;
    public GameObject vg_button_right;
    public tk2dSprite vg_button_right_sprite;
    public GameObject vg_button_up;
    public tk2dSprite vg_button_up_sprite;
    public GameObject vg_button_down;
    public tk2dSprite vg_button_down_sprite;
    public GameObject vg_button_paint;
    public tk2dSprite vg_button_paint_sprite;
    public GameObject vg_button_x;
    public tk2dSprite vg_button_x_sprite;

    public float tempFloat;
    public float tempFloat2;
    public GameObject gameObj1;
    public GameObject gameObj2;
    public GameObject gameObj3;
    public GameObject gameObj4;
    public GameObject gameObj5;
    public GameObject gameObj6;
    public GameObject gameObj7;
    public tk2dTextMesh textMeshForTesting;
    public bool tempBool;
    public GameObject gameObj1_tk2dCameraUILayer;
    public GameObject gameObj2_tk2dCameraUILayer;

    public GameObject anchorUITk2dCameraUpperRight;

    /// <summary>
    /// Set in Awake when the virtual gamepad was switched off for the tutorial.
    /// DoThisStuffJustBeforeLeavingGameplayScene switches the gamepad back on.
    /// </summary>
    bool restoreVGModeAfterTutorial;
    Texture2D tempTexture1;


    /// <summary>
    /// Runs before Start, so everything Start and the layout code read is gathered here: manager
    /// references, button sprites and starting scales.
    /// </summary>
    void Awake()
    {
        print("----------Gameplay scene");

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();

        gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
        paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();
        numbercluesManager = GameObject.Find("NumbercluesManager").GetComponent<NumbercluesManager>();
        endOfLevelStuffManager = GameObject.Find("EndOfLevelStuffManager").GetComponent<EndOfLevelStuff>();
        introAniManager = GameObject.Find("IntroAniManager").GetComponent<IntroAniManager>();
        particlesManager = GameObject.Find("ParticlesManager").GetComponent<ParticlesManager>();
        undoManager = GameObject.Find("UndoManager").GetComponent<UndoManager>();
        pauseMenuManager = GameObject.Find("PauseMenuManager").GetComponent<PauseMenuManager>();
        playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

        // The button sprites sit on a child named ButtonGraphic, or ButtonGraphic-up for the
        // virtual gamepad buttons. If that child is absent, Find returns null and the GetComponent
        // call throws.
        paintbrushButtonSprite = paintbrushButton.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>();
        xButtonSprite = xButton.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>();
        pauseMenuButtonSprite = pauseMenuButton.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>();

        vg_button_left_sprite = vg_button_left.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();
        vg_button_right_sprite = vg_button_right.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();
        vg_button_up_sprite = vg_button_up.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();
        vg_button_down_sprite = vg_button_down.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();
        vg_button_paint_sprite = vg_button_paint.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();
        vg_button_x_sprite = vg_button_x.transform.Find("ButtonGraphic-up").GetComponent<tk2dSprite>();


        // With the virtual gamepad on, global settings are adjusted for it. During the tutorial
        // the gamepad is switched off for the whole scene, and restoreVGModeAfterTutorial records
        // that it must be turned back on when leaving.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetGlobalStuffForVirtualGamepad();

            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
            {
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad = false;
                restoreVGModeAfterTutorial = true;
            }
        }


        tk2dUIManager mgr = GameObject.Find("tk2dUIManager").GetComponent<tk2dUIManager>();
        // Multi-touch is enabled for gameplay; DoThisStuffJustBeforeLeavingGameplayScene turns it
        // off again.
        mgr.UseMultiTouch = true;

        anchorUITk2dCameraUpperRight = uiTk2dCamera.transform.Find("Anchor (UpperRight)").gameObject;

        mainTk2dCamera = mainCamera.GetComponent<tk2dCamera>();

        // ResetStuffForLayout restores these starting scales before each layout pass. This matters
        // because the layout code multiplies the current scales rather than setting absolute ones.
        easelStartingScale = easel.transform.localScale;
        paintbrushButtonStartingScale = paintbrushButtonSprite.scale;
        xButtonStartingScale = xButtonSprite.scale;
        zoomButtonStartingScale = zoomButtonSprite.scale;
        pauseButtonStartingScale = pauseMenuButton.transform.localScale;
        titleStartingScale = paintingTitleLabel.scale;
        dimensionsLabelStartingScale = dimensionsLabel.transform.localScale;


        OptionsMenuScript optionsMenuStuff = GameObject.Find("OptionsMenuScriptHolder").GetComponent<OptionsMenuScript>();
        optionsMenuStuff.SetMenuStuffForRowColHighlight();


        ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();
        // Orientation and input-device changes arrive as static events. OnDisable removes the same
        // two handlers.
        ZalvozoDelegatesAndEvents.onScreenOrientationChange += new ZalvozoDelegatesAndEvents.ScreenOrientationChange_EventHandler(ScreenOrientationChanged);
        ZalvozoDelegatesAndEvents.onDeviceInputChange += new ZalvozoDelegatesAndEvents.DeviceInputChange_EventHandler(DeviceInputChanged);

        ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.DoNothing();


        // dimension label isn't clickable on PC, so disabled to avoid spurious input events
        dimensionsLabel.gameObject.GetComponent<tk2dUIItem>().enabled = false;
    }


    /// <summary>
    /// Heyzap interstitial callback registered in Start. When the ad hides, or fails to show, the
    /// scene moves on to level select with a 0.35 second transition that uses the main camera's
    /// aspect. The other ad states do nothing here.
    /// </summary>
    HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
    {
        
        if (adState.Equals("show")) {
            
        }
        if (adState.Equals("hide")) {
            ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.35f, Camera.main.aspect);
        }
        if (adState.Equals("click")) {
            
        }
        if (adState.Equals("failed")) {
            ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("LevelSelect_tk2d", 0.35f, Camera.main.aspect);
        }
        if (adState.Equals("available")) {
            
        }
        if (adState.Equals("fetch_failed")) {
            
        }
        if (adState.Equals("audio_starting")) {
            
        }
        if (adState.Equals("audio_finished")) {
            
        }
    };


    /// <summary>
    /// Loads the particle, spotlight, white-box and paintbrush art from the paths that
    /// Append1x2x4xToThisFilename builds. The textures go onto new Material copies, so setting
    /// mainTexture does not alter the materials assigned in the inspector.
    /// </summary>
    void OnEnable()
    {
        // reloading these textures since they can be destroyed if the screen orientation changes
        string pathFiller = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("Gameplay/paintblob_white");
        Texture2D tempTexture1 = Resources.Load(pathFiller, typeof(Texture2D)) as Texture2D;
        // The material is copied before its texture is set, so the texture lands on this scene's
        // own instance.
        Material tempMaterial1 = new Material(Particles_canvasPaintblobs_material);
        Particles_canvasPaintblobs_material = tempMaterial1;
        Particles_canvasPaintblobs_material.mainTexture = tempTexture1;
        print("----------loaded:" + pathFiller);


        pathFiller = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("Gameplay/paintblob");
        tempTexture1 = Resources.Load(pathFiller, typeof(Texture2D)) as Texture2D;
        tempMaterial1 = new Material(Particles_paintblobs_material);
        Particles_paintblobs_material = tempMaterial1;
        Particles_paintblobs_material.mainTexture = tempTexture1;

        pathFiller = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("General/bigSpotlight");
        Sprite tempSprite = Resources.Load(pathFiller, typeof(Sprite)) as Sprite;
        bigSpotlight.sprite = tempSprite;


        // One white 16x16 sprite serves every flying box, the multisection darkener, the easel
        // painting and the four section-edge renderers.
        pathFiller = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("Gameplay/whiteBox_16x16");
        tempSprite = Resources.Load(pathFiller, typeof(Sprite)) as Sprite;
        canvasFlyBox1.sprite = tempSprite;
        canvasFlyBox2.sprite = tempSprite;
        canvasFlyBox3.sprite = tempSprite;
        canvasFlyBox4.sprite = tempSprite;
        canvasFlyBox5.sprite = tempSprite;
        canvasFlyBox6.sprite = tempSprite;
        canvasFlyBox7.sprite = tempSprite;
        canvasFlyBox8.sprite = tempSprite;
        canvasFlyBox9.sprite = tempSprite;
        canvasFlyBox10.sprite = tempSprite;
        screenDarkenerForMultisectionChoose.sprite = tempSprite;
        paintingOnEasel.sprite = tempSprite;
        currentSectionSide1.sprite = tempSprite;
        currentSectionSide2.sprite = tempSprite;
        currentSectionSide3.sprite = tempSprite;
        currentSectionSide4.sprite = tempSprite;

        pathFiller = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename("Gameplay/paintbrush_forcanvas");
        tempSprite = Resources.Load(pathFiller, typeof(Sprite)) as Sprite;
        paintbrushForCanvasSR.sprite = tempSprite;
    }


    /// <summary>
    /// Removing a newly created delegate still works, because C# delegate removal matches on target
    /// and method. These two lines undo the subscriptions made in Awake.
    /// </summary>
    void OnDisable()
    {
        ZalvozoDelegatesAndEvents.onScreenOrientationChange -= new ZalvozoDelegatesAndEvents.ScreenOrientationChange_EventHandler(ScreenOrientationChanged);
        ZalvozoDelegatesAndEvents.onDeviceInputChange -= new ZalvozoDelegatesAndEvents.DeviceInputChange_EventHandler(DeviceInputChanged);
    }


    /// <summary>
    /// Drops the references to loaded textures, sprites and managers, then asks
    /// Resources.UnloadUnusedAssets to free whatever is no longer referenced.
    /// </summary>
    void OnDestroy()
    {
        bool restoreMusicWhenLeavingGameplay = true;
        if (restoreMusicWhenLeavingGameplay)
        {
            // don't know why this needs to be done here...
            // without this, the regular background music playlist doesn't restart after certain
            // things happen, including the swapping in of the alternate music when it's
            // past 10PM and the player hasn't beaten any W/P/G levels in the Training Hall
            MasterAudio.StopAllPlaylists();
        }


        // Each texture is detached before the material reference is dropped, so the material no
        // longer holds the loaded texture.
        Particles_canvasPaintblobs_material.mainTexture = null;
        Particles_canvasPaintblobs_material = null;

        Particles_paintblobs_material.mainTexture = null;
        Particles_paintblobs_material = null;

        bigSpotlight = null;

        canvasFlyBox1 = null;
        canvasFlyBox2 = null;
        canvasFlyBox3 = null;
        canvasFlyBox4 = null;
        canvasFlyBox5 = null;
        canvasFlyBox6 = null;
        canvasFlyBox7 = null;
        canvasFlyBox8 = null;
        canvasFlyBox9 = null;
        canvasFlyBox10 = null;
        screenDarkenerForMultisectionChoose = null;
        paintingOnEasel = null;
        currentSectionSide1 = null;
        currentSectionSide2 = null;
        currentSectionSide3 = null;
        currentSectionSide4 = null;

        paintbrushForCanvasSR = null;

        endOfLevelStuffManager = null;
        undoManager = null;
        paintingManager = null;
        numbercluesManager = null;
        particlesManager = null;

        easel = null;
        paintbrushButton = null;
        paintbrushButtonSprite = null;
        xButton = null;
        xButtonSprite = null;
        zoomButton = null;
        zoomButtonSprite = null;
        pauseMenuButton = null;
        helpingHand = null;

        tutorialManager = null;
        playmakerGUI = null;

        // Runs last, after the references above are cleared, so those references no longer keep
        // their assets in use.
        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Only acts on mobile builds outside the editor. Going to the background writes tempsave.pib,
    /// which Start loads if the scene starts again while the file exists. Returning to the
    /// foreground deletes that file, because play simply continued.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (Application.isEditor)
            return;

        if (isMobile)
        {
            if (pauseStatus)
            {
                print("OnApplicationPause(): PiB moved from foreground to background");

                // Nothing is saved once the level is complete or while the tutorial runs.
                if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_LEVELCOMPLETE)
                {
                    if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
                    {
                        return;
                    }

                    SaveGameplayDataToSaveFile(true);
                }
            }
            else
            {
                print("OnApplicationPause(): PiB moved from background to foreground");

                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereATempSavedGame())
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteTempGameplaySaveFile();
                }
            }
        }
    }


    /// <summary>
    /// Re-lays out the scene for the new screen shape. It leaves any zoom, refreshes both camera
    /// matrices, recomputes landscapeOrPortrait and runs HandleCameraAndUI. It then updates divider
    /// thickness and clue positions for the new scale.
    /// </summary>
    public void ScreenOrientationChanged()
    {
        // On mobile the tutorial keeps its layout and ignores orientation changes.
        if (isMobile)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
            {
                return;
            }
        }


        if (isMobile)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsZoomingConsideredOn())
            {
                gridcelsManager.SnapBackToFullScreenNoZoom();
            }
        }

        mainTk2dCamera.UpdateCameraMatrix();
        uiTk2dCamera.UpdateCameraMatrix();

        // Portrait only when height is greater than width, so a square screen counts as landscape.
        landscapeOrPortrait = 'L';
        if (Screen.height > Screen.width)
            landscapeOrPortrait = 'P';

        HandleCameraAndUI();
        gridcelsManager.ChangeGridcelTexturesToBiggerGapsIfNeeded_AndSetDividersThickness();

        numbercluesManager.RepositionNumbercluesAndNumberclueBacksForZoom();

        // Going back to the -1000 marker makes the next zoom-in recompute its target from the new
        // full-screen zoom, instead of reusing a target from the old orientation.
        zoomFactorLastSaved = -1000;
    }


    /// <summary>
    /// Wrappers with no parameters, because Invoke can only call a method by name with no
    /// arguments.
    /// </summary>
    void DoStuffToAvoidLagsWhenPlayingInTheScene_false()
    {
        DoStuffToAvoidLagsWhenPlayingInTheScene(false);
    }

    void DoStuffToAvoidLagsWhenPlayingInTheScene_hideBlueWall()
    {
        blueWallToHideObjectsBehind.gameObject.SetActive(false);
    }


    /// <summary>
    /// With true, it switches on the particles, pause menus, screen dimmer and photographer objects
    /// that appear later, behind an opaque blue wall, and plays one paint blob. With false, it
    /// kills those particles and deactivates the same objects. Start calls it with true, then with
    /// false after 0.02 s, and hides the wall after 0.04 s.
    /// </summary>
    void DoStuffToAvoidLagsWhenPlayingInTheScene(bool showOrHide)
    {
        if (showOrHide)
        {
            blueWallToHideObjectsBehind.gameObject.SetActive(true);
            // Color32 channels run from 0 to 255, so alpha 255 makes the wall fully opaque over
            // the objects being shown.
            blueWallToHideObjectsBehind.color = new Color32(115, 162, 214, 255);

            particlesManager.Play_particleSystem_paintBlob(new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, 0), new Vector2(0, 0), new Vector2(0, 0));
            // Canvas paint blob particles are set to fully transparent white, so the warm-up play
            // cannot be seen.
            particlesManager.ChangeColorOfAllCanvasPaintblobParticles(new Color(1, 1, 1, 0));
            particlesManager.ShowAllCellFillinAndXAniAnis(true);

            pauseMenuManager.transform.FindChild("PauseMenuMM_Standalone").gameObject.SetActive(true);
            pauseMenuManager.transform.FindChild("PauseMenuMM_Mobile").gameObject.SetActive(true);

            pauseMenuManager.pauseMenuPlaque_Standalone.gameObject.SetActive(true);
            pauseMenuManager.pauseMenuPlaque_Mobile.gameObject.SetActive(true);

            pauseMenuManager.screenDimmerSprite.gameObject.SetActive(true);

            // A 0.001 s tween to clear black leaves the dimmer active but invisible.
            DOTween.To(() => pauseMenuManager.screenDimmerSprite.color, x => pauseMenuManager.screenDimmerSprite.color = x, new Color(0f, 0f, 0f, 0f), 0.001f).Play();


            endOfLevelStuffManager.photographersManager.gameObject.SetActive(true);

            endOfLevelStuffManager.photographersManager.guard.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.velvetRope.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.photographerA.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.photographerB.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.photographerC.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.cameraFlash1.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.cameraFlash2.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.screenFlashSprite.gameObject.SetActive(true);
            endOfLevelStuffManager.photographersManager.screenDarkenSprite.gameObject.SetActive(true);
        }
        else
        {
            particlesManager.KillAllPaintblobParticles();
            particlesManager.StopAllCellFillinAndXAniAnis();
            particlesManager.ShowAllCellFillinAndXAniAnis(false);
            particlesManager.KillAllCanvasPaintblobParticles();
            particlesManager.paintbrush_forCanvas.gameObject.SetActive(false);

            pauseMenuManager.transform.FindChild("PauseMenuMM_Standalone").gameObject.SetActive(false);
            pauseMenuManager.transform.FindChild("PauseMenuMM_Mobile").gameObject.SetActive(false);

            pauseMenuManager.pauseMenuPlaque_Standalone.gameObject.SetActive(false);
            pauseMenuManager.pauseMenuPlaque_Mobile.gameObject.SetActive(false);
            pauseMenuManager.screenDimmerSprite.gameObject.SetActive(false);

            endOfLevelStuffManager.photographersManager.gameObject.SetActive(false);

            endOfLevelStuffManager.photographersManager.guard.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.velvetRope.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.photographerA.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.photographerB.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.photographerC.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.cameraFlash1.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.cameraFlash2.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.screenFlashSprite.gameObject.SetActive(false);
            endOfLevelStuffManager.photographersManager.screenDarkenSprite.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Builds the level in a fixed order. First comes an optional first-pass load of the save, then
    /// the painting bitmap and each manager's CreateMyStuff. After that come the labels, layout,
    /// dividers, controller cursor and pause menu, then the second-pass load, the tutorial or
    /// intro, the music and the ad fetch.
    /// </summary>
    void Start()
    {
        // without a GC.Collect() here, the Intro Ani song suddenly plays for a short bit on iOS if the
        // d.func of tutorial lvl 1 plays the star click sound
        System.GC.Collect();

        landscapeOrPortrait = 'L';
        if (Screen.height > Screen.width)
            landscapeOrPortrait = 'P';


        // isMobile is forced to true. Screen orientation changes stay locked until a completed
        // save load or a finished zoom animation allows them again.
        isMobile = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);


        bool doIntroAni = true;
        bool loadSaveFile = false;
        bool loadTempSaveFile = false;


        // A temp save both forces a load and makes the load read tempsave.pib instead of
        // gameplaysave.pib.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereATempSavedGame())
        {
            loadTempSaveFile = true;
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doGamplaySaveFileLoad)
        {
            loadSaveFile = true;
        }
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereATempSavedGame())
        {
            loadSaveFile = true;
        }

        // First pass. Only room, painting, title, counters, mode flags, difficulty and section
        // come from the file, because the painting filename must be known before the bitmap is
        // loaded and the grids are built.
        if (loadSaveFile)
        {
            LoadGameplayDataSaveFile(true, loadTempSaveFile);
            doIntroAni = false;
        }


        // Without a painting filename there is nothing to build, so the scene returns to the main
        // menu and blocks input.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename == null)
        {
            print("--No curPaintingFilename for some reason.  Going back to MainMenu.");
            Application.LoadLevel("MainMenu_tk2d");
            gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NOINPUTALLOWED;
            return;
        }


        // A bitmap already set on paintingManager is kept; otherwise it is loaded from Resources
        // using curPaintingFilename.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename != null && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename.Length > 0 && paintingManager.paintingBitmap == null)
        {
            paintingManager.paintingBitmap = Resources.Load(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename, typeof(Texture2D)) as Texture2D;
        }

        // Each manager's CreateMyStuff runs before layout, because HandleCameraAndUI queries
        // gridcel and clue dimensions from them.
        paintingManager.CreateMyStuff();
        gridcelsManager.CreateMyStuff();
        numbercluesManager.CreateMyStuff();
        particlesManager.CreateMyStuff();
        // Selects the brush as the starting tool, without a click sound. BrushButtonClicked still
        // exits early unless gameplayState is normal play and the tutorial allows these buttons.
        BrushButtonClicked(false);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle != string.Empty)
        {
            // The title is wrapped in double quotes, so a title Tree is shown as "Tree". Mystery
            // paintings show ??? instead.
            paintingTitleString = string.Format("\"{0}\"", ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle);
        }
        paintingTitleLabel.text = paintingTitleString;
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
        {
            paintingTitleLabel.text = "???";
        }
        // maxChars is set to the exact text length, so the text mesh has room for every character.
        paintingTitleLabel.maxChars = paintingTitleLabel.text.Length;


        // A section 10 cells wide and 12 tall shows 10x12.
        dimensionsLabel.text = string.Format("{0}x{1}", paintingManager.sectionSizeWidth, paintingManager.sectionSizeHeight);
        dimensionsLabel.maxChars = dimensionsLabel.text.Length;


        // Dividers are created only after this first layout. ScreenOrientationChanged later
        // repeats just the thickness step after re-laying out.
        HandleCameraAndUI();


        gridcelsManager.Create_Dividers();
        gridcelsManager.ChangeGridcelTexturesToBiggerGapsIfNeeded_AndSetDividersThickness();


        GameControllerInit();


        pauseMenuManager.InitPauseMenuStuff();


        // Warm-up: the heavy objects are shown for one short window, then hidden again by the two
        // Invoke calls.
        DoStuffToAvoidLagsWhenPlayingInTheScene(true);
        Invoke("DoStuffToAvoidLagsWhenPlayingInTheScene_false", 0.02f);

        Invoke("DoStuffToAvoidLagsWhenPlayingInTheScene_hideBlueWall", 0.04f);



        // Second pass. Now that grids and clues exist, cell states and marks are replayed,
        // completed sections are found and the painting on the easel is redrawn.
        if (loadSaveFile)
        {
            LoadGameplayDataSaveFile(false, loadTempSaveFile);
            doIntroAni = false;
        }

        // Tutorial levels build the tutorial and hide the zoom button; other levels turn off the
        // playmakerGUI object.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            tutorialManager.CreateMyStuff();

            ShowOrHideZoomButton(false);
        }
        else
        {
            playmakerGUI.SetActive(false);
        }


        // The intro animation plays only when no save was loaded.
        if (doIntroAni)
            introAniManager.StartIntroAni();


        // The cursor gets z -1 here, after GameControllerInit placed it on cell 0,0 at z -2. It is
        // shown only for a game controller or the virtual gamepad.
        gridcelsManager.gridcelCursor.transform.position = new Vector3(gridcelsManager.gridcelCursor.transform.position.x, gridcelsManager.gridcelCursor.transform.position.y, -1f);
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            gridcelsManager.gridcelCursor.SetActive(true);
        }
        else
        {
            gridcelsManager.gridcelCursor.SetActive(false);
        }

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.GridcelCursor;


        // Both branches start the music; the resolution-change flag is only cleared here.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reloadedGameplayForResolutionChange)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reloadedGameplayForResolutionChange = false;

            PlayGameplayMusic();
        }
        else
        {
            PlayGameplayMusic();
        }


        // Ads are prepared only for players who have bought nothing, and only when
        // ShouldAnAdBePlayedAtTheEndOfThisLevel agrees. The listener then drives the move to level
        // select.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.HasThePlayerBoughtAnyIAP() == false)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.ShouldAnAdBePlayedAtTheEndOfThisLevel())
            {
                playAnAdAtTheEndOfTheLevel = true;

                HZInterstitialAd.SetDisplayListener(listener);
                HZInterstitialAd.Fetch();
            }
        }
    }


    /// <summary>
    /// In the Training Hall tutorial, the first playlist controller loops the Gameplay_Tutorial
    /// playlist in order. Elsewhere, every playlist stops and Gameplay plays shuffled, looping and
    /// auto-advancing. Crossfade time is 0 in both cases.
    /// </summary>
    void PlayGameplayMusic()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall" && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            // Uses PlaylistController.Instances[0], so the scene needs at least one playlist
            // controller.
            PlaylistController tempPC = PlaylistController.Instances[0];
            MasterAudio.Instance.crossFadeTime = 0f;
            tempPC.isShuffle = false;
            tempPC.loopPlaylist = true;
            tempPC.StartPlaylist("Gameplay_Tutorial");
        }
        else
        {
            MasterAudio.StopAllPlaylists();

            // force DJ to pause even if 0 crossfade time was set
            MasterAudio.Instance.crossFadeTime = 0f;

            PlaylistController tempPC = PlaylistController.Instances[0];
            tempPC.isShuffle = true;
            tempPC.loopPlaylist = true;
            tempPC.isAutoAdvance = true;
            tempPC.StartPlaylist("Gameplay");
        }
    }


    void Update()
    {
        // used to have a stepTimer variable, increment timer and only update gridcels and input if curTime > stepTimer
        // no need to have blank frames though, slows things down

        if (pauseMenuManager.pauseMenuPlaque.gameObject.activeSelf == false)
            playingTime += Time.deltaTime;


        // Painting input is processed only in normal play, so touches on the grid are ignored in
        // every other state.
        if (gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
        {
            gridcelsManager.UpdateInput_GridcelPainting();
        }


        // The row and column highlight follows the cursor only when a controller or the virtual
        // gamepad is in use.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            gridcelsManager.UpdateCurRowColHighlight();
        }


        // Called every frame; its own guards limit it to controller input during normal play.
        CheckForAlternateButtonMenuLaunchPress();
    }


    /// <summary>
    /// Virtual gamepad button visuals are refreshed after every Update has handled this frame's
    /// input.
    /// </summary>
    void LateUpdate()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            gridcelsManager.UpdateVirtualGamepadButtons();
        }
    }


    #region layout stuff

    /// <summary>
    /// 'L' or 'P', computed in Start and ScreenOrientationChanged. Much of the layout code branches
    /// on it.
    /// </summary>
    char landscapeOrPortrait;

    Vector3 easelStartingScale;
    Vector3 paintbrushButtonStartingScale;
    Vector3 xButtonStartingScale;
    Vector3 zoomButtonStartingScale;
    Vector3 pauseButtonStartingScale;
    Vector3 titleStartingScale;
    Vector3 dimensionsLabelStartingScale;

    /// <summary>
    /// Button placement of the full-screen layout. HandleCameraAndUI stores it and
    /// MoveButtonsForZoomMode('F') puts it back.
    /// </summary>
    Vector3 paintButtonScaleSave;
    Vector3 paintButtonPosSave;
    Vector3 xButtonScaleSave;
    Vector3 xButtonPosSave;
    Vector3 zoomButtonScaleSave;
    Vector3 zoomButtonPosSave;

    /// <summary>
    /// Extra scale for number clues. Only Layout_Landscape_StuffOnTheLeft sets it, and
    /// LoadSavedGame_ChangeToAndCheckSectionToSeeIfComplete applies it when it rebuilds clues.
    /// </summary>
    float numberclueExtraScaleDownPercent = 1f;


    /// <summary>
    /// Chooses the layout. With the virtual gamepad it always uses the top/bottom layout and
    /// returns early, so the saved zoom and button values are not refreshed. Otherwise it lays out
    /// top/bottom and measures a gridcel, then lays out on the left and measures again. It goes
    /// back to top/bottom only if that gave wider gridcels, and in that case also extends the row
    /// clue backs to the left of the easel.
    /// </summary>
    public void HandleCameraAndUI()
    {
        vg_button_left.SetActive(false);
        vg_button_right.SetActive(false);
        vg_button_up.SetActive(false);
        vg_button_down.SetActive(false);
        vg_button_paint.SetActive(false);
        vg_button_x.SetActive(false);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            vg_button_left.SetActive(true);
            vg_button_right.SetActive(true);
            vg_button_up.SetActive(true);
            vg_button_down.SetActive(true);
            vg_button_paint.SetActive(true);
            vg_button_x.SetActive(true);

            Layout_Landscape_StuffOnTopBottom();
            return;
        }


        // Zoom-button visibility is settled first, because the top/bottom layout centres its
        // button row differently when the zoom button is hidden.
        ShowOrHideZoomButton(true);


        // Clue backs are reset before measuring, so both trial layouts start from the same
        // extents.
        numbercluesManager.ExtendOrResetTheNumberclueBacks();


        Layout_Landscape_StuffOnTopBottom();

        Rect everythingRect1;
        everythingRect1 = gridcelsManager.GetDimensionsOfAGridcelAtCurrentScreenRes();


        Layout_Landscape_StuffOnTheLeft();

        Rect everythingRect2;
        everythingRect2 = gridcelsManager.GetDimensionsOfAGridcelAtCurrentScreenRes();


        // If gridcels measure 30 wide under top/bottom and 26 wide on the left, top/bottom is laid
        // out again and kept. A tie keeps the left layout.
        if (everythingRect1.width > everythingRect2.width)
        {
            Layout_Landscape_StuffOnTopBottom();
            numbercluesManager.ExtendTheRowNumberclueBacksToLeftOfEasel();
        }


        // DoAniZoom tweens back to these full-screen values and MoveButtonsForZoomMode('F')
        // restores them, so they must be taken after the final layout.
        zoomFactorSave = mainTk2dCamera.ZoomFactor;
        mainCameraPosSave = mainTk2dCamera.transform.position;
        paintButtonPosSave = paintbrushButton.transform.position;
        paintButtonScaleSave = paintbrushButtonSprite.scale;
        xButtonPosSave = xButton.transform.position;
        xButtonScaleSave = xButtonSprite.scale;
        zoomButtonPosSave = zoomButton.transform.position;
        zoomButtonScaleSave = zoomButtonSprite.scale;
    }


    /// <summary>
    /// Places the easel, title and buttons in a strip left of the grid. It fits the grid-and-clue
    /// rectangle to the screen, widens it by 18% of the viewport width (30% in portrait) and
    /// refits. It then shifts the camera so the strip sits empty on the left, and places the UI
    /// into it. UI objects live under the UI camera, so positions are passed from the main camera
    /// through viewport coordinates.
    /// </summary>
    void Layout_Landscape_StuffOnTheLeft()
    {
        print("Layout_Landscape_StuffOnTheLeft");

        // Starting from zoom 1 and the starting scales means worldScreenRect below is the screen
        // extent at zoom 1, and the easel scaling below does not compound across calls.
        ResetStuffForLayout();



        Rect everythingRect = gridcelsManager.GetTotalWidthAndHeightOfAllGridcelsAndNumbercluebacks();
        Rect worldScreenRect = mainTk2dCamera.ScreenExtents;


        // 10.24, doesn't seem like these are needed now that there's a separate camera & viewport rect
        // for gridcels and stuff sitting to the left.  Since the layout for the gridcels is the same
        // on PC and mobile, this layout calculation isn't needed, but its here just in case
        // scale up easel and stuff when using PC, making things slightly bigger since there's more screen real estate                        
        float easelScale = everythingRect.height / 598.1f;
        // A grid block 400 units tall gives 400 / 598.1 ≈ 0.67. Anything shorter than about 299
        // clamps to 0.5, and anything taller than 598.1 clamps to 1.
        easelScale = Mathf.Clamp(easelScale, 0.5f, 1f);

        float scaleOverallBy = 1f;
        float addToLeftSidedBy = 0;
        float addToBottomSidedBy = 0;
        bool easelIsLittle = false;

        // Section size picks the overall scale and padding in brackets: up to 6x6, up to 8x8, up
        // to 10 wide by 12 tall, then larger. Each bracket has separate values for mobile and
        // other builds.
        if (paintingManager.sectionSizeWidth <= 6 && paintingManager.sectionSizeHeight <= 6)
        {
            easelIsLittle = true;

            if (isMobile)
            {
                numberclueExtraScaleDownPercent = 0.75f;

                scaleOverallBy = 0.75f;

                addToLeftSidedBy = 16f;

                // 5x5 sections get a little more padding: 23 units instead of 16.
                if (paintingManager.sectionSizeWidth == 5 && paintingManager.sectionSizeHeight == 5)
                {
                    addToLeftSidedBy = 20f + 3;
                }

                addToBottomSidedBy = 0;

            }
            else
            {
                addToLeftSidedBy = 40f + 20;
                numberclueExtraScaleDownPercent = 0.9f;
            }
        }
        else if (paintingManager.sectionSizeWidth <= 8 && paintingManager.sectionSizeHeight <= 8)
        {
            if (isMobile)
            {
                numberclueExtraScaleDownPercent = 0.8f;

                scaleOverallBy = 0.75f;

                addToLeftSidedBy = 6;
                addToBottomSidedBy = 3;
            }
            else
            {
                addToLeftSidedBy = 40f;
                numberclueExtraScaleDownPercent = 0.84f;
            }
        }
        else if (paintingManager.sectionSizeWidth <= 10 && paintingManager.sectionSizeHeight <= 12)
        {
            if (isMobile)
            {
                numberclueExtraScaleDownPercent = 0.84f;

                scaleOverallBy = 0.84f;
                if (paintingManager.sectionSizeHeight == 12)
                {
                    scaleOverallBy = 0.94f;
                    numberclueExtraScaleDownPercent = 1f;
                }

                addToLeftSidedBy = 3;
                addToBottomSidedBy = 3;
            }
            else
            {
                addToLeftSidedBy = 40f;
                numberclueExtraScaleDownPercent = 0.95f;
            }
        }
        else
        {
            if (isMobile)
            {
                numberclueExtraScaleDownPercent = 1.1f;

                scaleOverallBy = 1.2f;

                addToLeftSidedBy = 3;
                addToBottomSidedBy = 5;


                // Large sections in portrait drop the extra overall scale and the bottom padding.
                if (landscapeOrPortrait == 'P')
                {
                    scaleOverallBy = 1.0f;
                    addToLeftSidedBy = 3;
                    addToBottomSidedBy = 0 + 0;
                }
            }
            else
            {
                // Large sections on non-mobile builds pick values by the larger dimension: 24 or
                // more, 20 or more, 16 or more, else the default.
                if (paintingManager.sectionSizeWidth >= 24 || paintingManager.sectionSizeHeight >= 24)
                {
                    numberclueExtraScaleDownPercent = 1.1f;
                    scaleOverallBy = 1f;

                    addToLeftSidedBy = 3;
                    addToBottomSidedBy = 5;
                }
                else if (paintingManager.sectionSizeWidth >= 20 || paintingManager.sectionSizeHeight >= 20)
                {
                    numberclueExtraScaleDownPercent = 1f;
                    scaleOverallBy = 1.2f;

                    addToLeftSidedBy = 25;
                    addToBottomSidedBy = 3;
                }
                else if (paintingManager.sectionSizeWidth >= 16 || paintingManager.sectionSizeHeight >= 16)
                {
                    numberclueExtraScaleDownPercent = 1.0f;
                    scaleOverallBy = 1.2f;

                    addToLeftSidedBy = 50;
                    addToBottomSidedBy = 5;
                }
                else
                {
                    numberclueExtraScaleDownPercent = 1.0f;

                    addToLeftSidedBy = 20;
                }
            }
        }


        tk2dSprite easelSprite = easel.GetComponent<tk2dSprite>();
        // The easel's current scale is multiplied here, which is why ResetStuffForLayout must
        // restore easelStartingScale first.
        easel.transform.localScale = new Vector3(easel.transform.localScale.x * easelScale * scaleOverallBy, easel.transform.localScale.y * easelScale * scaleOverallBy, easel.transform.localScale.z * easelScale * scaleOverallBy);
        numbercluesManager.SetTk2dScaleOfAllNumbercluesToOriginalScale();
        numbercluesManager.MultiplyTheTk2dScaleAllNumberclues(numberclueExtraScaleDownPercent);

        float easelLeftEdge = everythingRect.min.x;


        // Padding: the x sides grow by addToLeftSidedBy + addToBottomSidedBy, and the y sides by
        // addToLeftSidedBy alone. With 6 and 3, a 100x80 rect becomes 118x92.
        Rect everythingRect2 = Rect.MinMaxRect(easelLeftEdge - addToLeftSidedBy - addToBottomSidedBy, everythingRect.yMin - addToLeftSidedBy,
                                               everythingRect.xMax + addToLeftSidedBy + addToBottomSidedBy, everythingRect.yMax + addToLeftSidedBy);

        mainTk2dCamera.transform.position = new Vector3(everythingRect2.center.x, everythingRect2.center.y, mainCameraZPos);


        // Both ratios compare the zoom-1 screen extent with the padded rect.
        // SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect decides which one applies.
        float zoomFactorToFitWToW = worldScreenRect.width / everythingRect2.width;
        float zoomFactorToFitHToH = worldScreenRect.height / everythingRect2.height;
        SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(zoomFactorToFitWToW, zoomFactorToFitHToH, everythingRect2);


        // make room on the left side of the screen for the easel, title and buttons
        float leftSideViewportWidth = 0.18f;
        if (landscapeOrPortrait == 'P')
            leftSideViewportWidth = 0.3f;

        // The strip width is measured at the zoom just fitted. It is then added to the left and
        // the fit repeated, so the final zoom leaves room for the strip.
        float leftSideWorldWidth = mainCamera.ViewportToWorldPoint(new Vector3(leftSideViewportWidth, 0, 0)).x - mainCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;

        Rect everythingRect3 = Rect.MinMaxRect(everythingRect2.xMin - leftSideWorldWidth, everythingRect2.yMin,
                                               everythingRect2.xMax, everythingRect2.yMax);

        zoomFactorToFitWToW = worldScreenRect.width / everythingRect3.width;
        zoomFactorToFitHToH = worldScreenRect.height / everythingRect3.height;
        SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(zoomFactorToFitWToW, zoomFactorToFitHToH, everythingRect3);

        // Moving the camera left by half the strip centres the widened rect, leaving the strip
        // empty to the left of the grid.
        mainCamera.transform.Translate(-leftSideWorldWidth * 0.5f, 0, 0);

        // The matrix is refreshed so the viewport conversions below use the final zoom and
        // position.
        mainTk2dCamera.UpdateCameraMatrix();


        // The easel's x is halfway between the screen's left edge and the grid block's left edge.
        // Its top sits just below the block's top.
        float easelCenterX = (mainCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).x + everythingRect.x) / 2f;
        easel.transform.position = new Vector3(easelCenterX, everythingRect.yMax - easelSprite.renderer.bounds.size.y * 0.53f, -0.41f);


        // The title goes 0.56 easel heights below the easel centre, just under its bottom edge.
        // The point is carried from main-camera space to UI-camera space through the viewport.
        Vector3 belowEasel = new Vector3(easel.transform.position.x, easel.transform.position.y - easelSprite.renderer.bounds.size.y * 0.56f, -0.1f);
        Vector3 belowEaselViewport = mainCamera.WorldToViewportPoint(belowEasel);

        paintingTitleLabel.anchor = TextAnchor.UpperCenter;
        paintingTitleLabel.scale = new Vector3(0.46f, 0.46f, 0.46f);
        paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(belowEaselViewport);

        if (landscapeOrPortrait == 'L')
        {
            paintingTitleLabel.wordWrapWidth = 104;
        }
        else
        {
            paintingTitleLabel.wordWrapWidth = 96;
        }
        paintingTitleLabel.Commit();


        // Small easels are recentred vertically between the screen top and the top edge of the
        // column clue backs, with a larger title beneath them.
        if (easelIsLittle)
        {
            float screenTop = mainCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y;
            float easelCenterY = (screenTop + numbercluesManager.topEdgeOfnumbercluebackCols) * 0.5f;
            easel.transform.position = new Vector3(easel.transform.position.x, easelCenterY - easelSprite.renderer.bounds.size.y * 0.5f, -0.41f);

            paintingTitleLabel.scale = new Vector3(0.62f, 0.62f, 0.62f);
            paintingTitleLabel.Commit();

            Vector3 titleViewportPos = mainCamera.WorldToViewportPoint(new Vector3(easel.transform.position.x, easel.transform.position.y - easelSprite.renderer.bounds.size.y * 0.56f, -0.1f));
            Vector3 titlePos = uiTk2dCamera.camera.ViewportToWorldPoint(titleViewportPos);
            titlePos.z = -0.1f;
            paintingTitleLabel.transform.position = titlePos;
        }


        float scaleButtonsBy = 0.74f;
        paintbrushButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
        xButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
        zoomButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);

        // Buttons start at whichever point is lower: just below the title, or 38% of the way up
        // the grid block. They then stack downward by 1.06 and 0.95 button heights.
        float belowTitleY = paintingTitleLabel.renderer.bounds.min.y - paintbrushButtonSprite.renderer.bounds.size.y * 0.61f;
        float lowerGridcelsViewportY = mainCamera.WorldToViewportPoint(new Vector3(0, everythingRect.yMin + everythingRect.height * 0.38f, 0)).y;
        float lowerGridcelsY = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0, lowerGridcelsViewportY, 0)).y;
        float buttonsTopY = Mathf.Min(lowerGridcelsY, belowTitleY);

        paintbrushButton.transform.position = new Vector3(paintingTitleLabel.transform.position.x, buttonsTopY, 0);
        xButton.transform.position = new Vector3(paintbrushButton.transform.position.x, paintbrushButton.transform.position.y - paintbrushButtonSprite.renderer.bounds.size.y * 1.06f, 0);
        zoomButton.transform.position = new Vector3(xButton.transform.position.x, xButton.transform.position.y - xButtonSprite.renderer.bounds.size.y * 0.95f, 0);


        // In the landscape tutorial, the title moves to the screen's centre, midway between the
        // screen top and the block top, with a wide 280 wrap.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && landscapeOrPortrait == 'L')
        {
            float screenTop = mainCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y;
            float titleY = (screenTop + everythingRect.max.y) * 0.5f;
            float titleViewportY = mainCamera.WorldToViewportPoint(new Vector3(0, titleY, -0.1f)).y;

            Vector3 titlePos = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, titleViewportY, -0.1f));
            titlePos.y += paintingTitleLabel.renderer.bounds.size.y * 0.5f;
            titlePos.z = -0.1f;
            paintingTitleLabel.transform.position = titlePos;

            paintingTitleLabel.wordWrapWidth = 280;
        }


        PositionAndScaleDimensionsLabel(false);
    }


    /// <summary>
    /// Puts the easel above the upper left of the grid and a row of buttons along the bottom. It
    /// fits the grid, clues and easel to the screen, then adds a band at the bottom worth 16% of
    /// the viewport height (17%, or 35% in landscape, with the virtual gamepad). It refits and
    /// moves the camera down by half that band. It then places the button row or virtual gamepad,
    /// the title, the pause button and the dimensions label; tutorial and virtual gamepad title
    /// rules are applied at the end.
    /// </summary>
    void Layout_Landscape_StuffOnTopBottom()
    {
        print("Layout_Landscape_StuffOnTopBottom");


        ResetStuffForLayout();


        Rect everythingRect = gridcelsManager.GetTotalWidthAndHeightOfAllGridcelsAndNumbercluebacks();
        Rect worldScreenRect = mainTk2dCamera.ScreenExtents;


        // scale up easel and stuff when using PC, making things slightly bigger since there's more screen real estate
        // 10.24, doesn't seem like these are needed now that there's a separate camera & viewport rect
        // for gridcels and stuff sitting to the left.  Since the layout for the gridcels is the same
        // on PC and mobile, this layout calculation isn't needed, but its here just in case
        float easelScale = everythingRect.height / 598.1f;
        easelScale = Mathf.Clamp(easelScale, 0.5f, 1f);


        float scaleOverallBy = 1f;
        float numberclueXtraScale = 1f;
        float addToLeftSidedBy = 0;
        float addToBottomSidedBy = 0;

        // Same size brackets as the left layout. Here, though, the easel is scaled by
        // numberclueXtraScale and the clues by scaleOverallBy.
        if (paintingManager.sectionSizeWidth <= 6 && paintingManager.sectionSizeHeight <= 6)
        {
            if (isMobile)
            {
                scaleOverallBy = 0.75f;
                numberclueXtraScale = 0.75f;


                addToLeftSidedBy = 16f;

                if (paintingManager.sectionSizeWidth == 5 && paintingManager.sectionSizeHeight == 5)
                {
                    addToLeftSidedBy = 20 + 3;
                }
            }
            else
            {
                addToLeftSidedBy = 40 + 20;
                scaleOverallBy = 0.9f;
            }
        }

        else if (paintingManager.sectionSizeWidth <= 8 && paintingManager.sectionSizeHeight <= 8)
        {
            if (isMobile)
            {
                scaleOverallBy = 0.8f;
                numberclueXtraScale = 0.75f;


                if (landscapeOrPortrait == 'L')
                {
                    addToLeftSidedBy = 6;
                    addToBottomSidedBy = 3;
                }
                else if (landscapeOrPortrait == 'P')
                {
                    addToLeftSidedBy = 3;
                    addToBottomSidedBy = 1;
                }
            }
            else
            {
                addToLeftSidedBy = 40 + 0;
                scaleOverallBy = 0.84f;
            }
        }

        else if (paintingManager.sectionSizeWidth <= 10 && paintingManager.sectionSizeHeight <= 12)
        {
            if (isMobile)
            {
                if (landscapeOrPortrait == 'L')
                {
                    scaleOverallBy = 0.84f;
                }
                else if (landscapeOrPortrait == 'P')
                {
                    scaleOverallBy = 0.95f;
                }

                numberclueXtraScale = 0.84f;

                if (paintingManager.sectionSizeHeight == 12)
                    numberclueXtraScale = 0.94f;


                addToLeftSidedBy = 3;
                addToBottomSidedBy = 3;
            }
            else
            {
                addToLeftSidedBy = 40 + 0;
                scaleOverallBy = 0.84f;
            }
        }

        else
        {
            if (isMobile)
            {
                if (landscapeOrPortrait == 'L')
                {
                    scaleOverallBy = 1.1f;
                    numberclueXtraScale = 1.0f;

                    addToLeftSidedBy = 3;
                    addToBottomSidedBy = 0;
                }
                else if (landscapeOrPortrait == 'P')
                {
                    scaleOverallBy = 1.1f;
                    numberclueXtraScale = 1.0f;

                    addToLeftSidedBy = 3;
                    addToBottomSidedBy = 0 + 0;
                }
            }
            else
            {
                numberclueXtraScale = 1.0f;

                addToLeftSidedBy = 3;
                addToBottomSidedBy = 0;
            }
        }


        // The virtual gamepad ignores the size brackets: scale 1 and padding 10, or padding 4 in
        // landscape.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            scaleOverallBy = 1f;
            addToBottomSidedBy = 0;
            numberclueXtraScale = 1f;
            addToLeftSidedBy = 10;

            if (landscapeOrPortrait == 'L')
            {
                addToLeftSidedBy = 4;
            }
        }


        paintingTitleLabel.anchor = TextAnchor.MiddleCenter;
        paintingTitleLabel.Commit();


        tk2dSprite easelSprite = easel.GetComponent<tk2dSprite>();
        easel.transform.localScale = new Vector3(easel.transform.localScale.x * easelScale * numberclueXtraScale, easel.transform.localScale.y * easelScale * numberclueXtraScale, easel.transform.localScale.z * easelScale * numberclueXtraScale);

        // The easel's x starts at the lower-left row clue back. It moves further left if needed,
        // so the easel clears the grid's left edge by 0.53 of its width. Its y is lifted so the
        // easel sits above the gridcels' top-left corner.
        Vector3 tempVec3 = new Vector3(numbercluesManager.numberclueBackRowLL.transform.position.x, gridcelsManager.upperLeftMostCornerOfGridcels.y - 0, -0.41f);
        tempVec3.x = Mathf.Min(tempVec3.x, gridcelsManager.upperLeftMostCornerOfGridcels.x - easelSprite.renderer.bounds.size.x * 0.53F);
        tempVec3.y += easelSprite.renderer.bounds.size.y * 0.51f;
        easel.transform.position = tempVec3;

        numbercluesManager.SetTk2dScaleOfAllNumbercluesToOriginalScale();
        numbercluesManager.MultiplyTheTk2dScaleAllNumberclues(scaleOverallBy);


        // The left edge is whichever is further left, easel or grid block, and the top grows to
        // include the easel.
        float tempFloat = Mathf.Min(easelSprite.renderer.bounds.min.x, everythingRect.min.x);

        float bottomMost = everythingRect.min.y;
        float topmost = everythingRect.yMax;

        if (easelSprite.renderer.bounds.max.y > topmost)
            topmost = easelSprite.renderer.bounds.max.y;

        // Portrait with the virtual gamepad reserves another 20% of the easel's height above the
        // easel.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad && landscapeOrPortrait == 'P')
        {
            topmost = easelSprite.renderer.bounds.max.y + easelSprite.renderer.bounds.size.y * 0.2f;
        }

        // Same padding rule as the left layout: x by both amounts, y by addToLeftSidedBy.
        Rect everythingRect2 = Rect.MinMaxRect(tempFloat - addToLeftSidedBy - addToBottomSidedBy, bottomMost - addToLeftSidedBy,
                                               everythingRect.xMax + addToLeftSidedBy + addToBottomSidedBy, topmost + addToLeftSidedBy);


        if (landscapeOrPortrait == 'L')
        {
            mainTk2dCamera.transform.position = new Vector3(everythingRect2.center.x, everythingRect2.center.y, mainCameraZPos);
        }
        else if (landscapeOrPortrait == 'P')
        {
            mainTk2dCamera.transform.position = new Vector3(everythingRect2.center.x, everythingRect2.center.y, mainCameraZPos);
        }


        float zoomFactorToFitWToW = worldScreenRect.width / everythingRect2.width;
        float zoomFactorToFitHToH = worldScreenRect.height / everythingRect2.height;
        SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(zoomFactorToFitWToW, zoomFactorToFitHToH, everythingRect2);


        // move camera down so that matrix that uses zoomFactor, via viewportToWorldPoint, can mesh with the actual screens zoomFactor 
        // this has to be here, gridcels / easel can be snug against the bottom of the screen while the camera position would jut out
        float yOffsetSoMatrixMeshesWithScreenZoomFactor = 0.16f + 0.00f;
        if (Screen.height > Screen.width)
            yOffsetSoMatrixMeshesWithScreenZoomFactor = 0.16f + 0;

        // With the virtual gamepad, the bottom band grows to hold the d-pad: 0.17 of the viewport,
        // or 0.35 in landscape.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            yOffsetSoMatrixMeshesWithScreenZoomFactor = 0.17f;

            if (landscapeOrPortrait == 'L')
            {
                yOffsetSoMatrixMeshesWithScreenZoomFactor = 0.30f + 0.05f;
            }
        }


        // The band is converted to world units at the zoom just fitted. For example, 0.16 of a
        // view 60 units tall adds 9.6 units under the rect before refitting.
        float yOffsetAsScreenCoords_TranslatedToWorldPoints = mainCamera.ViewportToWorldPoint(new Vector3(0, yOffsetSoMatrixMeshesWithScreenZoomFactor, 0)).y - mainCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).y;

        Rect everythingRect3 = Rect.MinMaxRect(everythingRect2.xMin, everythingRect2.yMin - yOffsetAsScreenCoords_TranslatedToWorldPoints,
                                               everythingRect2.xMax, everythingRect2.yMax);



        zoomFactorToFitWToW = worldScreenRect.width / everythingRect3.width;
        zoomFactorToFitHToH = worldScreenRect.height / everythingRect3.height;
        SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(zoomFactorToFitWToW, zoomFactorToFitHToH, everythingRect3);


        // Shifting the camera down by half the band keeps the grid toward the top and leaves the
        // band empty at the bottom.
        mainCamera.transform.Translate(new Vector3(0, -yOffsetAsScreenCoords_TranslatedToWorldPoints / 2f, 0));

        mainTk2dCamera.UpdateCameraMatrix();
        


        // Button row: the paintbrush sits 0.89 button widths left of bottom centre and 0.62
        // heights up. X and zoom each follow 1.05 widths further right.
        float scaleButtonsBy = 0.64f;
        paintbrushButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
        xButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
        zoomButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);

        float buttonWidth = paintbrushButtonSprite.renderer.bounds.size.x;
        float buttonHeight = paintbrushButtonSprite.renderer.bounds.size.y;

        Vector3 upperLeftPointCenteredX_AndOnScreen = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, paintbrushButton.transform.position.z));
		float zoomButtonPaddingToCenter_if_zoomButtonNotOn = 0f;
		// With the zoom button hidden, the row shifts right by 0.445 widths (half of the 0.89
		// offset), so the two remaining buttons sit nearer the centre.
		if (!zoomButton.activeSelf)
		{
			zoomButtonPaddingToCenter_if_zoomButtonNotOn = buttonWidth * 0.445f;			
		}
		upperLeftPointCenteredX_AndOnScreen.x += - buttonWidth * 0.89f + zoomButtonPaddingToCenter_if_zoomButtonNotOn;
        upperLeftPointCenteredX_AndOnScreen.y += buttonHeight * 0.62f;
        upperLeftPointCenteredX_AndOnScreen.z = -0.1f;

        paintbrushButton.transform.position = upperLeftPointCenteredX_AndOnScreen;
        xButton.transform.position = new Vector3(upperLeftPointCenteredX_AndOnScreen.x + buttonWidth * 1.05f, upperLeftPointCenteredX_AndOnScreen.y, upperLeftPointCenteredX_AndOnScreen.z);


        zoomButton.transform.position = new Vector3(xButton.transform.position.x + buttonWidth * 1.05f, upperLeftPointCenteredX_AndOnScreen.y, upperLeftPointCenteredX_AndOnScreen.z);


        // The virtual gamepad hides the three regular buttons. It stacks paint above X on the
        // right, at 84% of the width in portrait or 88% otherwise, and builds the d-pad around a
        // centre at 32% or 29%.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            paintbrushButton.SetActive(false);
            xButton.SetActive(false);
            zoomButton.SetActive(false);

            if (landscapeOrPortrait == 'P')
            {
                scaleButtonsBy = 0.73f;
                vg_button_paint.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
                vg_button_x.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
                buttonWidth = vg_button_paint_sprite.renderer.bounds.size.x;
                buttonHeight = vg_button_paint_sprite.renderer.bounds.size.y;

                upperLeftPointCenteredX_AndOnScreen = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.84f, 0, vg_button_paint.transform.position.z));

                upperLeftPointCenteredX_AndOnScreen.y += buttonHeight * 1.52f;
                upperLeftPointCenteredX_AndOnScreen.z = -0.1f;

                vg_button_paint.transform.position = upperLeftPointCenteredX_AndOnScreen;
                vg_button_x.transform.position = new Vector3(upperLeftPointCenteredX_AndOnScreen.x, upperLeftPointCenteredX_AndOnScreen.y - buttonHeight * 1.01f, upperLeftPointCenteredX_AndOnScreen.z);
            }
            else
            {
                scaleButtonsBy = 0.68f;
                vg_button_paint.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
                vg_button_x.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
                buttonWidth = vg_button_paint_sprite.renderer.bounds.size.x;
                buttonHeight = vg_button_paint_sprite.renderer.bounds.size.y;

                upperLeftPointCenteredX_AndOnScreen = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.88f, 0, vg_button_paint.transform.position.z));
                upperLeftPointCenteredX_AndOnScreen.x += - buttonWidth * 0.89f + zoomButtonPaddingToCenter_if_zoomButtonNotOn;
                upperLeftPointCenteredX_AndOnScreen.y += buttonHeight * 1.52f;
                upperLeftPointCenteredX_AndOnScreen.z = -0.1f;

                vg_button_paint.transform.position = upperLeftPointCenteredX_AndOnScreen;
                vg_button_x.transform.position = new Vector3(upperLeftPointCenteredX_AndOnScreen.x, upperLeftPointCenteredX_AndOnScreen.y - buttonHeight * 1.01f, upperLeftPointCenteredX_AndOnScreen.z);
            }


            vg_button_left.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
            vg_button_right.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
            vg_button_up.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
            vg_button_down.transform.localScale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);

            Vector3 vg_center = new Vector3();
            if (landscapeOrPortrait == 'P')
            {
                vg_center = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.32f, 0, paintbrushButton.transform.position.z));
            }
            else
            {
                vg_center = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.29f, 0, paintbrushButton.transform.position.z));
            }

            vg_center.y += buttonHeight * 1.05f;
            vg_center.z = -0.1f;

            // The left and right pads sit 0.83 widths from the d-pad centre; the up and down pads
            // sit 0.51 heights from it.
            vg_button_left.transform.position = new Vector3(vg_center.x - buttonWidth * 0.83f, vg_center.y, vg_center.z);
            vg_button_right.transform.position = new Vector3(vg_center.x + buttonWidth * 0.83f, vg_center.y, vg_center.z);
            vg_button_up.transform.position = new Vector3(vg_center.x, vg_center.y + buttonHeight * 0.51f, vg_center.z);
            vg_button_down.transform.position = new Vector3(vg_center.x, vg_center.y - buttonHeight * 0.51f, vg_center.z);
        }


        // Title placement here is skipped for the virtual gamepad, which places the title in its
        // own block further down.
        bool doStuffRelatedToTitleLabelPositioning = true;
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            doStuffRelatedToTitleLabelPositioning = false;
        }


        if (doStuffRelatedToTitleLabelPositioning)
        {
            // Portrait: the camera is recentred vertically on the grid block. The title goes
            // midway between the screen top and the block top, wrapped to 98% of the gridcel
            // width.
            if (landscapeOrPortrait == 'P')
            {
                mainTk2dCamera.transform.position = new Vector3(mainCamera.transform.position.x, everythingRect.center.y, mainCameraZPos);
                mainTk2dCamera.UpdateCameraMatrix();

                paintingTitleLabel.scale = new Vector3(0.63f, 0.63f, 0.63f);
                paintingTitleLabel.Commit();

                float newXpos = 0;
                float newYpos = 0;

                newXpos = everythingRect.center.x;
                newYpos = (mainCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y + everythingRect.yMax) / 2.0f;


                Vector3 vec1 = mainCamera.WorldToViewportPoint(gridcelsManager.upperLeftMostCornerOfGridcels);
                Vector3 vec2 = mainCamera.WorldToViewportPoint(gridcelsManager.lowerRightMostCornerOfGridcels);
                float gridcelWidth = vec2.x - vec1.x;

                gridcelWidth *= 0.98f;

                // ResetAspect runs first so camera.aspect matches the current screen before it
                // scales the wrap width.
                mainTk2dCamera.camera.ResetAspect();

                // Wrap width in text units is the viewport fraction times the camera's native
                // width, or native width times aspect in portrait. For example, 0.5 of a 320
                // native width wraps at 160.
                float multiplyNativeResBy = 0;
                if (landscapeOrPortrait == 'L')
                {
                    multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth;
                }
                else
                {
                    multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth * mainTk2dCamera.camera.aspect;
                }

                paintingTitleLabel.wordWrapWidth = (int)(gridcelWidth * multiplyNativeResBy);


                tempVec3 = mainCamera.WorldToViewportPoint(new Vector3(newXpos, newYpos, -0.1f));
                paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(tempVec3);
                paintingTitleLabel.Commit();



                // If the title lands wholly above the easel, it is centred on the padded rect. If
                // instead it overlaps the easel horizontally, it is centred over the gridcels.
                if (uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.min).y > mainCamera.WorldToViewportPoint(easelSprite.renderer.bounds.max).y)
                {
                    newXpos = everythingRect2.center.x;

                    tempVec3 = mainCamera.WorldToViewportPoint(new Vector3(newXpos, newYpos, -0.1f));
                    paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(tempVec3);
                    paintingTitleLabel.Commit();
                }
                else if (uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.min).x < mainCamera.WorldToViewportPoint(easelSprite.renderer.bounds.max).x)
                {
                    newXpos = (gridcelsManager.upperLeftMostCornerOfGridcels.x + gridcelsManager.lowerRightMostCornerOfGridcels.x) * 0.5f;

                    tempVec3 = mainCamera.WorldToViewportPoint(new Vector3(newXpos, newYpos, -0.1f));
                    paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(tempVec3);
                    paintingTitleLabel.Commit();
                }


                // heightWorkspace is the title's viewport height plus 10%; heightToBack is the
                // viewport space above the topmost clue. If the title does not fit in that space,
                // the rect is grown at the top and refitted.
                float min = uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.min).y;
                float max = uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.max).y;
                float heightWorkspace = max - min;

                heightWorkspace *= 1.1f;


                float heightToBack = 1 - mainCamera.WorldToViewportPoint(new Vector3(0, numbercluesManager.topmostNumberclueY, 0)).y;


                bool recalcScreenSpaceZoomToFit = false;
                if (landscapeOrPortrait == 'P')
                {
                    if (heightToBack > heightWorkspace)
                    {
                        recalcScreenSpaceZoomToFit = false;
                    }
                    else
                    {
                        recalcScreenSpaceZoomToFit = true;
                    }


                    if (recalcScreenSpaceZoomToFit)
                    {
                        float extraExpandAmount2 = mainCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y * heightWorkspace;


                        tempFloat = Mathf.Min(easelSprite.renderer.bounds.min.x, everythingRect.min.x);

                        bottomMost = everythingRect.min.y;
                        topmost = everythingRect.yMax;


                        everythingRect2 = Rect.MinMaxRect(tempFloat - addToLeftSidedBy - addToBottomSidedBy, bottomMost - addToLeftSidedBy - yOffsetAsScreenCoords_TranslatedToWorldPoints,
                                                          everythingRect.xMax + addToLeftSidedBy + addToBottomSidedBy, topmost + addToLeftSidedBy + extraExpandAmount2);


                        float zoomFactorToFitWToW2 = worldScreenRect.width / everythingRect2.width;
                        float zoomFactorToFitHToH2 = worldScreenRect.height / everythingRect2.height;
                        SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(zoomFactorToFitWToW2, zoomFactorToFitHToH2, everythingRect2);
                    }
                }


                // The portrait tutorial also moves the camera 6 world units down.
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
                {
                    if (landscapeOrPortrait == 'P')
                    {
                        mainTk2dCamera.transform.Translate(0, -6f, 0);
                    }
                }
            }
            else
            {
                // Landscape: the title sits between the pause button's right edge and the
                // paintbrush button's left edge, at the buttons' height, wrapped to 88% of that
                // gap.
                paintingTitleLabel.scale = new Vector3(0.48f, 0.48f, 0.48f);
                paintingTitleLabel.Commit();


                // Edges are taken from UI-camera space through the viewport into main-camera world
                // space, so the midpoint is computed in a single space.
                Vector3 tempVec31 = uiTk2dCamera.camera.WorldToViewportPoint(paintbrushButtonSprite.renderer.bounds.min);
                float leftMost_of_paintbrushButton = mainCamera.ViewportToWorldPoint(tempVec31).x;

                tk2dSprite tempSprite = pauseMenuButton.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>();
                Vector3 tempVec32 = uiTk2dCamera.camera.WorldToViewportPoint(tempSprite.renderer.bounds.max);
                float rightMost_of_pauseButton = mainCamera.ViewportToWorldPoint(tempVec32).x;

                float middleX_between_buttons = (rightMost_of_pauseButton + leftMost_of_paintbrushButton) * 0.5f;


                float newXpos = mainCamera.WorldToViewportPoint(new Vector3(middleX_between_buttons, 0, -0.1f)).x;
                float newYpos = uiTk2dCamera.camera.WorldToViewportPoint(paintbrushButton.transform.position).y;

                tempVec31 = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(newXpos, newYpos, 0));
                tempVec31 = new Vector3(tempVec31.x, tempVec31.y, 0);
                paintingTitleLabel.transform.position = tempVec31;


                Vector3 tempVec35 = uiTk2dCamera.camera.WorldToViewportPoint(tempSprite.renderer.bounds.max);
                Vector3 tempVec36 = uiTk2dCamera.camera.WorldToViewportPoint(paintbrushButtonSprite.renderer.bounds.min);
                float wordWrapWidth_in_viewportSpace = tempVec36.x - tempVec35.x;
                wordWrapWidth_in_viewportSpace *= 0.88f;


                mainTk2dCamera.camera.ResetAspect();
                float multiplyNativeResBy = 0;
                if (landscapeOrPortrait == 'L')
                {
                    multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth;
                }
                else
                {
                    multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth * mainTk2dCamera.camera.aspect;
                }

                paintingTitleLabel.wordWrapWidth = (int)(wordWrapWidth_in_viewportSpace * multiplyNativeResBy);


                // A bottom edge at or below 0.005 of the viewport height counts as touching the
                // bottom of the screen.
                if (uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.min).y <= 0.005f)
                {
                    // if label overlaps bottom of screen, shrink label to fit
                    paintingTitleLabel.scale = new Vector3(0.42f, 0.42f, 0.42f);
                    paintingTitleLabel.Commit();
                }
            }
        }

        // Portrait tutorial: the title is placed between gridcel columns 1 and 2, three quarters
        // of the way up the easel, with a fixed 280 wrap.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            if (landscapeOrPortrait == 'P')
            {
                paintingTitleLabel.scale = new Vector3(0.62f, 0.62f, 0.62f);
                paintingTitleLabel.Commit();

                float newXpos = (gridcelsManager.GetGridcel(new Vector2(1, 0)).transform.position.x + gridcelsManager.GetGridcel(new Vector2(2, 0)).transform.position.x) / 2f;
                float newYpos;

                newXpos = mainCamera.WorldToViewportPoint(new Vector3(newXpos, 0, 0)).x;

                float newYpos_localSpace = easel.renderer.bounds.min.y + easel.renderer.bounds.size.y * 0.75f;
                newYpos = mainCamera.WorldToViewportPoint(new Vector3(0, newYpos_localSpace, -0.1f)).y;


                tempVec3 = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(newXpos, newYpos, -0.1f));
                tempVec3 = new Vector3(tempVec3.x, tempVec3.y, -0.1f);

                paintingTitleLabel.transform.position = tempVec3;


                paintingTitleLabel.wordWrapWidth = 280;
            }
        }

        PositionAndScaleDimensionsLabel(false);

        // The position is zeroed, the button is reparented to the lower-left anchor, and the
        // anchor is forced to update. Only then is localPosition set, so the 4.56, 4.16 offset is
        // measured from the anchor's current corner.
        pauseMenuButton.transform.position = new Vector3(0, 0, -0.1f);
        pauseMenuButton.transform.localPosition = new Vector3(0, 0, -0.1f);
        pauseMenuButton.transform.parent = anchorUITk2dCameraLowerLeft.transform;
        anchorUITk2dCameraLowerLeft.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
        pauseMenuButton.transform.position = new Vector3(0, 0, -0.1f);
        pauseMenuButton.transform.localPosition = new Vector3(4.56f, 4.16f, -0.1f);
        pauseMenuButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);


        // Virtual gamepad title. In portrait it sits above the gridcels at scale 0.6, wrapped to
        // 90% of their width with a minimum of 144. In landscape it sits between the d-pad's right
        // pad and the paint button at scale 0.46, wrapped to 85% of that gap with a minimum of 70.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            Vector3 tempVec31 = mainCamera.WorldToViewportPoint(gridcelsManager.upperLeftMostCornerOfGridcels);
            Vector3 tempVec32 = mainCamera.WorldToViewportPoint(gridcelsManager.lowerRightMostCornerOfGridcels);

            paintingTitleLabel.Commit();

            float multiplyNativeResBy = 0;
            float newXpos = 0;
            float newYpos = 0;
            float wordWrapWidth_in_viewportSpace;


            Rect tempGridcelRect = gridcelsManager.GetRectEncompassingAllGridcels();

            if (landscapeOrPortrait == 'P')
            {
                paintingTitleLabel.scale = new Vector3(0.6f, 0.6f, 0.6f);

                newXpos = tempGridcelRect.center.x;
                newYpos = (mainCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y + everythingRect.yMax) / 2.0f;

                wordWrapWidth_in_viewportSpace = tempVec32.x - tempVec31.x;
                wordWrapWidth_in_viewportSpace *= 0.9f;
            }
            else
            {
                paintingTitleLabel.scale = new Vector3(0.46f, 0.46f, 0.46f);

                Vector3 tempVec33 = uiTk2dCamera.camera.WorldToViewportPoint(vg_button_right_sprite.renderer.bounds.max);
                float rightMost_of_pauseButton = mainCamera.ViewportToWorldPoint(tempVec33).x;
                Vector3 tempVec34 = uiTk2dCamera.camera.WorldToViewportPoint(vg_button_paint_sprite.renderer.bounds.min);
                float leftMost_of_paintbrushButton = mainCamera.ViewportToWorldPoint(tempVec34).x;
                newXpos = (leftMost_of_paintbrushButton + rightMost_of_pauseButton) * 0.5f;

                Vector3 tempVec35 = uiTk2dCamera.camera.WorldToViewportPoint(vg_button_right_sprite.renderer.bounds.center);
                newYpos = mainCamera.ViewportToWorldPoint(tempVec35).y;


                wordWrapWidth_in_viewportSpace = tempVec34.x - tempVec33.x;
                wordWrapWidth_in_viewportSpace *= 0.85f;
            }


            mainTk2dCamera.camera.ResetAspect();

            if (landscapeOrPortrait == 'L')
            {
                multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth;
            }
            else
            {
                multiplyNativeResBy = mainTk2dCamera.nativeResolutionWidth * mainTk2dCamera.camera.aspect;
            }


            if (landscapeOrPortrait == 'L')
            {
                paintingTitleLabel.wordWrapWidth = (int)Mathf.Max(70, wordWrapWidth_in_viewportSpace * multiplyNativeResBy);
            }
            else
            {
                paintingTitleLabel.wordWrapWidth = (int)Mathf.Max(144, wordWrapWidth_in_viewportSpace * multiplyNativeResBy);
            }


            tempVec3 = mainCamera.WorldToViewportPoint(new Vector3(newXpos, newYpos, -0.1f));
            paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(tempVec3);
            paintingTitleLabel.Commit();


            // if gridcels poke into the top of the title label, move title to center horizontally
            Vector3 tempVec3_1 = easelSprite.renderer.bounds.max;
            tempVec3_1.y += paintingTitleLabel.renderer.bounds.size.y;
            if (uiTk2dCamera.camera.WorldToViewportPoint(paintingTitleLabel.renderer.bounds.min).y > mainCamera.WorldToViewportPoint(tempVec3_1).y)
            {
                newXpos = everythingRect2.center.x;

                tempVec3 = mainCamera.WorldToViewportPoint(new Vector3(newXpos, newYpos, -0.1f));
                paintingTitleLabel.transform.position = uiTk2dCamera.camera.ViewportToWorldPoint(tempVec3);
                paintingTitleLabel.Commit();
            }


            // Portrait with the virtual gamepad moves the pause button to the upper-right anchor
            // and the dimensions label to the lower-left anchor.
            if (landscapeOrPortrait == 'P')
            {
                pauseMenuButton.transform.position = new Vector3(0, 0, -0.1f);
                pauseMenuButton.transform.localPosition = new Vector3(0, 0, -0.1f);
                pauseMenuButton.transform.parent = anchorUITk2dCameraUpperRight.transform;
                anchorUITk2dCameraUpperRight.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
                pauseMenuButton.transform.position = new Vector3(0, 0, -0.1f);
                pauseMenuButton.transform.localPosition = new Vector3(-16.73f, -20.6f, -0.1f);
                pauseMenuButton.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }


            if (landscapeOrPortrait == 'P')
            {
                dimensionsLabel.transform.position = new Vector3(0, 0, -0.1f);
                dimensionsLabel.transform.localPosition = new Vector3(0, 0, -0.1f);
                dimensionsLabel.GetComponent<tk2dTextMesh>().anchor = TextAnchor.LowerLeft;
                dimensionsLabel.transform.parent = anchorUITk2dCameraLowerLeft.transform;
                anchorUITk2dCameraLowerLeft.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
                dimensionsLabel.transform.position = new Vector3(0, 0, -0.1f);
                dimensionsLabel.transform.localPosition = new Vector3(0, 0, -0.1f);
                dimensionsLabel.Commit();
            }
        }
    }


    /// <summary>
    /// Undoes what a layout pass changes: it restores the starting scales captured in Awake and the
    /// clue scales, sets zoom factor 1 with the camera at the origin, and updates the three UI
    /// anchors. Both layout functions call it first and read ScreenExtents right afterwards,
    /// relying on zoom 1.
    /// </summary>
    void ResetStuffForLayout()
    {
        easel.transform.localScale = easelStartingScale;
        paintbrushButtonSprite.scale = paintbrushButtonStartingScale;
        xButtonSprite.scale = xButtonStartingScale;
        zoomButtonSprite.scale = zoomButtonStartingScale;
        pauseMenuButton.transform.localScale = pauseButtonStartingScale;
        paintingTitleLabel.scale = titleStartingScale;
        dimensionsLabel.transform.localScale = dimensionsLabelStartingScale;

        numbercluesManager.ResetAllNumbercluesToOriginalScale();


        mainTk2dCamera.ZoomFactor = 1f;
        mainTk2dCamera.transform.position = new Vector3(0, 0, mainCameraZPos);

        mainTk2dCamera.UpdateCameraMatrix();

        anchorUITk2dCameraLowerLeft.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
        anchorUITk2dCameraLowerRight.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
        anchorUITk2dCameraUpperRight.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
    }


    /// <summary>
    /// Tries the width-fitting zoom first. It keeps that zoom only if the visible extents at that
    /// zoom cover the rect in both directions, allowing 1 world unit of slack; otherwise it uses
    /// the height-fitting zoom. Example: zoom-1 extents of 100x60 and a 50x40 rect give 2 and 1.5.
    /// If the extents at zoom 2 are 50x30, then 30 + 1 is less than 40, so 1.5 is used.
    /// </summary>
    void SetCameraZoomFactorToFitWidthOrHeightOfEverythingRect(float zoomFactorToFitWToW, float zoomFactorToFitHToH, Rect everythingRect)
    {
        mainTk2dCamera.ZoomFactor = zoomFactorToFitWToW;
        mainTk2dCamera.UpdateCameraMatrix();


        float maxOfWAndH = 1f;
        bool fitWidth = false;
        bool fitHeight = false;
        if (mainTk2dCamera.ScreenExtents.size.x + maxOfWAndH >= everythingRect.size.x)
            fitWidth = true;

        if (mainTk2dCamera.ScreenExtents.size.y + maxOfWAndH >= everythingRect.size.y)
            fitHeight = true;

        if (fitWidth && fitHeight)
        {
        }
        else
        {
            mainTk2dCamera.ZoomFactor = zoomFactorToFitHToH;
        }

        mainTk2dCamera.UpdateCameraMatrix();
    }


    /// <summary>
    /// Parks the dimensions label, right-anchored, in the lower-right corner. Unless it is forced
    /// to stay there, the label is moved when it overlaps the gridcels. The overlap test is that
    /// the gridcels' lower-right corner lies right of the label's left edge and below its top.
    /// </summary>
    void PositionAndScaleDimensionsLabel(bool forcePlaceInLowerRightCorner)
    {
        // Zeroing the position before and after reparenting, with a forced anchor update in
        // between, makes the label sit exactly on the anchor.
        dimensionsLabel.transform.position = new Vector3(0, 0, -0.1f);
        dimensionsLabel.transform.localPosition = new Vector3(0, 0, -0.1f);
        dimensionsLabel.transform.parent = anchorUITk2dCameraLowerRight.transform;
        dimensionsLabel.GetComponent<tk2dTextMesh>().anchor = TextAnchor.MiddleRight;
        anchorUITk2dCameraLowerRight.GetComponent<tk2dCameraAnchor>().ForceUpdateTransform();
        dimensionsLabel.transform.position = new Vector3(0, 0, -0.1f);
        dimensionsLabel.transform.localPosition = new Vector3(0, 0, -0.1f);
        dimensionsLabel.Commit();





        if (forcePlaceInLowerRightCorner)
            return;



        Vector3 vec1 = mainCamera.WorldToViewportPoint(gridcelsManager.lowerRightMostCornerOfGridcels);
        Vector3 vec2 = uiTk2dCamera.camera.WorldToViewportPoint(dimensionsLabel.renderer.bounds.min);
        Vector3 vec3 = uiTk2dCamera.camera.WorldToViewportPoint(dimensionsLabel.renderer.bounds.max);

        if (vec1.x > vec2.x && vec1.y < vec3.y)
        {
            // Once unparented, the label is placed at the left edge of the row clue backs, half a
            // gridcel below world y 0. It is then nudged left by 0.14 and up by 0.5 of its own
            // viewport height.
            dimensionsLabel.transform.parent = null;
            dimensionsLabel.transform.localPosition = new Vector3(0, 0, -0.1f);
            dimensionsLabel.Commit();

            Vector3 vec4 = mainCamera.WorldToViewportPoint(new Vector3(numbercluesManager.leftEdgeOfnumbercluebackRows, -gridcelsManager.gridcelSizeWorldUnits * 0.5f, -1f));

            float dimensionsLabel_max = uiTk2dCamera.camera.WorldToViewportPoint(dimensionsLabel.renderer.bounds.max).y;
            float dimensionsLabel_min = uiTk2dCamera.camera.WorldToViewportPoint(dimensionsLabel.renderer.bounds.min).y;
            float dimensionsLabel_height = dimensionsLabel_max - dimensionsLabel_min;


            Vector3 vec5 = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(vec4.x - dimensionsLabel_height * 0.14f , vec4.y + dimensionsLabel_height * 0.5f, vec4.z));
            dimensionsLabel.transform.position = vec5;
            dimensionsLabel.Commit();
        }
    }

    #endregion




    #region painting stuff

    /// <summary>
    /// Decides whether a stroke may touch the given section-local cell and, on the first cell of a
    /// stroke, whether it adds or removes. The cell becomes a whole-painting index by adding the
    /// section's starting index, so cell 2,3 in a section starting at 10,0 reads 12,3. X painting
    /// (X button or right mouse/key) refuses full cells, and brush painting refuses X cells.
    /// Otherwise it returns true, including when no button is selected.
    /// </summary>
    public bool SetBrushPaintModeAndXPaintMode(Vector2 theGridCelColRow)
    {
        Vector2 tempStartingIndex = gridcelsManager.GetStartingIndexForCurrentSection();
        GameplayCommonStuff.GridcelStates tempState = gridcelsManager.GetGridcelState_AllSections(new Vector2((int)tempStartingIndex.x + theGridCelColRow.x, (int)tempStartingIndex.y + theGridCelColRow.y));


        if (sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_X || rightMouseOrKeyIsDownForXPainting)
        {
            // check if this gridcel state is correct for painting - if so set XPAINTMODE_ADD or XPAINTMODE_REMOVE depending on what it is
            if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                return false;


            if (xPaintMode == GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE)
            {
                if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X)
                {
                    xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_REMOVEX;
                }
                else if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
                {
                    xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_ADDX;
                }
            }
        }
        else if (sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH)
        {
            // same thing but for paintmode (add full or remove full)
            if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X)
                return false;
            

			if (brushPaintMode == GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE)
            {
                if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                {
                    brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_REMOVEFULL;
                }
                else if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
                {
                    brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_ADDFULL;
                }
            }
        }


        return true;
    }

    #endregion






    #region painting & x / brush .... buttons

    /// <summary>
    /// Argument-free overloads for UI callbacks.
    /// </summary>
    public void BrushButtonClicked()
    {
        BrushButtonClicked(true);
    }

    public void BrushButtonClickedNoClickSound()
    {
        BrushButtonClicked(false);
    }

    /// <summary>
    /// Ignored while the helping hand runs, outside normal play, when the brush is already
    /// selected, or when the tutorial blocks these buttons. The selected button's
    /// Zalvozo_Tk2d_OffsetAniMessageAtEnd is disabled and the other button's is enabled.
    /// </summary>
    public void BrushButtonClicked(bool playSound)
    {
        if (helpingHandAniIsOn)
            return;
        if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
            return;
        if (sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH)
            return;

        if (tutorialManager.disallowClicksOnPaintAndXButtons)
            return;


        sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH;

        paintbrushButtonSprite.SetSprite("button_paintbrush_selected");
        paintbrushButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = false;

        xButtonSprite.SetSprite("button_x_unselected");
        xButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = true;

		if (playSound)
			MasterAudio.PlaySound("buttonA6");
    }

    public void XButtonClickedNoSound()
    {
        XButtonClicked(false);
    }

    public void XButtonClicked()
    {
        XButtonClicked(true);
    }

    public void XButtonClicked(bool playSound)
    {
        if (helpingHandAniIsOn)
            return;
        if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
            return;
        if (sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_X)
            return;

        if (tutorialManager.disallowClicksOnPaintAndXButtons)
            return;


        sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_X;

        xButtonSprite.SetSprite("button_x_selected");
        xButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = false;

        paintbrushButtonSprite.SetSprite("button_paintbrush_unselected");
        paintbrushButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = true;

		if (playSound)
			MasterAudio.PlaySound("buttonA6");
	}

	/// <summary>
	/// X switches to the brush; the brush, or no selection, switches to X. Both paths play the
	/// click sound.
	/// </summary>
	public void ToggleBrushAndXButtons()
	{
		if (sketchingButtonSelected == GameplayCommonStuff.BottomButtonsStates.BUTTON_X)
			BrushButtonClicked(true);
		else
			XButtonClicked(true);
	}
	
	public void ZoomButtonClicked()
    {
        ZoomButtonClicked(true);
    }

    /// <summary>
    /// Toggles the zoom: at full screen it zooms in, and in bottom-row mode it zooms out. The first
    /// zoom-in after layout, while zoomFactorLastSaved is still -1000, pins the pinch centre to the
    /// screen centre at 0.5 of the pinch range. The target is then Lerp(full-screen zoom,
    /// maxZoomFactor, curve(0.5)), which is 2 for 1, 3 and a curve value of 0.5. Later zoom-ins
    /// reuse that saved target.
    /// </summary>
    public void ZoomButtonClicked(bool playSound)
    {
        if (helpingHandAniIsOn)
            return;
        if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
            return;
        

        if (tutorialManager.disallowClicksOnPaintAndXButtons)
            return;


        if (buttonsAtBottomOfScreenForZoomMode == false)
        {
            if (zoomFactorLastSaved == -1000)
            {
                gridcelsManager.initialPinchCenterScreenPt = new Vector2(Screen.width*0.5f, Screen.height*0.5f);
                gridcelsManager.initialPinchCenterScreenPtLastSave = gridcelsManager.initialPinchCenterScreenPt;
                gridcelsManager.initialCameraScreenPt = mainCamera.WorldToScreenPoint(mainCamera.transform.position);
                gridcelsManager.initialCameraScreenPtLastSave = gridcelsManager.initialCameraScreenPt;
                gridcelsManager.initialPinchCenterWorldPt = mainCamera.ScreenToWorldPoint(gridcelsManager.initialPinchCenterScreenPt);
                gridcelsManager.initialPinchCenterWorldPtLastSave = gridcelsManager.initialPinchCenterWorldPt;

                gridcelsManager.valForPinchZeroToOne = 0.5f;
                gridcelsManager.valForPinchZeroToOneLastSave = gridcelsManager.valForPinchZeroToOne;


                float easeVal = gridcelsManager.easeCurveForZoomFactor.Evaluate(gridcelsManager.valForPinchZeroToOne);
                float f = Mathf.Lerp(zoomFactorSave, gridcelsManager.maxZoomFactor, easeVal);
                zoomFactorLastSaved = f;


                // MoveCameraForPinchZoom supplies the camera position for that zoom, which is kept
                // as the zoom-in target.
                cameraPosLastSaved = gridcelsManager.MoveCameraForPinchZoom();


                // set old values to init values so our incremental update, to balance out drift, is zero when first pinch frame happens
                gridcelsManager.prevFrameScreenTouchPosZero_forZooming = gridcelsManager.initialPinchCenterScreenPt;
                gridcelsManager.prevFrameScreenTouchPosOne_forZooming = gridcelsManager.initialPinchCenterScreenPt;



                // Buttons and labels are hidden during the tween.
                // DoAniOfZoomingFromZoomedInBackToFullScreen_pt2 brings back what the new mode
                // shows.
                ShowOrHideButtons(false);
                dimensionsLabel.gameObject.SetActive(false);
                paintingTitleLabel.gameObject.SetActive(false);


                DoAniZoom("ZoomIn");
            }
            else
            {
                ShowOrHideButtons(false);
                dimensionsLabel.gameObject.SetActive(false);
                paintingTitleLabel.gameObject.SetActive(false);

                DoAniZoom("ZoomIn");
            }
        }
        else
        {
            ShowOrHideButtons(false);
            dimensionsLabel.gameObject.SetActive(false);
            paintingTitleLabel.gameObject.SetActive(false);

            DoAniZoom("ZoomOutToFullscreen");
        }

		if (playSound)
		{
			MasterAudio.PlaySound("buttonA6");
		}
	}


    /// <summary>
    /// 'Z' enters bottom-row mode: buttons shrink to 0.7, line up at bottom centre as in the
    /// top/bottom layout, and the dimensions label is pinned to the lower-right corner. 'F' leaves
    /// that mode, restoring the positions and scales saved by HandleCameraAndUI and re-running the
    /// label overlap check. Any other character does nothing.
    /// </summary>
    public void MoveButtonsForZoomMode(char zoomedInOrFullScreen)
    {
        if (zoomedInOrFullScreen == 'Z')
        {
            buttonsAtBottomOfScreenForZoomMode = true;

            // shrink buttons and move them
            float scaleButtonsBy = 0.7f;
            paintbrushButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
            xButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);
            zoomButtonSprite.scale = new Vector3(scaleButtonsBy, scaleButtonsBy, scaleButtonsBy);

            float buttonWidth = paintbrushButtonSprite.renderer.bounds.size.x;
            float buttonHeight = paintbrushButtonSprite.renderer.bounds.size.y;

            // The z passed in is the UI camera's distance from the z = 0 plane; the result's z is
            // then overwritten with -0.1.
            Vector3 upperLeftPointCenteredX_AndOnScreen = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, -uiTk2dCamera.gameObject.transform.position.z));
            upperLeftPointCenteredX_AndOnScreen.x += - buttonWidth * 0.89f;
            upperLeftPointCenteredX_AndOnScreen.y += buttonHeight * 0.58f;
            upperLeftPointCenteredX_AndOnScreen.z = -0.1f;

            paintbrushButton.transform.position = upperLeftPointCenteredX_AndOnScreen;
            xButton.transform.position = new Vector3(upperLeftPointCenteredX_AndOnScreen.x + buttonWidth * 1.05f, upperLeftPointCenteredX_AndOnScreen.y, upperLeftPointCenteredX_AndOnScreen.z);


            zoomButton.transform.position = new Vector3(xButton.transform.position.x + buttonWidth * 1.05f, upperLeftPointCenteredX_AndOnScreen.y, upperLeftPointCenteredX_AndOnScreen.z);


            PositionAndScaleDimensionsLabel(true);
        }
        else if (zoomedInOrFullScreen == 'F')
        {
            buttonsAtBottomOfScreenForZoomMode = false;


            paintbrushButton.transform.position = paintButtonPosSave;
            paintbrushButtonSprite.scale = paintButtonScaleSave;
            xButton.transform.position = xButtonPosSave;
            xButtonSprite.scale = xButtonScaleSave;
            zoomButton.transform.position = zoomButtonPosSave;
            zoomButtonSprite.scale = zoomButtonScaleSave;


            PositionAndScaleDimensionsLabel(false);
        }
    }

    #endregion



    #region zooming stuff

    /// <summary>
    /// Acts only when the direction differs from the current mode: ZoomOutToFullscreen only in
    /// bottom-row mode, and ZoomIn only at full screen. It disables grid input, global input, the
    /// four buttons and orientation changes. It then tweens zoom and camera position together over
    /// 0.35 s with InOutSine. Any other string does nothing.
    /// </summary>
    public void DoAniZoom(string zoomDir)
    {
        bool doOperation = false;
        if (zoomDir == "ZoomOutToFullscreen" && buttonsAtBottomOfScreenForZoomMode == true)
            doOperation = true;
        if (zoomDir == "ZoomIn" && buttonsAtBottomOfScreenForZoomMode == false)
            doOperation = true;


        if (doOperation)
        {
            gridcelsManager.InputOnGridcelsEnabled = false;
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = false;
            pauseMenuButton.GetComponent<tk2dUIItem>().enabled = false;
            paintbrushButton.GetComponent<tk2dUIItem>().enabled = false;
            xButton.GetComponent<tk2dUIItem>().enabled = false;
            zoomButton.GetComponent<tk2dUIItem>().enabled = false;
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);


            float zoomTargetZoomVal = zoomFactorSave;
            Vector3 zoomTargetCameraPosition = mainCameraPosSave;
            if (zoomDir == "ZoomOutToFullscreen")
            {
                zoomTargetZoomVal = zoomFactorSave;
                zoomTargetCameraPosition = mainCameraPosSave;
            }
            else if (zoomDir == "ZoomIn")
            {
                zoomTargetZoomVal = zoomFactorLastSaved;
                zoomTargetCameraPosition = cameraPosLastSaved;
            }

            
            float aniLength_Zooming = 0.35f;


            // The zoom tween's completion calls pt2, and the position tween's OnUpdate refreshes
            // the matrix and clues every frame. Both tweens share the same duration and ease, so
            // they finish together.
            DOTween.To(() => mainTk2dCamera.ZoomFactor, x => mainTk2dCamera.ZoomFactor = x,
                 zoomTargetZoomVal, aniLength_Zooming).
            SetEase(Ease.InOutSine).OnComplete(DoAniOfZoomingFromZoomedInBackToFullScreen_pt2).Play();


            DOTween.To(() => mainTk2dCamera.transform.position, x => mainTk2dCamera.transform.position = x,
                       zoomTargetCameraPosition, aniLength_Zooming).
            SetEase(Ease.InOutSine).OnUpdate(UpdateZoomAni).Play();
        }
    }


    /// <summary>
    /// Keeps the camera matrix and clue positions in step with the tweened ZoomFactor and camera
    /// position.
    /// </summary>
    public void UpdateZoomAni()
    {
        mainTk2dCamera.UpdateCameraMatrix();
        numbercluesManager.RepositionNumbercluesAndNumberclueBacksForZoom();
    }


    /// <summary>
    /// buttonsAtBottomOfScreenForZoomMode still holds the mode from before the tween. True means
    /// the camera has just returned to full screen, and SnapBackToFullScreenNoZoom is called. False
    /// means it has just zoomed in, so the buttons move to the bottom row, the title stays hidden
    /// and the pinch values are restored from their last saves. Input and orientation changes are
    /// re-enabled either way.
    /// </summary>
    public void DoAniOfZoomingFromZoomedInBackToFullScreen_pt2()
    {
        if (buttonsAtBottomOfScreenForZoomMode)
        {
            gridcelsManager.SnapBackToFullScreenNoZoom();
        }
        else
        {
            ShowOrHideButtons(true);
            dimensionsLabel.gameObject.SetActive(true);

            MoveButtonsForZoomMode('Z');


            paintingTitleLabel.gameObject.SetActive(false);


            gridcelsManager.initialPinchCenterScreenPt = gridcelsManager.initialPinchCenterScreenPtLastSave;
            gridcelsManager.initialCameraScreenPt = gridcelsManager.initialCameraScreenPtLastSave;
            gridcelsManager.initialPinchCenterWorldPt = gridcelsManager.initialPinchCenterWorldPtLastSave;
            gridcelsManager.valForPinchZeroToOne = gridcelsManager.valForPinchZeroToOneLastSave;
        }



        gridcelsManager.InputOnGridcelsEnabled = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = true;
        pauseMenuButton.GetComponent<tk2dUIItem>().enabled = true;
        paintbrushButton.GetComponent<tk2dUIItem>().enabled = true;
        xButton.GetComponent<tk2dUIItem>().enabled = true;
        zoomButton.GetComponent<tk2dUIItem>().enabled = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);


        gridcelsManager.ResetVarsAfterPainting();


        // If the flag set by CheckForLevelCompleteOrSectionComplete is on and the buttons are no
        // longer in the bottom row, the completion flow continues here at full screen. If every
        // section is done, the completion check runs again; otherwise the section chooser opens.
        if (!buttonsAtBottomOfScreenForZoomMode)
        {
            MultisectionChooseSection multiSectionChooseSectionScriptHolder = easel.GetComponent<MultisectionChooseSection>();
            if (doingZoomOutAniForSectionOrLevelComplete)
            {
                doingZoomOutAniForSectionOrLevelComplete = false;
                if (numbercluesManager.completedSections.Count == paintingManager.numSectionsWidth * paintingManager.numSectionsHeight)
                {
                    CheckForLevelCompleteOrSectionComplete();
                }
                else
                {
                    multiSectionChooseSectionScriptHolder.StartMultisectionChooseScreen();
                }
            }
        }


        // With a game controller in use, the zoom button is shown again.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
            zoomButton.SetActive(true);
    }




    /// <summary>
    /// The virtual gamepad keeps the regular brush and X buttons hidden and toggles its six buttons
    /// instead. Zoom-button visibility still follows ShowOrHideZoomButton's rules.
    /// </summary>
    public void ShowOrHideButtons(bool showButtons)
    {
        paintbrushButton.gameObject.SetActive(showButtons);
        xButton.gameObject.SetActive(showButtons);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            paintbrushButton.gameObject.SetActive(false);
            xButton.gameObject.SetActive(false);

            vg_button_left.SetActive(showButtons);
            vg_button_right.SetActive(showButtons);
            vg_button_up.SetActive(showButtons);
            vg_button_down.SetActive(showButtons);
            vg_button_paint.SetActive(showButtons);
            vg_button_x.SetActive(showButtons);
        }


        ShowOrHideZoomButton(showButtons);
    }

    #endregion




    #region game controller stuff

    /// <summary>
    /// Puts the controller cursor on cell 0,0 at z -2.
    /// </summary>
    public void GameControllerInit()
    {
        gridcelsManager.gridcelCursor.transform.position = gridcelsManager.GetWorldCoordinates_OfThisGridcelIndex(0, 0);
        gridcelsManager.gridcelCursor.transform.position = new Vector3(gridcelsManager.gridcelCursor.transform.position.x, gridcelsManager.gridcelCursor.transform.position.y, -2f);
    }

    #endregion








    /// <summary>
    /// Opens the undo buttons from a controller. It acts only with inputs enabled, in controller
    /// input mode and during normal play, on a Back release or a Menu press.
    /// </summary>
    void CheckForAlternateButtonMenuLaunchPress()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled == false)
            return;

		if (ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
			return;


        if (gameplayState == GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
        {
            bool bButtonWasPressed = false;
            if ((playerActionsZalvozo.Back.WasReleased || InControl.InputManager.ActiveDevice.MenuWasPressed))
            {
                bButtonWasPressed = true;
            }


            // on Amazon Fire TV reverse on hold is mapped to menu, ignore the input
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.isAFireTv && InControl.InputManager.ActiveDevice.MenuWasPressed)
            {
                bButtonWasPressed = false;
            }


            // A pending bButtonWasDown swallows this one press and is cleared, so the next press
            // gets through.
            if (bButtonWasPressed)
            {
            	if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown)
                {
                	ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
                	return;
                }
                
                Fire2ButtonWasPressed();
            }
        }
    }

    /// <summary>
    /// During the tutorial the undo buttons slide on regardless; otherwise they do so only while
    /// gridcel input is enabled.
    /// </summary>
    void Fire2ButtonWasPressed()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
        }
        else if (!gridcelsManager.InputOnGridcelsEnabled)
        {
            return;
        }


        undoManager.SlideOnUndoManagerButtons();
    }










    /// <summary>
    /// Does nothing unless the current section is complete. A complete section is recorded once.
    /// When the count reaches numSectionsWidth * numSectionsHeight (2 x 3 = 6, for example), the
    /// level ends, with a zoom-out first if in bottom-row mode. A finished section in an unfinished
    /// level clears the undo history and opens the section chooser with its completion animation.
    /// </summary>
    public void CheckForLevelCompleteOrSectionComplete()
    {
        if (numbercluesManager.isThisSectionComplete(paintingManager.currentSection))
        {
            // store completed sections w/ values in array
            if (numbercluesManager.completedSections.Contains(paintingManager.currentSection) == false)
            {
                numbercluesManager.completedSections.Add(paintingManager.currentSection);
            }


            bool levelIsComplete = false;
            if (numbercluesManager.completedSections.Count == (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight))
            {
                levelIsComplete = true;
            }

            if (levelIsComplete)
            {
                // The flag stops a second zoom-out from starting. When pt2 calls back here, it has
                // already cleared the flag and the buttons are out of the bottom row, so the
                // coroutine starts.
                if (buttonsAtBottomOfScreenForZoomMode && doingZoomOutAniForSectionOrLevelComplete == false)
                {
                    doingZoomOutAniForSectionOrLevelComplete = true;
                    DoAniZoom("ZoomOutToFullscreen");
                }
                else
                {
                    StartCoroutine(DoQuickDelay_ThenCallDoStuffWhenLevelIsComplete());
                }
            }
            else
            {
                undoManager.ClearMovesList();
                MultisectionChooseSection multiSectionChooseSectionScriptHolder = easel.GetComponent<MultisectionChooseSection>();
                multiSectionChooseSectionScriptHolder.doSectionCompleteAni = true;
                multiSectionChooseSectionScriptHolder.StartMultisectionChooseScreen();
            }
        }
    }


    /// <summary>
    /// Marks the level complete at once, so Update stops painting input and a background pause no
    /// longer saves. It hides the cursor and section indicator, then waits 0.5 s before the
    /// bookkeeping.
    /// </summary>
    IEnumerator DoQuickDelay_ThenCallDoStuffWhenLevelIsComplete()
    {
        gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_LEVELCOMPLETE;

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);


        paintingManager.currentSectionIndicator.SetActive(false);
        gridcelsManager.gridcelCursor.SetActive(false);

        numbercluesManager.ResetTouchedNumbercluebackStuff(true);


        yield return new WaitForSeconds(0.5f);


        DoStuffWhenLevelIsComplete();
    }




    /// <summary>
    /// Records the win and starts the end-of-level animation. Achievements, unlocked rooms and the
    /// room's completion percent are read before saving, so they can be compared with the values
    /// afterwards. New achievements go into justWonAchievementsList, a newly unlocked room triggers
    /// the unlock animation with its name, and crossing 100% room completion triggers the
    /// photographers.
    /// </summary>
    public void DoStuffWhenLevelIsComplete()
    {
        EndOfLevelStuff endOfLevelScript = endOfLevelStuffManager.GetComponent<EndOfLevelStuff>();


        // have to save data and check for any post ui-achievement unlocks and what rooms were previously unlocked BEFORE saving
        List<string> achievementsCompletedPreWon = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetListOfCompletedAchievements();
        List<string> roomsCompletedPreWon = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetListOfRoomsCurrentlyUnlocked();
        float oldPaintingsCompletedPercent = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPercentOfPaintingsCompleteInThisRoom(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName);


        // increment tips to display on "end of level menu"
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex++;
        // The tip index wraps: with 5 tips, index 4 becomes 5 and is reset to 0. The clamp then
        // keeps it inside the array.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex >= endOfLevelScript.tipsStringsArray.Length)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex = 0;
        }
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex = Mathf.Clamp(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.tipsIndex, 0, endOfLevelScript.tipsStringsArray.Length-1);



        // keep track of if painting was beaten before
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnNormal = false;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro = false;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster = false;
        // Any positive beaten count for a difficulty marks the painting as completed before on
        // that difficulty. These counts are read before this win is recorded.
        int tempNormalInt = 0;
        int tempProInt = 0;
        int tempMasterInt = 0;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetBeatenIntsForThisPainting(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle,
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName,
            ref tempNormalInt, ref tempProInt, ref tempMasterInt);
        if (tempNormalInt > 0)
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnNormal = true;
        if (tempProInt > 0)
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnPro = true;
        if (tempMasterInt > 0)
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.completedBeforeOnMaster = true;


        // Mystery paintings, and helping-hand plays outside the Training Hall, are not recorded as
        // beaten.
        bool shouldWeMarkPaintingAsPlayed = true;
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn || (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName != "Training Hall"))
        {
            shouldWeMarkPaintingAsPlayed = false;
        }
        if (shouldWeMarkPaintingAsPlayed)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.AddBeatenPainting_toPlayerStats(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle, 
                                                                                                       ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName, 
                                                                                                       ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel);
        }



        // Awards are computed before saving, so their counter updates are written to the file.
        HandleMysteryMasterpieceAwards();

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();

        // the ActivateWonAchievement() function runs within "ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();"
        // this creates a list of newly unlocked awards
        List<string> achievementsCompletedPostWon = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetListOfCompletedAchievements();
        // Except yields the achievements present after the save but not before, which are the ones
        // just won.
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList = achievementsCompletedPostWon.Except(achievementsCompletedPreWon).ToList();

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SavePlayerStatsToCloud();


        List<string> roomsCompletedPostWon = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetListOfRoomsCurrentlyUnlocked();
        // Only the first newly unlocked room is named for the animation.
        if (roomsCompletedPostWon.Count > roomsCompletedPreWon.Count)
        {
            endOfLevelScript.doUnlockedNewRoomAni = true;

            List<string> firstListItem = roomsCompletedPostWon.Except(roomsCompletedPreWon).ToList();
            if (firstListItem.Count > 0)
            {
                endOfLevelScript.unlockedRoomName = firstListItem[0];
            }
        }






    	// is recently beaten painting the only thing needed to do the room completion sequence?
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn == false)
        {
	        // Only the move from below 1.0 to 1.0 or more counts, so replaying a painting in an
	        // already finished room does not repeat the photographers.
	        float newPaintingsCompletedPercent = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPercentOfPaintingsCompleteInThisRoom(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName);
	        if (oldPaintingsCompletedPercent < 1.0f && newPaintingsCompletedPercent >= 1.0f)
	        {
	            endOfLevelScript.doRoomCompletedPhotographersAni = true;
	            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.wonLastPlayedPainting = false;
	        }
        }
        



        // The coroutine runs on the EndOfLevelStuff component, not on this one.
        endOfLevelScript.StartCoroutine(endOfLevelScript.StartEndOfLevelAni());
    }




    /// <summary>
    /// Updates award counters and the three end-of-level award flags. In mystery mode, non-glory
    /// wins add a quick-fix painting, and any mystery win raises the no-X and
    /// without-lifting-finger counts when numTimesAnXIsPlaced is 0 or liftedFinger is false. Glory
    /// wins give 1, 2 or 3 checkmark ribbons for normal, pro or master. The timer, precision and X
    /// awards set their flags in every mode, but add ribbons only in glory mystery mode.
    /// </summary>
    public void HandleMysteryMasterpieceAwards()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn == false)
            {
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.quickFixPaintingsBeaten++;
            }
            if (numTimesAnXIsPlaced == 0)
            {
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.quickFixPaintingsBeatenWithNoXs++;
            }
            if (liftedFinger == false)
            {
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.quickFixPaintingsBeatenWithoutLiftingFinger++;
            }
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.NORMAL)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.checkmarkRibbonsWon += 1;
                }
                else if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.PRO)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.checkmarkRibbonsWon += 2;
                }
                else if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == GameplayCommonStuff.DifficultyLevels.MASTER)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.checkmarkRibbonsWon += 3;
                }
            }
        }


        // A 5x5 painting with one section allows 30 s, so a playing time of 29.5 s wins this
        // award.
        if (playingTime <= GetTimerStarAwardTime())
        {
            endOfLevelStuffManager.wonBeatTheTimer = true;

            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.timerRibbonsWon++;
                }
            }
        }


        if (wastedPaint <= GetWastedPaintAwardNum())
        {
            endOfLevelStuffManager.wonPrecisionPainting = true;

            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.paintRibbonsWon++;
                }
            }
        }


        if (numTimesAnXIsPlaced <= GetXsUsedAwardNum())
        {
            endOfLevelStuffManager.wonXtraAwesome = true;

            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn)
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn)
                {
                    ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.xRibbonsWon++;
                }
            }
        }
    }




    /// <summary>
    /// Seconds allowed for the timer award: a per-section time chosen by section size, multiplied
    /// by the section count. Difficulty is switched to NORMAL and SetSectionSize rerun so the
    /// normal section size is used, then both are restored. For example, normal 8x8 sections in a
    /// 2x2 grid give 90 * 4 = 360. Sizes not listed give 0.
    /// </summary>
    public int GetTimerStarAwardTime()
    {
        int timerStarAwardTime = 0;


        GameplayCommonStuff.DifficultyLevels curDifficultyLvlSave = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;

        paintingManager.SetSectionSize();


        if (paintingManager.sectionSizeWidth == 5 && paintingManager.sectionSizeHeight == 5)
        {
            // 5x5
            timerStarAwardTime = 30 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if (paintingManager.sectionSizeWidth == 6 && paintingManager.sectionSizeHeight == 6)
        {
            // 6x6
            timerStarAwardTime = 45 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if (paintingManager.sectionSizeWidth == 5 && paintingManager.sectionSizeHeight == 10)
        {
            // 5x10
            timerStarAwardTime = 60 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if (paintingManager.sectionSizeWidth == 8 && paintingManager.sectionSizeHeight == 8)
        {
            // 8x8
            timerStarAwardTime = 90 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if ((paintingManager.sectionSizeWidth == 8 && paintingManager.sectionSizeHeight == 10) ||
                 (paintingManager.sectionSizeWidth == 10 && paintingManager.sectionSizeHeight == 8))
        {
            // 8x10
            timerStarAwardTime = 120 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if ((paintingManager.sectionSizeWidth == 8 && paintingManager.sectionSizeHeight == 12) || 
                 (paintingManager.sectionSizeWidth == 10 && paintingManager.sectionSizeHeight == 10))
        {
            // 8x12 and 10x10
            timerStarAwardTime = 120 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }
        else if (paintingManager.sectionSizeWidth == 10 && paintingManager.sectionSizeHeight == 12)
        {
            // 10x12
            timerStarAwardTime = 150 * (paintingManager.numSectionsWidth * paintingManager.numSectionsHeight);
        }


        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = curDifficultyLvlSave;
        paintingManager.SetSectionSize();


        return timerStarAwardTime;
    }


    /// <summary>
    /// Allowed wasted paint by painting area. A 10x12 bitmap has area 120 and allows 6, and any
    /// area over 2500 gives 0.
    /// </summary>
    public int GetWastedPaintAwardNum()
    {
        int returnInt = 0;
        int area = paintingManager.paintingBitmap.width * paintingManager.paintingBitmap.height;


        if (area <= 36)
        {
            returnInt = 3;
        }
        else if (area <= 64)
        {
            returnInt = 5;
        }
        else if (area <= 120)
        {
            returnInt = 6;
        }
        else if (area <= 225)
        {
            returnInt = 8;
        }
        else if (area <= 400)
        {
            returnInt = 14;
        }
        else if (area <= 900)
        {
            returnInt = 20;
        }
        else if (area <= 2500)
        {
            returnInt = 25;
        }


        return returnInt;
    }


    /// <summary>
    /// Allowed X placements: half the non-full cells, rounded down by integer division. For
    /// example, 100 cells with 61 full give 39 / 2 = 19.
    /// </summary>
    public int GetXsUsedAwardNum()
    {
        // x's placed = bitmap area - full gridcells /2
        int tempInt = paintingManager.paintingBitmap.width * paintingManager.paintingBitmap.height - gridcelsManager.GetTotalNumberOfFullGridcels();
        tempInt = tempInt / 2;

        return tempInt;
    }   



    /// <summary>
    /// Writes the puzzle state with BinaryFormatter to gameplaysave.pib, or to tempsave.pib for a
    /// background pause, then sends the same data to the cloud. It gets the stream from
    /// CreateGameplaySaveFile and stops if that is null.
    /// </summary>
    public void SaveGameplayDataToSaveFile(bool useTempGameSaveFile)
    {
        BinaryFormatter bf = new BinaryFormatter();
        string saveFileName = "/gameplaysave.pib";
        if (useTempGameSaveFile)
        {
            saveFileName = "/tempsave.pib";
            print("--saving tempsave.pib--");
        }


        print("++++ Creating GameplaySaveFile from SaveGameplayDataToSaveFile()");
        FileStream file = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.CreateGameplaySaveFile(saveFileName);
        if (file == null)
        {
            print("SaveGameplayDataToSaveFile: gameplaysave file is null, returning.");
            return;
        }


        GameplaySaveData data = new GameplaySaveData();
        data.room = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName;
        data.paintingFilename = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename;
        data.paintingTitle = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle;
        data.playerName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName;

        // 1d arrays can be serialized and reloaded nicely, two d not so good
        data.gridcelStatesArray1D = new GameplayCommonStuff.GridcelStates[paintingManager.paintingBitmap.width * paintingManager.paintingBitmap.height];
        // Row-major flattening: index = row * width + column, so column 3 of row 2 in a painting
        // 10 wide is 23. LoadGameplayDataSaveFile walks the array in the same order.
        for (int i = 0; i < paintingManager.paintingBitmap.height; i++)
        {
            for (int j = 0; j < paintingManager.paintingBitmap.width; j++)
            {
                GameplayCommonStuff.GridcelStates tempState = gridcelsManager.GetGridcelState_AllSections(new Vector2(j, i));
                int arrayIndex = i * paintingManager.paintingBitmap.width + j;


                // Marks are folded into empty cells as MARK_FULL (mark 1) or MARK_X (mark -1). A
                // mark on a full or X cell is not saved.
                if (gridcelsManager.GetMarkFromMarksArray(new Vector2(j, i)) == 1 && tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
                {
                    tempState = GameplayCommonStuff.GridcelStates.GRIDCELSTATE_MARK_FULL;
                }
                if (gridcelsManager.GetMarkFromMarksArray(new Vector2(j, i)) == -1 && tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
                {
                    tempState = GameplayCommonStuff.GridcelStates.GRIDCELSTATE_MARK_X;
                }


                data.gridcelStatesArray1D[arrayIndex] = tempState;
            }
        }


        data.playingTime = playingTime;
        data.numTimesAnXIsPlaced = numTimesAnXIsPlaced;
        data.wastedPaint = wastedPaint;


        data.mysteryMasterpieceIsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn;
        data.mmForGloryIsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn;
        data.difficultyLevel = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel;

        // The current section is stored as two ints.
        data.currentSectionX = (int)paintingManager.currentSection.x;
        data.currentSectionY = (int)paintingManager.currentSection.y;


        bf.Serialize(file, data);
        file.Close();

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveStickyNoteSaveToCloud(data);
    }


    /// <summary>
    /// Restores from gameplaysave.pib or tempsave.pib and returns early if that file is absent.
    /// With loadOnlyFirstStuff it restores only room, painting, title, counters, mode flags,
    /// difficulty and section. Start calls it that way before the grids exist, then again with
    /// false afterwards to restore the cells.
    /// </summary>
    public void LoadGameplayDataSaveFile(bool loadOnlyFirstStuff, bool useTempGameSaveFile)
    {
        if (useTempGameSaveFile == false)
        {
            bool redundantSafetyCheckToMakeSureDoesntDelteRegularSaveFile = true;
            if (redundantSafetyCheckToMakeSureDoesntDelteRegularSaveFile)
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereASavedGame() == false)
                {
                    return;
                }
            }
        }


        if (useTempGameSaveFile)
        {
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereATempSavedGame() == false)
            {
                return;
            }
        }


        BinaryFormatter bf = new BinaryFormatter();
        string saveFileName = "/gameplaysave.pib";
        if (useTempGameSaveFile)
        {
            saveFileName = "/tempsave.pib";
            print("--loading tempsave.pib--");
        }
        FileStream file = File.Open(Application.persistentDataPath + saveFileName, FileMode.Open);
        if (file == null)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doGamplaySaveFileLoad = false;
            print("--Loading of game save file went wrong.  Going back to MainMenu.");
            Application.LoadLevel("MainMenu_tk2d");
            return;
        }
        GameplaySaveData data = (GameplaySaveData)bf.Deserialize(file);
        file.Close();


        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName = data.room;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingFilename = data.paintingFilename;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.curPaintingTitle = data.paintingTitle;
        playingTime = data.playingTime;
        numTimesAnXIsPlaced = data.numTimesAnXIsPlaced;
        wastedPaint = data.wastedPaint;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mysteryMasterpieceIsOn = data.mysteryMasterpieceIsOn;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn = data.mmForGloryIsOn;
        // A resumed glory run counts as having lifted the finger, so it cannot raise the
        // without-lifting-finger stat.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.mmForGloryIsOn) liftedFinger = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel = data.difficultyLevel;
        paintingManager.currentSection.x = data.currentSectionX;
        paintingManager.currentSection.y = data.currentSectionY;


        if (loadOnlyFirstStuff) { return; }


        // The x and y counters step through the flat array in the row-major order that
        // SaveGameplayDataToSaveFile used. x wraps to 0 at the bitmap width and y then advances.
        int tempXIndex = 0;
        int tempYIndex = 0;
        for (int i = 0; i < paintingManager.paintingBitmap.width * paintingManager.paintingBitmap.height; i++)
        {
            GameplayCommonStuff.GridcelStates tempState = data.gridcelStatesArray1D[i];


            // Mark states go back into the marks array as 1 or -1, and the cell itself becomes
            // empty.
            if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_MARK_FULL)
            {
                gridcelsManager.SetMarkInMarksArray(new Vector2(tempXIndex, tempYIndex), 1);
                tempState = GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY;
            }

            if (tempState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_MARK_X)
            {
                gridcelsManager.SetMarkInMarksArray(new Vector2(tempXIndex, tempYIndex), -1);
                tempState = GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY;
            }


            gridcelsManager.SetGridcelState_AllSections(new Vector2(tempXIndex, tempYIndex), tempState);


            tempXIndex++;
            if (tempXIndex >= paintingManager.paintingBitmap.width)
            {
                tempXIndex = 0;
                tempYIndex++;
            }
        }


        // Each section is made current in turn and its clues rebuilt to test completion. The saved
        // section is rebuilt last, so its clues are the ones left on screen.
        Vector2 tempOriginalCurrentSection = new Vector2(paintingManager.currentSection.x, paintingManager.currentSection.y);
        for (int z = 0; z < paintingManager.numSectionsWidth; z++)
        {
            for (int v = 0; v < paintingManager.numSectionsHeight; v++)
            {
                Vector2 tempChangeToThisSection = new Vector2(z, v);

                paintingManager.currentSection = tempChangeToThisSection;

                if (LoadSavedGame_ChangeToAndCheckSectionToSeeIfComplete(tempChangeToThisSection))
                {
                    numbercluesManager.completedSections.Add(tempChangeToThisSection);
                }
            }
        }
        paintingManager.currentSection = tempOriginalCurrentSection;
        LoadSavedGame_ChangeToAndCheckSectionToSeeIfComplete(paintingManager.currentSection);


        // Every full cell is redrawn on the easel painting, across all sections.
        for (int i = 0; i < paintingManager.paintingBitmap.width; i++)
        {
            for (int j = 0; j < paintingManager.paintingBitmap.height; j++)
            {
                Vector2 tempV2 = new Vector2(i, j);

                if (gridcelsManager.GetGridcelState_AllSections(tempV2) == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                {
                    paintingManager.RenderGridcelEquivalentOnPaintingOnEasel(tempV2, tempV2, false);
                }
            }
        }


        gridcelsManager.ShowAllMarksOnGridcels_CurrentSection();


        // Once the game is restored, the load flag is cleared and both save files and the cloud
        // copy are deleted, so this save is not restored again.
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doGamplaySaveFileLoad = false;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteGameplaySaveFile();
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteTempGameplaySaveFile();
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteStickyNoteSaveFromCloud();


        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);



        // in case the level was left complete, CheckForLevelCompleteOrSectionComplete() will run the level complete stuff, for sectionComplete nothing will happen
        CheckForLevelCompleteOrSectionComplete();
    }


    /// <summary>
    /// Makes theSection current and rebuilds its clue objects, clue backs, clue scaling, gridcels,
    /// greying and dividers. It then reports whether numbercluesManager considers that section
    /// complete.
    /// </summary>
    public bool LoadSavedGame_ChangeToAndCheckSectionToSeeIfComplete(Vector2 theSection)
    {
        paintingManager.currentSection = theSection;


        numbercluesManager.DestroyAllNumberclueBacks();
        numbercluesManager.DestroyAllNumberclues();
        numbercluesManager.CreateTheNumberclues();
        numbercluesManager.CreateNumberclueBacksAndPositionNumberclues();
        numbercluesManager.SetTk2dScaleOfAllNumbercluesToOriginalScale();
        // Clues are rescaled by numberclueExtraScaleDownPercent, the value stored by the last
        // left-side layout.
        numbercluesManager.MultiplyTheTk2dScaleAllNumberclues(numberclueExtraScaleDownPercent);

        gridcelsManager.Init_ClonedGridOfGridcelPrefab(false);
        numbercluesManager.GreyOutAllNecessaryNumbercluesForCurrentSection();

        gridcelsManager.SetScalesOfNumberclueBackHighlightSprites();
        gridcelsManager.SetOpacityOfAllDividers(1.0f);


        if (numbercluesManager.isThisSectionComplete(theSection))
        {
            return true;
        }
        return false;
    }

    #region helping hand stuff

    /// <summary>
    /// Target gridcel and off-screen start point, shared by the animation steps. The Vector2 cell
    /// is stored in a Vector3.
    /// </summary>
    Vector3 helpingHandGridcel;
    Vector3 helpingHandStartPos;

    /// <summary>
    /// First step of a chain that runs through HelpingHandAni1b, 1c, 2, 3, 4 and 5 via tween
    /// callbacks and Invoke. The hand rises from below the bottom centre to the gridcel and
    /// wiggles; the tutorial hand then paints or crosses the cell and moves back. Grid input,
    /// global input, the pause button, undo buttons, play buttons and orientation changes stay
    /// disabled until HelpingHandAni5.
    /// </summary>
    public void StartHelpingHandAni(Vector2 theGridcel)
    {
        helpingHandAniIsOn = true;

        helpingHandGridcel = theGridcel;


        gridcelsManager.InputOnGridcelsEnabled = false;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = false;
        pauseMenuButton.GetComponent<tk2dUIItem>().enabled = false;

        if (undoManager.undoButtonsAreOnScreen)
            undoManager.buttonsHolder.SetActive(false);

        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);


        ShowOrHideButtons(false);



        helpingHand.SetActive(true);
        helpingHand.transform.localEulerAngles = new Vector3(0, 0, 0);
        GameObject finger = helpingHand.transform.GetChild(0).gameObject;
        finger.transform.localEulerAngles = new Vector3(0, 0, 0);


        // The hand's scale is 0.74 on normal difficulty and 0.58 otherwise. It is applied to both
        // this hand and the tutorial hand that takes over.
        float scaleDown = 0.58f;
        if ((int)ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == (int)GameplayCommonStuff.DifficultyLevels.NORMAL)
        {
            scaleDown = 0.74f;
        }

        tk2dSprite handSprite = helpingHand.GetComponent<tk2dSprite>();
        handSprite.transform.localScale = new Vector3(scaleDown, scaleDown, scaleDown);
        handSprite.ForceBuild();

        tk2dSprite tutorialHandSprite = tutorialManager.hand.GetComponent<tk2dSprite>();
        tutorialHandSprite.transform.localScale = new Vector3(scaleDown, scaleDown, scaleDown);
        tutorialHandSprite.ForceBuild();


        // The hand starts one hand height below the bottom centre of the screen, at z -11, so it
        // enters from off screen.
        helpingHandStartPos = uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0));
        helpingHandStartPos.y -= handSprite.renderer.bounds.size.y;
        helpingHandStartPos.z = -11;
        helpingHand.transform.position = helpingHandStartPos;

        Vector3 targetPos = tutorialManager.GetHandPosForMovingToThisGridcel((int)theGridcel.x, (int)theGridcel.y);
        // The target is offset 0.23 hand widths right and 0.35 hand heights down from the
        // tutorial's hand position for that cell.
        targetPos = new Vector3(targetPos.x + handSprite.renderer.bounds.size.x * 0.23f, targetPos.y + handSprite.renderer.bounds.size.y * -0.35f, -8);

        DOTween.To(() => helpingHand.transform.position, x => helpingHand.transform.position = x,
            targetPos, 1f).
        SetEase(Ease.InOutSine).OnComplete(HelpingHandAni1b).Play();
    }

    /// <summary>
    /// After a 0.35 s pause, the finger swings to +11 and -11 degrees twice while the whole hand
    /// rocks by 1.21 degrees, each in four 0.24 s steps. The hand sequence then waits another 0.35
    /// s before calling HelpingHandAni1c, about 1.66 s after the hand arrives.
    /// </summary>
    void HelpingHandAni1b()
    {
        GameObject finger = helpingHand.transform.GetChild(0).gameObject;

        float timePerWiggle = 0.24f;


        float delayTime = 0.35f;

        Tweener tw1 = DOTween.To(() => finger.transform.rotation, x => finger.transform.rotation = x, 
            new Vector3(0, 0, 11), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw2 = DOTween.To(() => finger.transform.rotation, x => finger.transform.rotation = x,
            new Vector3(0, 0, -11), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw3 = DOTween.To(() => finger.transform.rotation, x => finger.transform.rotation = x, 
            new Vector3(0, 0, 11), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw4 = DOTween.To(() => finger.transform.rotation, x => finger.transform.rotation = x, 
            new Vector3(0, 0, -11), timePerWiggle).
        SetEase(Ease.InOutSine);

        Sequence tweenSequence = DOTween.Sequence();
        tweenSequence.AppendInterval(delayTime);
        tweenSequence.Append(tw1);
        tweenSequence.Append(tw2);
        tweenSequence.Append(tw3);
        tweenSequence.Append(tw4);

        tweenSequence.Play();


        Tweener tw5 = DOTween.To(() => helpingHand.transform.rotation, x => helpingHand.transform.rotation = x, 
            new Vector3(0, 0, 1.21f), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw6 = DOTween.To(() => helpingHand.transform.rotation, x => helpingHand.transform.rotation = x, 
            new Vector3(0, 0, -1.21f), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw7 = DOTween.To(() => helpingHand.transform.rotation, x => helpingHand.transform.rotation = x, 
            new Vector3(0, 0, 1.21f), timePerWiggle).
        SetEase(Ease.InOutSine);

        Tweener tw8 = DOTween.To(() => helpingHand.transform.rotation, x => helpingHand.transform.rotation = x, 
            new Vector3(0, 0, -1.21f), timePerWiggle).
        SetEase(Ease.InOutSine);

        Sequence tweenSequence2 = DOTween.Sequence();
        tweenSequence2.AppendInterval(delayTime);

        tweenSequence2.Append(tw5);
        tweenSequence2.Append(tw6);
        tweenSequence2.Append(tw7);
        tweenSequence2.Append(tw8);

        tweenSequence2.AppendInterval(0.35f);
        tweenSequence2.AppendCallback(HelpingHandAni1c);

        tweenSequence2.Play();
    }

    /// <summary>
    /// Shows only the tutorial's hand, placed on the target cell, and hides the helping hand; the
    /// following steps drive the tutorial hand.
    /// </summary>
    void HelpingHandAni1c()
    {
        tutorialManager.tutorialGraphics.SetActive(true);
        tutorialManager.voiceBubble.SetActive(false);
        tutorialManager.splatBubble.SetActive(false);
        tutorialManager.arrow.SetActive(false);
        tutorialManager.hand.SetActive(true);
        helpingHand.SetActive(false);


        Vector3 targetPos = tutorialManager.GetHandPosForMovingToThisGridcel((int)helpingHandGridcel.x, (int)helpingHandGridcel.y);
        tutorialManager.hand.transform.position = targetPos;


        HelpingHandAni2();
    }

    /// <summary>
    /// Acts according to helpingHandWhatToDo. NOTHING performs no action, but the chain still
    /// continues.
    /// </summary>
    void HelpingHandAni2()
    {
        tutorialManager.hand.GetComponent<tk2dSprite>().Build();
        tutorialManager.hand.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);


        if (helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.PAINT)
        {
            tutorialManager.DoHandPaintingGridcel((int)helpingHandGridcel.x, (int)helpingHandGridcel.y);
        }
        else if (helpingHandWhatToDo == GameplayCommonStuff.HelpingHandWhatToDo.X)
        {
            tutorialManager.DoHandXingGridcel((int)helpingHandGridcel.x, (int)helpingHandGridcel.y);
        }


        // 0.21 s later the hand is unscaled, and 0.5 s after that it starts moving back.
        Invoke("HelpingHandAni3", 0.21f);
    }

    void HelpingHandAni3()
    {
        tutorialManager.UnscaleHand();

        Invoke("HelpingHandAni4", 0.5f);
    }

    /// <summary>
    /// The tutorial hand eases back to the helping hand's start point over 0.75 s.
    /// </summary>
    void HelpingHandAni4()
    {
        DOTween.To(() => tutorialManager.hand.transform.position, x => tutorialManager.hand.transform.position = x,
                   helpingHandStartPos, 0.75f).
        SetEase(Ease.InSine).OnComplete(HelpingHandAni5).Play();
    }

    /// <summary>
    /// Ends the chain. It restores the saved tool, clears both paint modes and the right-click X
    /// flag, and re-enables input and the pause button. Orientation changes are allowed again only
    /// outside the tutorial.
    /// </summary>
    void HelpingHandAni5()
    {
        tutorialManager.hand.SetActive(false);
        helpingHandWhatToDo = GameplayCommonStuff.HelpingHandWhatToDo.NOTHING;
        sketchingButtonSelected = buttonStateSave;
        brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
        xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
        rightMouseOrKeyIsDownForXPainting = false;
        helpingHandAniIsOn = false;
        gridcelsManager.InputOnGridcelsEnabled = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled = true;
        pauseMenuButton.GetComponent<tk2dUIItem>().enabled = true;


        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
        }


        // If the undo buttons were showing, they come back and the play buttons are hidden again.
        ShowOrHideButtons(true);

        if (undoManager.undoButtonsAreOnScreen)
        {
            undoManager.buttonsHolder.SetActive(true);
            ShowOrHideButtons(false);
        }


        // With the virtual gamepad, the hovered cell, fire-button types, virtual button states and
        // paint modes are all reset, and no tool stays selected.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            // in case we're returning from a helping hand this frame, disable the brush after painting, which might have immediately re-enabled it
            gridcelsManager.CurMouseOverGridcel = new Vector2(-9999, -9999);
            gridcelsManager.gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.NONE;
            gridcelsManager.buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.NONE;
            gridcelsManager.ResetVirtualGamepadButtonStates();
            brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;
            xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;
            sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_NONE;
        }
    }

    #endregion


    public void RestartSection()
    {
        RestartLevel(true);
    }

    public void RestartWholeLevel()
    {
        RestartLevel(false);
    }


    /// <summary>
    /// Clears the undo history and empties either the current section or every cell, then refreshes
    /// clue greying and touch state. In the tutorial it also disables the tutorial state machines,
    /// hides the tutorial graphics, pauses the tutorial and ends the intro animation.
    /// </summary>
    public void RestartLevel(bool justRestartCurrentSection)
    {
        undoManager.ClearMovesList();
        gridcelsManager.SetGridcelsToEmptyStateAndThenRenderToCanvas(justRestartCurrentSection);
        numbercluesManager.GreyOutAllNecessaryNumbercluesForCurrentSection();

        numbercluesManager.ResetTouchedNumbercluebackStuff(true);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            tutorialManager.DisableTutorialFSMs();
            tutorialGraphics.SetActive(false);
            tutorialManager.tutorialIsPaused = true;


            introAniManager.DoneWithIntroAni();
        }
    }


    /// <summary>
    /// Deactivates the cursor, pause menu, buttons, labels, grid, clues, dividers and easel, plus
    /// the virtual gamepad's direction pads when it is on.
    /// </summary>
    public void HideEverythingOnScreen()
    {
        gridcelsManager.gridcelCursor.SetActive(false);
        pauseMenuManager.gameObject.SetActive(false);
        paintbrushButton.SetActive(false);
        xButton.SetActive(false);
        pauseMenuButton.SetActive(false);
        paintingTitleLabel.gameObject.SetActive(false);
        dimensionsLabel.gameObject.SetActive(false);
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            vg_button_left.SetActive(false);
            vg_button_right.SetActive(false);
            vg_button_up.SetActive(false);
            vg_button_down.SetActive(false);
        }
        gridcelsManager.dividersHolder.SetActive(false);
        gridcelsManager.gameObject.SetActive(false);
        numbercluesManager.gameObject.SetActive(false);
        easel.SetActive(false);
    }

    /// <summary>
    /// The argument matters only when zoom is allowed. Normal difficulty, zooming switched off, a
    /// non-mobile build or the virtual gamepad each force the button hidden.
    /// </summary>
    public void ShowOrHideZoomButton(bool makeVisibileIfSupposedToBeVisible)
    {
        zoomButton.SetActive(makeVisibileIfSupposedToBeVisible);
        if ((int)ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel == (int)GameplayCommonStuff.DifficultyLevels.NORMAL)
        {
            zoomButton.SetActive(false);
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsZoomingConsideredOn() == false)
        {
            zoomButton.SetActive(false);
        }

        if (isMobile == false)
        {
            zoomButton.SetActive(false);
        }


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            zoomButton.SetActive(false);
        }
    }


    /// <summary>
    /// Before leaving the scene: kills every DOTween tween and sets the first playlist controller
    /// back to ordered, looping, auto-advancing play. It also disables the current tutorial, turns
    /// multi-touch off, and turns the virtual gamepad back on if Awake switched it off for the
    /// tutorial.
    /// </summary>
    public void DoThisStuffJustBeforeLeavingGameplayScene()
    {
        DOTween.KillAll();


        PlaylistController musicPlc = PlaylistController.Instances[0];
        musicPlc.isShuffle = false;
        musicPlc.loopPlaylist = true;
        musicPlc.isAutoAdvance = true;


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
        {
            if (tutorialManager.tutorial_current != null)
            {
                tutorialManager.tutorial_current.enabled = false;
            }
        }


        GameObject uiManagerObj = GameObject.Find("tk2dUIManager");
        if (uiManagerObj)
        {
            tk2dUIManager uiManager = uiManagerObj.GetComponent<tk2dUIManager>();
            uiManager.UseMultiTouch = false;
        }


        if (restoreVGModeAfterTutorial)
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad = true;
        }
    }



    /// <summary>
    /// Reacts to a switch between touch and controller input through a chain of early exits.
    /// Without a controller or the virtual gamepad, the cursor hides. During a helping hand with a
    /// controller, it shows. Nothing more happens while gameplayState holds its default value or
    /// gridcel input is off. In bottom-row zoom mode, it zooms out to full screen and shows the
    /// cursor, under the same guards as the zoom button.
    /// </summary>
    void DeviceInputChanged(bool showGameControllerStuff)
    {
        numbercluesManager.ResetTouchedNumbercluebackStuff(true);


        if (!showGameControllerStuff && !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
        {
            gridcelsManager.gridcelCursor.gameObject.SetActive(false);
            return;
        }


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.helpingHandIsOn && helpingHandAniIsOn && showGameControllerStuff)
        {
            gridcelsManager.gridcelCursor.gameObject.SetActive(true);
            return;
        }


        // default(GameplayStates) is the enum's zero value; while gameplayState equals it, nothing
        // below runs.
        if (gameplayState == default(GameplayCommonStuff.GameplayStates))
        {
            return;
        }


        if (gridcelsManager.InputOnGridcelsEnabled == false)
        {
            return;
        }

        if (buttonsAtBottomOfScreenForZoomMode)
        {
            if (helpingHandAniIsOn)
                return;
            if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
                return;
            

            if (tutorialManager.disallowClicksOnPaintAndXButtons)
                return;


            ShowOrHideButtons(false);
            dimensionsLabel.gameObject.SetActive(false);
            paintingTitleLabel.gameObject.SetActive(false);


            DoAniZoom("ZoomOutToFullscreen");


            gridcelsManager.gridcelCursor.gameObject.SetActive(true);


            return;
        }


        // Otherwise the cursor shows for a controller or the virtual gamepad, but only during
        // normal play.
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
            showGameControllerStuff = true;


        if (gameplayState != GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY)
            showGameControllerStuff = false;


        if (gridcelsManager.gridcelCursor != null)
            gridcelsManager.gridcelCursor.gameObject.SetActive(showGameControllerStuff);
    }
}
