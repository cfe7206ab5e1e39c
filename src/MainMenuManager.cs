/*
 * Runs the main menu scene: it lays out the logo, buttons and back buttons for the screen's aspect
 * ratio, plays ghost, logo and bee animations on random countdowns, and slides the How To Play
 * sketchbook, the options plaque and the rebind plaque on and off with DOTween. Each slide starts
 * its tweens in one method and finishes in a _pt2 method run on tween completion. Only the _pt2
 * step changes whatsOnScreen, which every controller-input method branches on. Controller
 * navigation uses a button number on the main and How To Play screens, and a 4 by 12 grid walked
 * by per-button link offsets on the plaques.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using System.Linq;
using PygmyMonkey;
using PygmyMonkey.SteamWorkshopExample;
using PygmyMonkey.AdvancedBuilder;
using VoxelBusters.NativePlugins;





public class MainMenuManager : MonoBehaviour
{



    /// <summary>
    /// None of the object references below is looked up in code, so each one that a method touches
    /// must be assigned in the scene, or that method throws on first use.
    /// </summary>
    public tk2dCamera cameraTk2d;
    public GameObject ghostBig;
    public GameObject ghostSmall;
    public GameObject paintItBackLogo;
    public GameObject paintItBackLogoSplat;
    public ParticleSystem particlesForLogoSplat1;
    public ParticleSystem particlesForLogoSplat2;
    public GameObject bee;
    public GameObject fountainTop;
    public ParticleSystem particlesCloudsFront;
    public ParticleSystem particlesCloudsMiddle;
    public ParticleSystem particlesCloudsBack;
    public GameObject letterboxLeft;
    public GameObject letterboxRight;
    public GameObject buttonPlay;
    public GameObject buttonAchievements;
    public GameObject buttonOptions;
    public GameObject buttonHowToPlay;
    public GameObject buttonChangePlayer;
    public GameObject buttonQuitToDesktop;
    public GameObject buttonBackFromOptions;
    public GameObject buttonBackFromRebindControls;
    public ButtonUpgradeScript buttonUpgrade;
    public GameObject buttonWorkshop;
    public GameObject gameControllerArrow;
    public GameObject gameControllerArrowSprite;
    public tk2dTextMesh changePlayerNameLabel;
    /// <summary>
    /// Written by ShowHowToPlaySectionAndPage. The subpage buttons read it to pick the page count
    /// and to choose which main-page button the arrow returns to.
    /// </summary>
    public HOWTOPLAY_SECTIONS curHowToPlaySection;
    public GameObject sketchbook;
    /// <summary>
    /// Recomputed on every SlideOnHowToPlay as a point below the bottom edge. SlideOffHowToPlay
    /// reuses it as its tween target, so the sketchbook leaves the way it came in.
    /// </summary>
    public Vector3 sketchBookStartPt;
    public GameObject dimScreenSprite;
    public GameObject buttonSlideOffHowToPlay;
    public GameObject buttonTheStudio;
    public GameObject buttonTheGlory;
    public GameObject buttonPaintingTips;
    public GameObject howToPlayContainer;
    public GameObject buttonSubpageForward;
    public GameObject buttonSubpageBackward;
    public GameObject howToPlay_mainPage_container;
    public GameObject howToPlay_mainPage_page1;
    public GameObject howToPlay_mainPage_page3;
    public GameObject howToPlay_theStudio_container;
    public GameObject howToPlay_theGlory_container;
    public GameObject howToPlay_paintingTips_container;
    public GameObject gameControllerArrow_howToPlayAndOptions;
    public GameObject gameControllerArrowSprite_howToPlayAndOptions;
    /// <summary>
    /// Set when the options plaque slides on. SlideOffOptions tweens back to it.
    /// </summary>
    public Vector3 optionsMenuStartPt;
    /// <summary>
    /// Set when the rebind plaque slides on. SlideOffRebindControlsMenu tweens back to it.
    /// </summary>
    public Vector3 rebindControlsMenuStartPt;
    public ParticleSystem fountainParticlesLeftHand;
    public ParticleSystem fountainParticlesRightHand;
    public ParticleSystem particlesSplashCircleLeft;
    public ParticleSystem particlesSplashCircleRight;
    public ParticleSystem particlesSplashFragmentsLeft;
    public ParticleSystem particlesSplashFragmentsRight;
    public SpriteRenderer sprite_backgroundBackground;
    public SpriteRenderer sprite_backgroundForeground;
    public OptionsMenuScript optionsMenuScript;
    public RebindControlsScript rebindControlsScript;
    public GameObject optionsMenu_standalone;
    public GameObject optionsMenu_mobile;
    public GameObject rebindControlsMenu;
    public GameObject closedSign_someStuffToSee;
    public GameObject closedSign_aDecentShow;
    public GameObject buildVersionLabel;
    public bool loadFromCloudButtonWasPressed = false;
    public bool saveFromCloudButtonWasPressed = false;
    public GameObject demoStuff;
    public GameObject buttonGameCircle;
    public GameObject workshopPlaque;
    public GameObject buttonBackFromWorkshop;
    public GameObject buttonWorkshopPlay;
    public GameObject buttonWorkshopCreate;
    public GameObject ratePiBStuff;


    /// <summary>
    /// The order matters: ResetGhostAni steps to the next value by adding 1 and wraps when it
    /// reaches End. End must therefore stay last, and any new animation must go before it.
    /// </summary>
    enum GHOST_ANIS
    {
        GhostSmallCruisingLeftToRight,
        GhostBigFastZipRightToLeft,
        GhostSmallWindowPeeping,
        GhostBigFastZipLeftToRight,
        GhostSmallCruisingRightToLeft,

        End
    };

    public enum HOWTOPLAY_SECTIONS
    {
        Main,
        TheStudio,
        TheGlory,
        PaintingTips
    }

    public enum MAINMENUONSCREEN
    {
        Main,
        HowToPlay,
        Options,
        RebindControls,
        WorkshopPlaque
    }

    /// <summary>
    /// Not initialised, so it starts as Main, the first enum value. It changes only in the _pt2
    /// completion methods, so during a slide the old screen's input rules still apply.
    /// </summary>
    MAINMENUONSCREEN whatsOnScreen;

    
    /// <summary>
    /// Countdowns in seconds, decremented in Update. The first ghost comes after 6 s, the first
    /// logo after 2 s and the first bee after 14 s. Each Do...Ani method parks its timer at 999
    /// until the matching Reset method sets a new random delay.
    /// </summary>
    float timeUntilNextGhostAni = 6;
    GHOST_ANIS curGhostAni;

    float timeUntilNextLogoAni = 2;

    /// <summary>
    /// Flipped after every bee animation, so the right and left flower animations alternate,
    /// starting with the right.
    /// </summary>
    bool doRightBeeAni = true;
    float timeUntilNextBeeAni = 14;

    /// <summary>
    /// Cached once in Awake and read each frame by Update_AlternateButtonInput for the select and
    /// back actions.
    /// </summary>
    PlayerActionsZalvozo playerActionsZalvozo;

    /// <summary>
    /// The main-screen button the arrow was last placed over. Update_AlternateButtonInput clicks it
    /// on select.
    /// </summary>
    GameObject buttonArrowIsCurrentyOver;
    /// <summary>
    /// Main-screen arrow slot: 0 is the upgrade button, 1 to 4 are Play, Achievements, Options and
    /// How To Play, and 5 is Change Player. It is clamped inside
    /// PositionGameControllerArrowOverButtons, not where it is changed.
    /// </summary>
    int curButtonNum_forGameControllerArrow = 1;


    /// <summary>
    /// 1-based page within the current How To Play section. It maps to a child named Page1, Page2
    /// and so on.
    /// </summary>
    int howToPlay_subsection_curPageNum = 1;


    GameObject buttonArrowIsCurrentyOver_howToPlay;
    /// <summary>
    /// How To Play arrow slot: -1 is the back button. On the main page 0 to 2 are the three section
    /// buttons; inside a section 0 is the backward button and 1 is the forward button.
    /// </summary>
    int curButtonNum_forGameControllerArrow_howToPlay;

    GameObject optionsMenu;

    /// <summary>
    /// Grid size for arrowOverGameObjects. MoveGameControllerStick clamps arrowIndex to 0..3 in x
    /// and 0..11 in y on the options and rebind plaques.
    /// </summary>
    int numButtonsInXMax = 4;
    int numButtonsInYMax = 12;
    /// <summary>
    /// Cells indexed [column, row] hold the buttons of the active plaque. Empty cells stay null,
    /// and the stick code refuses to move the arrow onto them.
    /// </summary>
    GameObject[,] arrowOverGameObjects;

    /// <summary>
    /// Current [column, row] cell in arrowOverGameObjects. It is a Vector2 so that a button's link
    /// offsets can be added directly, and it is cast to int for indexing.
    /// </summary>
    Vector2 arrowIndex = new Vector2(0, 0);

    /// <summary>
    /// Fetched when the options plaque opens. While the arrow sits on row 1 or row 2, left and
    /// right presses move these sliders.
    /// </summary>
    tk2dUIScrollbar musicSlider;
    tk2dUIScrollbar soundSlider;

    public Vector3 workshopPlaqueStartPt;




    void Awake()
    {
        print("----------MainMenu scene");


        // The singleton's Inst is read before playerActionsZalvozo is taken from it on the next
        // line.
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
        playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

        //init static stuff
        ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();


        // These are static events, so they outlive this object. Each handler added here is removed
        // in OnDisable, which keeps a destroyed menu from being called.
        ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
        ZalvozoDelegatesAndEvents.onScreenOrientationChange += ScreenOrientationChanged;
        ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;



        // Every later show, hide, slide or measure of the options plaque goes through optionsMenu,
        // which is pinned to the mobile variant here.
        optionsMenu = optionsMenu_mobile;



        // 4 × 12 = 48 cells, all null until a Prepare... method fills them. Awake builds the grid
        // before any plaque can open.
        numButtonsInXMax = 4;
        numButtonsInYMax = 12;
        arrowOverGameObjects = new GameObject[numButtonsInXMax, numButtonsInYMax];

        //the gameControllerArrowSprite child repeats its animation, so we use DOTween

        float rate = 0.25f;
        // SetRelative makes the 1.4 an offset from the current local position. Yoyo with -1 loops
        // moves the arrow sprite out and back every 0.25 s without end. GoTo... calls
        // DOTween.KillAll before a scene change, which stops these endless tweens.
        DOTween.To(() => gameControllerArrowSprite.transform.localPosition, x => gameControllerArrowSprite.transform.localPosition = x, new Vector3(1.4f, 0, 0), rate).
            SetRelative().
            SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();




        //the same as above, but for the Options and How To Play screens

        rate = 0.25f;
        // Same bob as above, but 10 units, because this arrow is used at a different scale on the
        // plaques.
        DOTween.To(() => gameControllerArrowSprite_howToPlayAndOptions.transform.localPosition, x => gameControllerArrowSprite_howToPlayAndOptions.transform.localPosition = x, new Vector3(10, 0, 0), rate).
            SetRelative().
            SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();


    }



    /// <summary>
    /// Loads four textures whose names get a resolution suffix from Append1x2x4xToThisFilename.
    /// Each group of particle systems gets a new Material copied from its first member's material,
    /// and the loaded texture is then set on every member's material.
    /// </summary>
    void OnEnable()
    {
        string fileName = "MainMenu/fountain_particles";
        fileName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename(fileName);
        // Resources.Load returns null if no texture exists at the suffixed path, and the null then
        // becomes the main texture.
        Object tex6 = Resources.Load(fileName, typeof(Texture2D));
        Texture2D tex = tex6 as Texture2D;

        // Fountain streams and splash fragments share one texture, so they share one copied
        // material here.
        Material mat = new Material(fountainParticlesLeftHand.renderer.material);
        fountainParticlesLeftHand.renderer.material = mat;
        fountainParticlesRightHand.renderer.material = mat;
        particlesSplashFragmentsLeft.renderer.material = mat;
        particlesSplashFragmentsRight.renderer.material = mat;


        fountainParticlesLeftHand.renderer.material.mainTexture = tex;
        fountainParticlesRightHand.renderer.material.mainTexture = tex;
        particlesSplashFragmentsLeft.renderer.material.mainTexture = tex;
        particlesSplashFragmentsRight.renderer.material.mainTexture = tex;


        print("----------loaded:" + fileName);


        //load the splash circle texture
        fileName = "MainMenu/splashCircle";
        fileName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename(fileName);
        tex6 = Resources.Load(fileName, typeof(Texture2D));
        tex = tex6 as Texture2D;


        // Same pattern as above for the two splash circles.
        mat = new Material(particlesSplashCircleLeft.renderer.material);
        particlesSplashCircleLeft.renderer.material = mat;
        particlesSplashCircleRight.renderer.material = mat;

        particlesSplashCircleLeft.renderer.material.mainTexture = tex;
        particlesSplashCircleRight.renderer.material.mainTexture = tex;



        //load the logo texture
        fileName = "MainMenu/logoSplat_particle";
        fileName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename(fileName);
        tex6 = Resources.Load(fileName, typeof(Texture2D));
        tex = tex6 as Texture2D;


        // Same pattern for the two logo splat particle systems positioned in PositionStuff.
        mat = new Material(particlesForLogoSplat1.renderer.material);
        particlesForLogoSplat1.renderer.material = mat;
        particlesForLogoSplat2.renderer.material = mat;

        particlesForLogoSplat1.renderer.material.mainTexture = tex;
        particlesForLogoSplat2.renderer.material.mainTexture = tex;





        //load the cloud texture
        fileName = "MainMenu/particle_clouds";
        fileName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Append1x2x4xToThisFilename(fileName);
        tex6 = Resources.Load(fileName, typeof(Texture2D));
        tex = tex6 as Texture2D;


        // Same pattern for the three cloud layers.
        mat = new Material(particlesCloudsFront.renderer.material);
        particlesCloudsFront.renderer.material = mat;
        particlesCloudsMiddle.renderer.material = mat;
        particlesCloudsBack.renderer.material = mat;

        particlesCloudsFront.renderer.material.mainTexture = tex;
        particlesCloudsMiddle.renderer.material.mainTexture = tex;
        particlesCloudsBack.renderer.material.mainTexture = tex;

    }


    void OnDisable()
    {
        ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
        ZalvozoDelegatesAndEvents.onScreenOrientationChange -= ScreenOrientationChanged;
        ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
    }

    /// <summary>
    /// Drops the particle references and then asks Unity to unload assets that nothing references
    /// any more, such as the loaded textures.
    /// </summary>
    void OnDestroy()
    {
        fountainParticlesLeftHand = null;
        fountainParticlesRightHand = null;
        particlesSplashFragmentsLeft = null;
        particlesSplashFragmentsRight = null;
        particlesSplashCircleLeft = null;
        particlesSplashCircleRight = null;
        particlesForLogoSplat1 = null;
        particlesForLogoSplat2 = null;
        particlesCloudsFront = null;
        particlesCloudsMiddle = null;
        particlesCloudsBack = null;

        Resources.UnloadUnusedAssets();
    }



    /// <summary>
    /// Fired through the static orientation event. The whole layout is redone, because most
    /// positions depend on screen extents and on portrait versus landscape.
    /// </summary>
    void ScreenOrientationChanged()
    {
        PositionStuff();
    }


    //the first time we come to this screen, there's a bit of a lag as if the screen is loading (I think because the game objects are being turned on/off
    //to avoid this, we quickly slide the camera background over, run this subroutine, wait one frame, run the equivalent subroutine to slide it back, and all should be well
    //Also, I've set the Option and HowToPlay menu stuff to be off in the Editor, so before there was even more load time b/c it has to position everything
    void DoStuffToAvoidLagsWhenPlayingInTheScene(bool showOrHide)
    {
        // Called with true and then with false one frame later. The +300 and -300 z shifts cancel
        // out, so each object ends where it started and back in its inactive state.
        float moveAmt = 300;
        if (!showOrHide)
        {
            moveAmt = -moveAmt;
        }

        // Only on the show pass, the dim sprite is faded to fully transparent almost at once, so
        // turning it on does not flash a dark overlay.
        if (showOrHide)
        {
            tk2dSprite dimScreenUI2dSprite = dimScreenSprite.GetComponent<tk2dSprite>();
            Tweener tw = DOTween.To(() => dimScreenUI2dSprite.color, x => dimScreenUI2dSprite.color = x, new Color(0, 0, 0, 0), 0.001f);
            tw.Play();
        }

        optionsMenu.gameObject.SetActive(showOrHide);
        optionsMenu.transform.Translate(0, 0, moveAmt);

        sketchbook.gameObject.SetActive(showOrHide);
        sketchbook.transform.Translate(0, 0, moveAmt);

        dimScreenSprite.gameObject.SetActive(showOrHide);
        dimScreenSprite.transform.Translate(0, 0, moveAmt);


        buttonBackFromOptions.gameObject.SetActive(showOrHide);
        buttonBackFromOptions.transform.Translate(0, 0, moveAmt);

        buttonSlideOffHowToPlay.gameObject.SetActive(showOrHide);
        buttonSlideOffHowToPlay.transform.Translate(0, 0, moveAmt);
    }

    IEnumerator DoStuffToAvoidLagsWhenPlayingInTheScene_HideAfterWaitingOneFrame()
    {
        // Waiting one frame lets the objects switched on by the show pass be active for a frame
        // before they are hidden again.
        yield return null;

        DoStuffToAvoidLagsWhenPlayingInTheScene(false);

    }





    void Start()
    {
        // Forces a garbage collection on scene start, before the menu animations begin.
        System.GC.Collect();
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
         
        howToPlay_subsection_curPageNum = 1;

        // Random.Range with ints excludes the upper bound, so this gives 0 to 3. ResetGhostAni
        // then adds 1, so the first ghost shown is value 1 to 4. For example, 3 becomes
        // GhostSmallCruisingRightToLeft, and the step after that wraps End back to 0.
        curGhostAni = (GHOST_ANIS)Random.Range(0, 4);
        ResetGhostAni();

        gameControllerArrow.SetActive(false);
        gameControllerArrow_howToPlayAndOptions.SetActive(false);
        // whatsOnScreen is still Main here, so this places the main arrow and sets
        // buttonArrowIsCurrentyOver even while the arrow is hidden. A select press then has a
        // target as soon as controller mode starts.
        PositionGameControllerArrowOverButtons(false);

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow.SetActive(true);
        }

        changePlayerNameLabel.text = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName;
        changePlayerNameLabel.ForceBuild();

        //if the player name width is too long, scale it down a bit
        if (changePlayerNameLabel.renderer.bounds.size.x > buttonChangePlayer.GetComponent<tk2dSprite>().renderer.bounds.size.x * 0.8f)
        {
          
            changePlayerNameLabel.scale = new Vector3(0.16f, 0.16f, 0.16f);
        }



        //music
        var ctrl = PlaylistController.Instances[0];
        ctrl.loopPlaylist = true;
        ctrl.isShuffle = false;
        ctrl.StartPlaylist("MainMenu");
        ctrl.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();


        // Both buttons are turned off before PositionStuff, so its extra upward shift for an
        // active Workshop button is not applied on this first layout.
        buttonWorkshop.SetActive(false);

        buttonQuitToDesktop.SetActive(false);





        PositionStuff();


        // The lag-avoiding show pass runs after layout. The coroutine performs the hide pass on
        // the next frame.
        DoStuffToAvoidLagsWhenPlayingInTheScene(true);
        StartCoroutine(DoStuffToAvoidLagsWhenPlayingInTheScene_HideAfterWaitingOneFrame());



        fountainParticlesLeftHand.Play();
        fountainParticlesRightHand.Play();


        //show closed sign if needed
        int totalRoomsCompleted = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetNumberOfCompletedRooms();
        // 6 or more completed rooms shows the "decent show" sign, 1 to 5 shows the other sign, and
        // 0 turns on neither.
        if (totalRoomsCompleted >= 6)
        {
            closedSign_aDecentShow.SetActive(true);
        }
        else if (totalRoomsCompleted >= 1)
        {
            closedSign_someStuffToSee.SetActive(true);
        }

        DealWithUpgradeButton();




    }

    void DealWithUpgradeButton()
    {
        buttonUpgrade.SetStateAndPosition();
    }





    /// <summary>
    /// Each countdown only fires once it reaches 0. After that its Do...Ani method parks it at 999,
    /// so an animation is not restarted every frame while it plays.
    /// </summary>
    void Update()
    {

        timeUntilNextGhostAni -= Time.deltaTime;
        if (timeUntilNextGhostAni <= 0)
        {
            DoGhostAni();
        }
        timeUntilNextLogoAni -= Time.deltaTime;
        if (timeUntilNextLogoAni <= 0)
        {
            DoLogoAni();
        }

        timeUntilNextBeeAni -= Time.deltaTime;
        if (timeUntilNextBeeAni <= 0)
        {
            DoBeeAni();
        }

        Update_AlternateButtonInput();



        //if the player was in the Rebind Controls screen and they touched somewhere, abort the key reassignment
        //useful for mobile devices
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress)
        {
            if (Input.GetMouseButtonDown(0))
            {
                rebindControlsScript.AbortBindingFromTouchedScreen();
            }
            
        }
    }

    void PositionStuff()
    {


        // Refreshes the tk2d camera first so that ScreenExtents, read next, matches the current
        // screen size and orientation.
        cameraTk2d.UpdateCameraMatrix();

        bool showBackgrounds = true;

        // A portrait screen hides the backgrounds and selects the narrower mobile layout
        // throughout this method. A square screen counts as landscape.
        if (Screen.height > Screen.width)
        {
            showBackgrounds = false;
        }

        Rect outRectUnits = new Rect();
        outRectUnits = cameraTk2d.ScreenExtents;



        float width1 = outRectUnits.width;
        float height1 = outRectUnits.height;
        // Aspect ratio of the visible world area. For example, extents of 2160 by 1080 give 2.0,
        // which is above 1.8277777, so the logo sits at 25% of the width and both letterbox panels
        // are shown.
        float ratio1 = width1 / height1;





        paintItBackLogo.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);//hide it until the scripted animation plays


        tk2dSprite logoTk2dSprite = paintItBackLogo.GetComponent<tk2dSprite>();

        if (showBackgrounds)
        {
            if (ratio1 > 1.8277777f)
            {
                // Positions are fractions of the extents measured from the local origin, so the
                // logo keeps its relative spot as the screen size changes. The z of 9 is fixed.
                paintItBackLogo.transform.localPosition = new Vector3(0 + (width1 * 0.25f), 0 + (height1 * 0.87f), 9);
            }
            else
            {
                paintItBackLogo.transform.localPosition = new Vector3(0 + (width1 * 0.19f), 0 + (height1 * 0.87f), 9);
            }

        }
        else
        {
            paintItBackLogo.transform.localPosition = new Vector3(0 + (width1 * 0.30f), 0 + (height1 * 0.89f), 9);
        }



        //put the splat behind the logo a little bit
        paintItBackLogoSplat.transform.position = new Vector3(paintItBackLogo.transform.position.x, paintItBackLogo.transform.position.y, paintItBackLogo.transform.position.z + 0.3f);


        // The two splat emitters sit at 35% of the logo's untrimmed width to the left and 32% to
        // the right, with z 0.1 less than the logo.
        particlesForLogoSplat1.transform.position = new Vector3(paintItBackLogo.transform.position.x - ((logoTk2dSprite.GetUntrimmedBounds().size.x) * 0.35f), paintItBackLogo.transform.position.y, paintItBackLogo.transform.position.z - 0.1f);
        particlesForLogoSplat2.transform.position = new Vector3(paintItBackLogo.transform.position.x + ((logoTk2dSprite.GetUntrimmedBounds().size.x) * 0.32f), paintItBackLogo.transform.position.y, paintItBackLogo.transform.position.z - 0.1f);



        //hide all the letterbox stuff
        letterboxLeft.SetActive(false);
        letterboxRight.SetActive(false);


        if (ratio1 > 1.8277777f)
        {
            letterboxLeft.SetActive(true);
            letterboxRight.SetActive(true);
        }


        if (showBackgrounds)
        {
            fountainTop.transform.localPosition = new Vector3(-108.6f, 173.8f, -0.55f);
        }
        else
        {

            fountainTop.transform.localPosition = new Vector3(-84.6f, 173.8f, -0.55f);
        }




        if (showBackgrounds)
        {
            buttonQuitToDesktop.transform.localPosition = new Vector3(cameraTk2d.ScreenExtents.xMax - (buttonQuitToDesktop.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.8f), 0 + (height1 * 0.99f), -9.1f);

            buttonPlay.transform.localPosition = new Vector3(119.3f, 106.4f, -9.1f);
            buttonAchievements.transform.localPosition = new Vector3(119.3f, 88.57f, -9.1f);
            buttonOptions.transform.localPosition = new Vector3(119.3f, 70f, -9.1f);
            buttonHowToPlay.transform.localPosition = new Vector3(119.3f, 51f, -9.1f);
            buttonWorkshop.transform.localPosition = new Vector3(79.9f, 31.96f, -9.11f);
            buttonChangePlayer.transform.localPosition = new Vector3(6.59f, 0.61f, -28f);

            //extra if the Workshop button is showing
            if (buttonWorkshop.activeSelf)
            {
                float extraPos = 12f;

                buttonPlay.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonAchievements.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonOptions.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonHowToPlay.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonWorkshop.transform.localPosition += new Vector3(0, extraPos, 0);
            }
        }
        else
        {
            //mobile device
            buttonQuitToDesktop.transform.localPosition = new Vector3(cameraTk2d.ScreenExtents.xMax - (buttonQuitToDesktop.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.8f), 0 + (height1 * 0.99f), -9.1f);

            buttonPlay.transform.localPosition = new Vector3(72.8f, 106.4f, -9.1f);
            buttonAchievements.transform.localPosition = new Vector3(72.8f, 88.57f, -9.1f);
            buttonOptions.transform.localPosition = new Vector3(72.8f, 70f, -9.1f);
            buttonHowToPlay.transform.localPosition = new Vector3(72.8f, 51f, -9.1f);
            buttonWorkshop.transform.localPosition = new Vector3(33.5f, 32.7f, -9.11f);
            buttonChangePlayer.transform.localPosition = new Vector3(6.59f, 0.61f, -28f);

            //extra if the Workshop button is showing
            if (buttonWorkshop.activeSelf)
            {
                float extraPos = 2.8f;

                buttonPlay.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonAchievements.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonOptions.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonHowToPlay.transform.localPosition += new Vector3(0, extraPos, 0);
                buttonWorkshop.transform.localPosition += new Vector3(0, extraPos, 0);
            }
        }


        //backwards button position in lower left corner
        tk2dSlicedSprite d2sSlicedSprite = buttonBackFromOptions.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>();
        // Puts the button's pivot half the screen width left and half the height down from the
        // centre, then pulls it inward by 20% of its graphic width and 22% of its height. For
        // example, width 400 and graphic width 50 give x = -200 + 10 = -190.
        buttonBackFromOptions.transform.position = new Vector3(0 - (width1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.x) * 0.20f, 0 - (height1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.y) * 0.22f, -99.2f);
        // The Workshop back button shares the options back button's corner position exactly.
        buttonBackFromWorkshop.transform.position = buttonBackFromOptions.transform.position;

        d2sSlicedSprite = buttonBackFromRebindControls.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>();
        buttonBackFromRebindControls.transform.position = new Vector3(0 - (width1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.x) * 0.20f, 0 - (height1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.y) * 0.22f, -99.2f);



        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            // Calling with NONE moves no index but sets the plaque arrow's scale and rotation for
            // the current screen. forceAllow then positions the main arrow even when a plaque is
            // showing.
            MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);
            PositionGameControllerArrowOverButtons(true);
        }



        //scale the sketchbook so it fits the screen



        if (showBackgrounds)
        {

            // Bounds are read from the sketchbook's renderer, so the How To Play container and
            // sketchbook are turned on for the measurement. Only the container is switched back
            // off afterwards.
            bool wasFalse = false;
            if (!howToPlayContainer.activeSelf)
            {
                wasFalse = true;
                howToPlayContainer.SetActive(true);
                sketchbook.SetActive(true);
            }

            float sketchbookBaseHeight = sketchbook.GetComponent<tk2dSprite>().renderer.bounds.size.y;
            float screenHeight = cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y - cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0, 0, 0)).y;
            float sketchbookBaseScale = screenHeight / sketchbookBaseHeight;
            // Averages the fit-to-height scale with 1, and the clamp below keeps the result at 1
            // or more. A 300-unit screen and a 200-unit sketchbook give 1.5, then 1.25. A 150-unit
            // screen gives 0.75, then 0.875, which is raised to 1.
            sketchbookBaseScale = (sketchbookBaseScale + 1f) * 0.5f;

            sketchbookBaseScale = Mathf.Clamp(sketchbookBaseScale, 1f, sketchbookBaseScale);
            sketchbook.transform.localScale = new Vector3(sketchbookBaseScale, sketchbookBaseScale, sketchbookBaseScale);


            if (wasFalse)
            {
                howToPlayContainer.SetActive(false);
            }
        }
        else
        {
            sketchbook.transform.localScale = new Vector3(1, 1, 1);
        }


        //put the way back button in the lower left corner
        buttonSlideOffHowToPlay.transform.position =new Vector3(0 - (width1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.x) * 0.20f, 0 - (height1 * 0.5f) + (d2sSlicedSprite.GetBounds().size.y) * 0.22f, -99.2f);
    }


    /// <summary>
    /// Starts the animation chosen by curGhostAni, then parks the timer at 999. The big-ghost cases
    /// restart the cycle through their tween's OnComplete. For the small-ghost cases, nothing in
    /// this class calls the public ResetGhostAni, so it must be called from elsewhere.
    /// </summary>
    void DoGhostAni()
    {

        switch (curGhostAni)
        {
            case GHOST_ANIS.GhostSmallCruisingLeftToRight:

                ghostSmall.gameObject.SetActive(true);
                Animator ghostSmallAnimator = ghostSmall.GetComponent<Animator>();
                ghostSmallAnimator.Play("ghostSmall_cruisingLeftToRight");

                break;

            case GHOST_ANIS.GhostSmallCruisingRightToLeft:

                ghostSmall.gameObject.SetActive(true);
                Animator ghostSmallAnimator2 = ghostSmall.GetComponent<Animator>();
                ghostSmallAnimator2.Play("ghostSmall_cruisingRightToLeft");

                break;

            case GHOST_ANIS.GhostSmallWindowPeeping:

                ghostSmall.gameObject.SetActive(true);
                Animator ghostSmallAnimator3 = ghostSmall.GetComponent<Animator>();
                ghostSmallAnimator3.Play("ghostSmall_windowPeeping");

                break;

            case GHOST_ANIS.GhostBigFastZipLeftToRight:

                DoBigGhostAni(true);

                break;

            case GHOST_ANIS.GhostBigFastZipRightToLeft:

                DoBigGhostAni(false);

                break;
        }

        timeUntilNextGhostAni = 999;
    }


    /// <summary>
    /// Hides both ghosts and waits 12 to 24 s, since the int upper bound is exclusive. It then
    /// advances curGhostAni by one and wraps from End to the first value.
    /// </summary>
    public void ResetGhostAni()
    {
        ghostBig.gameObject.SetActive(false);
        ghostSmall.gameObject.SetActive(false);

        timeUntilNextGhostAni = Random.Range(12, 25);

        curGhostAni = (GHOST_ANIS)((int)curGhostAni + 1);
        if (curGhostAni == GHOST_ANIS.End)
        {
            curGhostAni = GHOST_ANIS.GhostSmallCruisingLeftToRight;
        }
    }



    void DoBigGhostAni(bool bigGhostLeftToRight)
    {

        // Each side gets its own random height between 35% and 65% of the viewport, so the ghost
        // usually crosses at a slant. X at -0.4 and 1.4 starts and ends the flight 40% of a screen
        // width outside each edge.
        float yIndex = Random.Range(0.35f, 0.65f);
        Vector3 worldPosLeft = cameraTk2d.camera.ViewportToWorldPoint(new Vector3(-0.4f, yIndex, 0));
        Vector3 leftSide = new Vector3(worldPosLeft.x, worldPosLeft.y, -83.7f);

        yIndex = Random.Range(0.35f, 0.65f);
        Vector3 worldPosRight = cameraTk2d.camera.ViewportToWorldPoint(new Vector3(1.4f, yIndex, 0));
        Vector3 rightSide = new Vector3(worldPosRight.x, worldPosRight.y, -83.7f);

        Vector3 ptA;
        Vector3 ptB;
        if (bigGhostLeftToRight)
        {
            ptA = leftSide;
            ptB = rightSide;

            // The sign of the x scale sets which way the ghost faces. It is made positive for a
            // left-to-right flight and negative for right-to-left, and it is flipped only when it
            // points the wrong way.
            if (ghostBig.transform.localScale.x < 0)
            {
                ghostBig.transform.localScale = new Vector3(-ghostBig.transform.localScale.x, ghostBig.transform.localScale.y, ghostBig.transform.localScale.z);

            }

        }
        else
        {
            ptA = rightSide;
            ptB = leftSide;

            if (ghostBig.transform.localScale.x > 0)
            {
                ghostBig.transform.localScale = new Vector3(-ghostBig.transform.localScale.x, ghostBig.transform.localScale.y, ghostBig.transform.localScale.z);

            }

        }

        ghostBig.gameObject.SetActive(true);
        ghostBig.transform.position = ptA;



        // The ghost crosses in 0.75 s, and completion calls ResetGhostAni, which hides it and
        // schedules the next animation.
        Tweener tw = DOTween.To(() => ghostBig.transform.position, x => ghostBig.transform.position = x, ptB, 0.75f);
        tw.OnComplete(ResetGhostAni);
        tw.Play();

        timeUntilNextGhostAni = 999;
    }




    void DoLogoAni()
    {
        paintItBackLogo.SetActive(true);
        // Makes the logo visible again. PositionStuff sets its alpha to 0 on every layout.
        paintItBackLogo.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        paintItBackLogoSplat.SetActive(true);


        Animator ghostLogoAnimator = paintItBackLogo.GetComponent<Animator>();

        Animator logoSplatAnimator = paintItBackLogoSplat.GetComponent<Animator>();

        // Chooses the animation by orientation. Here a square screen counts as portrait, while
        // PositionStuff treats a square screen as landscape.
        if (Screen.width > Screen.height)
        {
            ghostLogoAnimator.Play("logo_landscape");
        }
        else
        {
            ghostLogoAnimator.Play("logo_portrait");
        }

        logoSplatAnimator.Play("logoSplat");




        MasterAudio.PlaySound("paint_splat3", 0.35f);


        // Parked until ResetLogoAni, which is public and not called in this class, sets the next 8
        // or 9 s delay.
        timeUntilNextLogoAni = 999;
    }


    /// <summary>
    /// Public and not called in this class. It turns on the two emitters that PositionStuff placed
    /// beside the logo.
    /// </summary>
    public void DoLogoSplatParticles()
    {
        particlesForLogoSplat1.gameObject.SetActive(true);
        particlesForLogoSplat2.gameObject.SetActive(true);
    }


    public void ResetLogoAni()
    {
        // Random.Range(8, 10) with ints yields only 8 or 9 seconds.
        timeUntilNextLogoAni = Random.Range(8, 10);

        particlesForLogoSplat1.gameObject.SetActive(false);
        particlesForLogoSplat2.gameObject.SetActive(false);

    }



    void DoBeeAni()
    {
        bee.gameObject.SetActive(true);

        Animator ghostBeeAnimator = bee.GetComponent<Animator>();

        if (doRightBeeAni)
        {
            ghostBeeAnimator.Play("bee_rightFlowers");
        }
        else
        {
            ghostBeeAnimator.Play("bee_leftFlowers");
        }

        // Parked until ResetBeeAni picks 20 to 29 s. The side flips now, so the next call plays
        // the other flowers.
        timeUntilNextBeeAni = 999;
        doRightBeeAni = !doRightBeeAni;
    }


    public void ResetBeeAni()
    {
        bee.gameObject.SetActive(false);
        timeUntilNextBeeAni = Random.Range(20, 30);

    }





    public void GoToHalls()
    {
        // KillAll(false) stops every running tween, including the endless arrow bobs from Awake,
        // without completing them. No OnComplete callback runs against objects of the scene being
        // unloaded.
        DG.Tweening.DOTween.KillAll(false);
        Application.LoadLevel("Halls_tk2d");
    }

    public void GoToChangePlayer()
    {
        DG.Tweening.DOTween.KillAll(false);
        Application.LoadLevel("ChangePlayer_tk2d");
    }

    public void GoToAchievements()
    {
        DG.Tweening.DOTween.KillAll(false);
        Application.LoadLevel("Achievements_tk2d");
    }





    //the Tweener doesn't like working with the "sketchbook.transform.position" in the call to set the ending position
    //so we'll set it ahead of time here
    public void SlideOnHowToPlay()
    {


        sketchbook.SetActive(true);

        // Every opening starts on the main page, page 1, whatever section was last viewed.
        curHowToPlaySection = HOWTOPLAY_SECTIONS.Main;

        howToPlay_subsection_curPageNum = 1;
        ShowHowToPlaySectionAndPage(curHowToPlaySection, howToPlay_subsection_curPageNum);



        // The main buttons and main arrow are hidden at once. whatsOnScreen stays Main until
        // SlideOnHowToPlay_pt2 runs at the end of the slide.
        buttonPlay.SetActive(false);
        buttonAchievements.SetActive(false);
        buttonOptions.SetActive(false);
        buttonHowToPlay.SetActive(false);
        buttonChangePlayer.SetActive(false);
        gameControllerArrow.SetActive(false);



        float timeToSlideOn = 0.35f;



        howToPlayContainer.SetActive(true);
        // The start is set in world space: horizontally centred, with the sketchbook's centre 56%
        // of its height below the bottom edge, so it begins fully off screen. The tween then moves
        // the local position to (0, 0, -94).
        sketchBookStartPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y - (sketchbook.renderer.bounds.size.y * 0.56f), -94);
        sketchbook.transform.position = sketchBookStartPt;
        Vector3 endPt = new Vector3(0, 0, -94);
        Tweener tw = DOTween.To(() => sketchbook.transform.localPosition, x => sketchbook.transform.localPosition = x, endPt, timeToSlideOn);
        tw.OnComplete(SlideOnHowToPlay_pt2);
        tw.SetEase(Ease.OutQuad);
        tw.Play();




        // The dim overlay is reset to clear, switched on, and faded to 80% black over the same
        // 0.35 s as the slide.
        tk2dSprite dimScreenUI2dSprite = dimScreenSprite.GetComponent<tk2dSprite>();
        Color startColor = new Color(0, 0, 0, 0);
        dimScreenUI2dSprite.color = startColor;
        dimScreenSprite.SetActive(true);
        Color endColor = new Color(0, 0, 0, 0.8f);
        Tweener tw2 = DOTween.To(() => dimScreenUI2dSprite.color, x => dimScreenUI2dSprite.color = x, endColor, timeToSlideOn);
        tw2.Play();
    }

    public void SlideOnHowToPlay_pt2()
    {


        whatsOnScreen = MAINMENUONSCREEN.HowToPlay;


        buttonSlideOffHowToPlay.SetActive(true);

        gameControllerArrow_howToPlayAndOptions.SetActive(true);
        // The arrow starts on the first section button. The stick call with NONE applies the How
        // To Play arrow scale and rotation before positioning. The arrow is hidden again at once
        // when no controller is in use.
        curButtonNum_forGameControllerArrow_howToPlay = 0;
        MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);
        PositionGameControllerArrowOverButtons(false);
        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(false);
        }

    }


    public void SlideOffHowToPlay()
    {
        // The main buttons come back immediately. whatsOnScreen returns to Main only in
        // SlideOffHowToPlay_pt2 after the 0.2 s slide.
        buttonSlideOffHowToPlay.SetActive(false);
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(false);
        }


        buttonPlay.SetActive(true);
        buttonAchievements.SetActive(true);
        buttonOptions.SetActive(true);
        buttonHowToPlay.SetActive(true);
        buttonChangePlayer.SetActive(true);



        float timeToSlideOff = 0.2f;


        // Tweens the local position back to sketchBookStartPt, which was stored as a world
        // position. Both match only while the sketchbook's parent sits at the world origin.
        Tweener tw = DOTween.To(() => sketchbook.transform.localPosition, x => sketchbook.transform.localPosition = x, sketchBookStartPt, timeToSlideOff);
        tw.SetEase(Ease.OutQuad);
        tw.OnComplete(SlideOffHowToPlay_pt2);
        tw.Play();

        tk2dSprite dimScreenUI2dSprite = dimScreenSprite.GetComponent<tk2dSprite>();
        Tweener tw2 = DOTween.To(() => dimScreenUI2dSprite.color, x => dimScreenUI2dSprite.color = x, new Color(0, 0, 0, 0), timeToSlideOff);
        tw2.Play();
    }

    public void SlideOffHowToPlay_pt2()
    {

        whatsOnScreen = MAINMENUONSCREEN.Main;

        // Once off screen, the overlay, container and sketchbook are all deactivated, and the main
        // arrow reappears for controller users.
        dimScreenSprite.SetActive(false);
        howToPlayContainer.SetActive(false);
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow.SetActive(true);
        }
        sketchbook.SetActive(false);
    }

    public void ClickedOnButton_TheStudio()
    {
        curHowToPlaySection = HOWTOPLAY_SECTIONS.TheStudio;
        howToPlay_subsection_curPageNum = 1;

        // Slot 1 inside a section is the forward button, so a controller user can page on at once.
        curButtonNum_forGameControllerArrow_howToPlay = 1;

        ShowHowToPlaySectionAndPage(curHowToPlaySection, howToPlay_subsection_curPageNum);

    }

    public void ClickedOnButton_TheGlory()
    {
        curHowToPlaySection = HOWTOPLAY_SECTIONS.TheGlory;
        howToPlay_subsection_curPageNum = 1;

        curButtonNum_forGameControllerArrow_howToPlay = 1;

        ShowHowToPlaySectionAndPage(curHowToPlaySection, howToPlay_subsection_curPageNum);
    }

    public void ClickedOnButton_PaintingTips()
    {
        curHowToPlaySection = HOWTOPLAY_SECTIONS.PaintingTips;
        howToPlay_subsection_curPageNum = 1;

        curButtonNum_forGameControllerArrow_howToPlay = 1;

        ShowHowToPlaySectionAndPage(curHowToPlaySection, howToPlay_subsection_curPageNum);
    }




    public void ClickedOnSubpageForwardButton()
    {
        // The page is advanced first and then checked against the section's limit. On the main
        // page none of the branches below applies, so only the counter changes.
        howToPlay_subsection_curPageNum++;



        if (curHowToPlaySection == HOWTOPLAY_SECTIONS.TheStudio)
        {
            // TheStudio and PaintingTips have pages 1 to 10, and TheGlory has 1 to 2. Going past
            // the last page returns to the main page with the arrow on that section's own button:
            // 0 for TheStudio, 1 for TheGlory and 2 for PaintingTips. For example, TheGlory page 2
            // becomes 3, and the main page opens with the arrow on TheGlory.
            if (howToPlay_subsection_curPageNum >= 11)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 0;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.TheStudio, howToPlay_subsection_curPageNum);
            }
        }
        else if (curHowToPlaySection == HOWTOPLAY_SECTIONS.TheGlory)
        {
            if (howToPlay_subsection_curPageNum >= 3)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 1;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.TheGlory, howToPlay_subsection_curPageNum);
            }
        }
        else if (curHowToPlaySection == HOWTOPLAY_SECTIONS.PaintingTips)
        {
            if (howToPlay_subsection_curPageNum >= 11)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 2;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.PaintingTips, howToPlay_subsection_curPageNum);
            }
        }
    }

    public void ClickedOnSubpageBackwardButton()
    {
        // Going back from page 1 reaches 0 and returns to the main page, with the arrow on the
        // section's button just as in the forward case.
        howToPlay_subsection_curPageNum--;

        if (curHowToPlaySection == HOWTOPLAY_SECTIONS.TheStudio)
        {
            if (howToPlay_subsection_curPageNum <= 0)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 0;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.TheStudio, howToPlay_subsection_curPageNum);
            }
        }
        else if (curHowToPlaySection == HOWTOPLAY_SECTIONS.TheGlory)
        {
            if (howToPlay_subsection_curPageNum <= 0)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 1;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.TheGlory, howToPlay_subsection_curPageNum);
            }
        }
        else if (curHowToPlaySection == HOWTOPLAY_SECTIONS.PaintingTips)
        {
            if (howToPlay_subsection_curPageNum <= 0)
            {
                howToPlay_subsection_curPageNum = 1;
                curButtonNum_forGameControllerArrow_howToPlay = 2;
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.Main, 1);
            }
            else
            {
                ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS.PaintingTips, howToPlay_subsection_curPageNum);
            }
        }
    }



    public void ShowHowToPlaySectionAndPage(HOWTOPLAY_SECTIONS theHowToPlaySection, int thePageNum)
    {
        // Every container and both page buttons are hidden first, so only the requested section is
        // left showing afterwards.
        howToPlay_mainPage_container.SetActive(false);
        howToPlay_theStudio_container.SetActive(false);
        howToPlay_theGlory_container.SetActive(false);
        howToPlay_paintingTips_container.SetActive(false);
        buttonSubpageForward.SetActive(false);
        buttonSubpageBackward.SetActive(false);


        if (theHowToPlaySection == HOWTOPLAY_SECTIONS.Main)
        {
            howToPlay_mainPage_container.SetActive(true);
            curHowToPlaySection = HOWTOPLAY_SECTIONS.Main;


            //the fire TV or iTV has a smaller screen than everything else, so some parts of the main How To Play page need to be taken off
            if (tk2dSystem.CurrentPlatform == "1x" || ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.isAFireTv)
            {
                howToPlay_mainPage_page1.SetActive(false);
                howToPlay_mainPage_page3.SetActive(false);
            }

            PositionGameControllerArrowOverButtons(false);

            return;
        }



        //we're on a different How To Play section
        GameObject sectionToCheck = null;
        if (theHowToPlaySection == HOWTOPLAY_SECTIONS.TheStudio)
        {
            curHowToPlaySection = HOWTOPLAY_SECTIONS.TheStudio;
            sectionToCheck = howToPlay_theStudio_container;

        }
        else if (theHowToPlaySection == HOWTOPLAY_SECTIONS.TheGlory)
        {
            curHowToPlaySection = HOWTOPLAY_SECTIONS.TheGlory;
            sectionToCheck = howToPlay_theGlory_container;
        }
        else if (theHowToPlaySection == HOWTOPLAY_SECTIONS.PaintingTips)
        {
            curHowToPlaySection = HOWTOPLAY_SECTIONS.PaintingTips;
            sectionToCheck = howToPlay_paintingTips_container;
        }

        if (sectionToCheck != null)
        {
            sectionToCheck.SetActive(true);
            buttonSubpageForward.SetActive(true);
            buttonSubpageBackward.SetActive(true);



            //hide every page, but skip children whose names start with B or C
            for (int i = 0; i < sectionToCheck.transform.childCount; i++)
            {
                Transform t = sectionToCheck.transform.GetChild(i);

                if (t.name[0] == 'B' || t.name[0] == 'C')
                {
                    continue;
                }

                t.gameObject.SetActive(false);
            }

            string pageString = string.Format("Page{0}", thePageNum);
            // A child named "Page" plus the number must exist for each reachable page, for example
            // Page1 to Page10 in TheStudio. Otherwise FindChild returns null and this line throws.
            sectionToCheck.transform.FindChild(pageString).gameObject.SetActive(true);


            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
            {
                PositionGameControllerArrowOverButtons(false);
            }
        }
    }


    private void PrepareGamecontrollerStuffForThisOptionsPlaque()
    {
        //column 0 needs to go down from top to bottom
        arrowOverGameObjects[0, 0] = optionsMenuScript.button_backFromMainMenu;
        arrowOverGameObjects[0, 1] = optionsMenuScript.sliderMusicButton;
        arrowOverGameObjects[0, 2] = optionsMenuScript.sliderSoundButton;
        arrowOverGameObjects[0, 3] = optionsMenuScript.checkbox_VirtualGamepad;
        arrowOverGameObjects[0, 4] = optionsMenuScript.checkbox_EnableZoom;
        arrowOverGameObjects[1, 4] = optionsMenuScript.button_credits;
        arrowOverGameObjects[0, 5] = optionsMenuScript.checkbox_ForceDividersOfFive;
        arrowOverGameObjects[0, 6] = optionsMenuScript.button_toggleRowColHighlightMode;
        arrowOverGameObjects[0, 7] = optionsMenuScript.button_controls;
        arrowOverGameObjects[1, 7] = optionsMenuScript.button_cloudLoad;
        arrowOverGameObjects[2, 7] = optionsMenuScript.button_cloudSave;
    }

    public void OptionsButtonClicked()
    {

        // Returns without doing anything when the plaque is already active, so repeated presses
        // during or after the slide start no second tween.
        if (!optionsMenu.activeSelf)
        {
            optionsMenu.SetActive(true);
        }
        else
        {
            return;
        }



        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow.SetActive(false);
        }


        optionsMenuScript.DoThisStuffJustBeforeOptionsMenuSlidesOn(gameControllerArrow_howToPlayAndOptions);



        PrepareGamecontrollerStuffForThisOptionsPlaque();



        // The sliders are looked up by child name on the plaque each time it opens. Controller
        // left and right presses change their Value directly.
        musicSlider = optionsMenu.transform.FindChild("SliderMusic").gameObject.GetComponent<tk2dUIScrollbar>();
        soundSlider = optionsMenu.transform.FindChild("SliderSound").gameObject.GetComponent<tk2dUIScrollbar>();

        optionsMenuScript.MusicSlider_UpdateTextAndSliderPosition();
        optionsMenuScript.SoundSlider_UpdateTextAndSliderPosition();



        float timeToSlideOn = 0.35f;



        // Starts just past the right edge, offset by 56% of the plaque's width, at the vertical
        // middle, and slides to the centre of the view in 0.35 s. The z of -88 is used at both
        // ends.
        optionsMenuStartPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(1f, 0f, 0)).x + (optionsMenu.renderer.bounds.size.x * 0.56f), cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0f, 0.5f, 0)).y, -88);
        optionsMenu.transform.position = optionsMenuStartPt;
        Vector3 endPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, -88);
        Tweener tw = DOTween.To(() => optionsMenu.transform.position, x => optionsMenu.transform.position = x, endPt, timeToSlideOn);
        tw.SetEase(Ease.OutQuad);
        tw.OnComplete(OptionsButtonClicked_pt2);
        tw.Play();
        optionsMenuStartPt = optionsMenu.transform.position;


        tk2dSprite dimScreenUI2dSprite = dimScreenSprite.GetComponent<tk2dSprite>();
        Color startColor = new Color(0, 0, 0, 0);
        dimScreenUI2dSprite.color = startColor;
        dimScreenSprite.SetActive(true);
        Color endColor = new Color(0, 0, 0, 0.8f);
        Tweener tw2 = DOTween.To(() => dimScreenUI2dSprite.color, x => dimScreenUI2dSprite.color = x, endColor, timeToSlideOn);
        tw2.Play();
    }


    public void OptionsButtonClicked_pt2()
    {

        whatsOnScreen = MAINMENUONSCREEN.Options;


        buttonBackFromOptions.SetActive(true);


        buildVersionLabel.gameObject.SetActive(true);
        // The label reads the "GP" prefix followed by the bundle version, because the second
        // assignment replaces the first.
        string buildVer = "UN";//universal for the Steam Workshop version
        buildVer = "GP";//googleplay
        buildVer += AppParameters.Get.bundleVersion;
        buildVersionLabel.GetComponent<tk2dTextMesh>().text = buildVer;



        // The options arrow always starts on cell (0, 0), the back button, and the stick call with
        // NONE places it there with the options scale and rotation.
        arrowIndex.x = 0;
        arrowIndex.y = 0;
        MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(true);
        }




        optionsMenuScript.DoThisStuffRightAfterOptionsMenuSlidesOn();




        buttonPlay.SetActive(false);
        buttonAchievements.SetActive(false);
        buttonOptions.SetActive(false);
        buttonHowToPlay.SetActive(false);
        buttonChangePlayer.SetActive(false);




        // PlayerPrefs.GetInt returns 0 for a missing key, so the rating prompt can show until
        // either rating button stores 1. It also needs at least one purchase and more than 50
        // ribbons, so 51 or more.
        bool pibRateCheck = PlayerPrefs.GetInt("ratepib") == 1 ? true : false;

        if (!pibRateCheck)
        {
            //make sure the player's bought at least one thing and has won a fair number of prize ribbons
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.HasThePlayerBoughtAnyIAP())
            {
                int totalRibbonsWon = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetTotalNumberOfPrizeRibbonsWon();
                if (totalRibbonsWon > 50)
                {
                    ratePiBStuff.SetActive(true);

                }
            }
        }
    }





    public void SlideOffOptions()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(false);
        }

        buttonBackFromOptions.SetActive(false);

        buildVersionLabel.gameObject.SetActive(false);


        buttonPlay.SetActive(true);
        buttonAchievements.SetActive(true);
        buttonOptions.SetActive(true);
        buttonHowToPlay.SetActive(true);
        buttonChangePlayer.SetActive(true);





        // Slides back to the start point stored on opening in 0.2 s. whatsOnScreen stays Options
        // until SlideOffOptions_pt2.
        float timeToSlideOff = 0.2f;


        Tweener tw = DOTween.To(() => optionsMenu.transform.position, x => optionsMenu.transform.position = x, optionsMenuStartPt, timeToSlideOff);
        tw.SetEase(Ease.OutQuad);
        tw.OnComplete(SlideOffOptions_pt2);
        tw.Play();

        tk2dSprite dimScreenUI2dSprite = dimScreenSprite.GetComponent<tk2dSprite>();
        Tweener tw2 = DOTween.To(() => dimScreenUI2dSprite.color, x => dimScreenUI2dSprite.color = x, new Color(0, 0, 0, 0), timeToSlideOff);
        tw2.Play();

        // Music and sound volumes, which may have changed on the sliders, are saved each time the
        // plaque closes.
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_Music();
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_Sound();

        optionsMenuScript.DoThisStuffRightBeforeOptionsMenuSlidesOff();


        buttonPlay.SetActive(true);
        buttonAchievements.SetActive(true);
        buttonOptions.SetActive(true);
        buttonHowToPlay.SetActive(true);
        buttonChangePlayer.SetActive(true);







        //RatePiB
        ratePiBStuff.SetActive(false);
    }

    public void SlideOffOptions_pt2()
    {

        whatsOnScreen = MAINMENUONSCREEN.Main;

        dimScreenSprite.SetActive(false);
        optionsMenu.SetActive(false);


        // whatsOnScreen is Main again here, so the main arrow returns to its last button.
        PositionGameControllerArrowOverButtons(false);
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow.SetActive(true);
        }
    }





    private void PrepareGamecontrollerStuffForThisRebindControlsPlaque()
    {

        arrowOverGameObjects[0, 0] = buttonBackFromRebindControls;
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

    }


    public void RebindControlsButtonClicked()
    {
        rebindControlsMenu.SetActive(true);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(false);
        }

        buttonBackFromOptions.SetActive(false);



        rebindControlsScript.DoThisStuffJustBeforeRebindControlsMenuSlidesOn();



        



        System.Array.Clear(arrowOverGameObjects, 0, arrowOverGameObjects.Length);
        PrepareGamecontrollerStuffForThisRebindControlsPlaque();





        rebindControlsMenu.SetActive(true);



        float timeToSlideOn = 0.35f;

        // Like the options plaque, this one enters from just past the right edge at 56% of its own
        // width.
        rebindControlsMenuStartPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(1f, 0f, 0)).x + (rebindControlsMenu.renderer.bounds.size.x * 0.56f), cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0f, 0.5f, 0)).y, -88);
        rebindControlsMenu.transform.position = rebindControlsMenuStartPt;
        Vector3 endPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, -88);
        Tweener tw = DOTween.To(() => rebindControlsMenu.transform.position, x => rebindControlsMenu.transform.position = x, endPt, timeToSlideOn);
        tw.SetEase(Ease.OutQuad);
        tw.OnComplete(RebindControlsButtonClicked_pt2);
        tw.Play();

        //also slide the options menu to the left
        endPt = new Vector3((cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0f, 0.5f, 0)).x - (rebindControlsMenu.GetComponent<tk2dSlicedSprite>().renderer.bounds.size.x * 0.56f)), cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0f, 0.5f, 0)).y, -88);

        Tweener tw2 = DOTween.To(() => optionsMenu.transform.position,
x => optionsMenu.transform.position = x, endPt, timeToSlideOn);
        tw2.SetEase(Ease.OutQuad);

        tw2.Play();

        rebindControlsMenuStartPt = rebindControlsMenu.transform.position;
    }



    public void RebindControlsButtonClicked_pt2()
    {



        whatsOnScreen = MAINMENUONSCREEN.RebindControls;


        // The options plaque is deactivated only after it has slid off, which also stops the
        // slider-adjust code in MoveGameControllerStick.
        optionsMenu.SetActive(false);
        buttonBackFromRebindControls.SetActive(true);



        arrowIndex.x = 0;
        arrowIndex.y = 0;
        MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(true);
        }




        rebindControlsScript.DoThisStuffRightAfterRebindControlsMenuSlidesOn();



    }





    public void SlideOffRebindControlsMenu()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(false);
        }

        buttonBackFromRebindControls.SetActive(false);

        // Re-activated before it slides back to the centre, so it is visible while it returns.
        optionsMenu.SetActive(true);



        float timeToSlideOff = 0.2f;


        Tweener tw = DOTween.To(() => rebindControlsMenu.transform.position, x => rebindControlsMenu.transform.position = x, rebindControlsMenuStartPt, timeToSlideOff);
        tw.SetEase(Ease.OutQuad);
        tw.OnComplete(SlideOffRebindControlsMenu_pt2);
        tw.Play();

        Vector3 endPt = new Vector3(cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).x, cameraTk2d.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0)).y, -88);
        Tweener tw2 = DOTween.To(() => optionsMenu.transform.position, x => optionsMenu.transform.position = x, endPt, timeToSlideOff);
        tw2.SetEase(Ease.OutQuad);

        tw2.Play();



        rebindControlsScript.DoThisStuffRightBeforeRebindControlsMenuSlidesOff();
    }






    public void SlideOffRebindControlsMenu_pt2()
    {
        whatsOnScreen = MAINMENUONSCREEN.Options;

        // The grid is emptied and the options layout is written back, because rebind filled
        // cells the options plaque does not use.
        System.Array.Clear(arrowOverGameObjects, 0, arrowOverGameObjects.Length);
        PrepareGamecontrollerStuffForThisOptionsPlaque();


        rebindControlsMenu.SetActive(false);
        optionsMenu.SetActive(true);
        buttonBackFromOptions.SetActive(true);

        arrowIndex.x = 0;
        arrowIndex.y = 0;
        MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);


        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            gameControllerArrow_howToPlayAndOptions.SetActive(true);
        }
    }




















    public void QuitToDesktopClicked()
    {
        Application.Quit();
    }



    /// <summary>
    /// Receives repeated stick moves through the static event and is also called with NONE and 0
    /// values to reposition without moving. It returns at once while inputs are disabled or a
    /// rebinding is waiting, so a stick push cannot move the arrow while it is meant as a new
    /// binding.
    /// </summary>
    public void MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
    {


        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
        {
            return;
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress)
        {
            return;
        }



        if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay)
        {
            gameControllerArrow_howToPlayAndOptions.transform.localScale = new Vector3(0.4122f, 0.4122f, 0.4122f);
            gameControllerArrow_howToPlayAndOptions.transform.localEulerAngles = new Vector3(0, 0, -90);
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.Options)
        {
            gameControllerArrow_howToPlayAndOptions.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
            gameControllerArrow_howToPlayAndOptions.transform.localEulerAngles = new Vector3(0, 0, -90);
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.RebindControls)
        {
            gameControllerArrow_howToPlayAndOptions.transform.localScale = new Vector3(0.32f, 0.32f, 0.32f);
            gameControllerArrow_howToPlayAndOptions.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.WorkshopPlaque)
        {
            gameControllerArrow_howToPlayAndOptions.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
            gameControllerArrow_howToPlayAndOptions.transform.localEulerAngles = new Vector3(0, 0, -90);
        }

        if (whatsOnScreen == MAINMENUONSCREEN.Main)
        {
            // On the main screen only the vertical axis counts. Up lowers the slot number and down
            // raises it, because slots 1 to 5 run from the top button downward.
            if (Mathf.Abs(yAxisVal) > 0)
            {
                if (yAxisVal > 0)
                {
                    curButtonNum_forGameControllerArrow--;
                }
                else if (yAxisVal < 0)
                {
                    curButtonNum_forGameControllerArrow++;
                }

                PositionGameControllerArrowOverButtons(false);
            }
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay)
        {
            if (Mathf.Abs(xAxisVal) > 0)
            {
                if (xAxisVal > 0)
                {
                    curButtonNum_forGameControllerArrow_howToPlay++;
                }
                else if (xAxisVal < 0)
                {
                    curButtonNum_forGameControllerArrow_howToPlay--;
                }


                if (curHowToPlaySection == HOWTOPLAY_SECTIONS.Main)
                {
                    // The range is -1 to 2 on the main page (back button plus three sections) and
                    // -1 to 1 inside a section (back, backward, forward).
                    curButtonNum_forGameControllerArrow_howToPlay = Mathf.Clamp(curButtonNum_forGameControllerArrow_howToPlay, -1, 2);
                }
                else
                {
                    curButtonNum_forGameControllerArrow_howToPlay = Mathf.Clamp(curButtonNum_forGameControllerArrow_howToPlay, -1, 1);
                }


                PositionGameControllerArrowOverButtons(false);
            }
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.Options)
        {
            Vector2 previousArrowIndex = new Vector2(arrowIndex.x, arrowIndex.y);

            // The cell at arrowIndex must hold an object with ZalvozoButtonExtraStuff. The index only
            // ever lands on a non-null cell, because empty targets are reverted below.
            ZalvozoButtonExtraStuff theButtonArrowIsOver = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

            if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
            {
                if (xAxisVal > 0)
                {
                    // Each button carries its own offsets per direction, so the layout defines
                    // neighbours. For example, a right link of (1, 0) from (0, 7) would lead to
                    // (1, 7), the cloud load button.
                    arrowIndex += theButtonArrowIsOver.linkToButton_right;
                }
                else if (xAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_left;
                }
            }
            else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
            {
                if (yAxisVal > 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_up;
                }
                else if (yAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_down;
                }
            }

            arrowIndex.x = Mathf.Clamp(arrowIndex.x, 0f, numButtonsInXMax - 1);
            arrowIndex.y = Mathf.Clamp(arrowIndex.y, 0f, numButtonsInYMax - 1);




            //if the slider buttons are active, move the slider when the player presses left/right
            if (optionsMenu.gameObject.activeSelf)
            {
                // The slider check uses the cell after the move. On row 1 (music) or row 2
                // (sound), a horizontal press changes the value by 0.05 and clamps it, so 0.98
                // plus 0.05 stays at 1.
                if (arrowIndex.y == 1f || arrowIndex.y == 2f)
                {
                    tk2dUIScrollbar sliderToCheck = musicSlider;
                    if (arrowIndex.y == 2f)
                    {
                        sliderToCheck = soundSlider;
                    }

                    if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
                    {
                        if (xAxisVal > 0)
                        {
                            sliderToCheck.Value += 0.05f;
                        }
                        else if (xAxisVal < 0)
                        {
                            sliderToCheck.Value -= 0.05f;
                        }
                    }

                    sliderToCheck.Value = Mathf.Clamp(sliderToCheck.Value, 0.0f, 1.0f);
                }
            }







            if (arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y] != null)
            {
                Vector3 newPosition = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].transform.position;
                // On the options plaque the arrow sits 10.6 above the button, and 15.6 above for
                // the back button at (0, 0).
                newPosition.y += 10.6f;
                if (arrowIndex.x == 0 && arrowIndex.y == 0)
                {
                    newPosition.y += 5;
                }
                newPosition.z = -96.7f;


                // The world position is set first so the arrow lines up with the button, and then
                // the local z is forced to -96.7 relative to the arrow's parent.
                gameControllerArrow_howToPlayAndOptions.transform.position = newPosition;
                gameControllerArrow_howToPlayAndOptions.transform.localPosition = new Vector3(gameControllerArrow_howToPlayAndOptions.transform.localPosition.x, gameControllerArrow_howToPlayAndOptions.transform.localPosition.y, -96.7f);
            }
            else
            {
                //there might be an empty slot to move to, so don't allow it
                arrowIndex = previousArrowIndex;
            }
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.RebindControls)
        {
            Vector2 previousArrowIndex = new Vector2(arrowIndex.x, arrowIndex.y);

            ZalvozoButtonExtraStuff theButtonArrowIsOver = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

            if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
            {
                if (xAxisVal > 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_right;
                }
                else if (xAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_left;
                }
            }
            else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
            {
                if (yAxisVal > 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_up;
                }
                else if (yAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_down;
                }
            }

            arrowIndex.x = Mathf.Clamp(arrowIndex.x, 0f, numButtonsInXMax - 1);
            arrowIndex.y = Mathf.Clamp(arrowIndex.y, 0f, numButtonsInYMax - 1);


            if (arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y] != null)
            {
                Vector3 newPosition = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].transform.position;
                // Here the arrow uses a +90 rotation and sits 11 below the button. The back button
                // at (0, 0) instead gets the -90 rotation and 0.35 scale with +26, so the arrow
                // ends 15 above it.
                newPosition.y -= 11f;


                if (arrowIndex.x == 0 && arrowIndex.y == 0)
                {
                    gameControllerArrow_howToPlayAndOptions.transform.localEulerAngles = new Vector3(0, 0, -90);
                    gameControllerArrow_howToPlayAndOptions.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
                    newPosition.y += 26f;
                }

                newPosition.z = -96.7f;


                gameControllerArrow_howToPlayAndOptions.transform.position = newPosition;
                gameControllerArrow_howToPlayAndOptions.transform.localPosition = new Vector3(gameControllerArrow_howToPlayAndOptions.transform.localPosition.x, gameControllerArrow_howToPlayAndOptions.transform.localPosition.y, -96.7f);
            }
            else
            {
                //there might be an empty slot to move to, so don't allow it
                arrowIndex = previousArrowIndex;

            }

        }
        else if (whatsOnScreen == MAINMENUONSCREEN.WorkshopPlaque)
        {
            Vector2 previousArrowIndex = new Vector2(arrowIndex.x, arrowIndex.y);

            ZalvozoButtonExtraStuff theButtonArrowIsOver = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

            if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
            {
                if (xAxisVal > 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_right;
                }
                else if (xAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_left;
                }
            }
            else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
            {
                if (yAxisVal > 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_up;
                }
                else if (yAxisVal < 0)
                {
                    arrowIndex += theButtonArrowIsOver.linkToButton_down;
                }
            }


            // Only cells (0, 0) and (1, 0) can be reached on the workshop plaque, whatever the
            // button links say.
            arrowIndex.x = Mathf.Clamp(arrowIndex.x, 0f, 1f);
            arrowIndex.y = Mathf.Clamp(arrowIndex.y, 0f, 0f);


            //only move the arrow while the workshop plaque is showing
            if (workshopPlaque.activeSelf)
            {

                if (arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y] != null)
                {
                    Vector3 newPosition = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].transform.position;
                    newPosition.y += 15.6f;


                    if (arrowIndex.x == 0 && arrowIndex.y == 0)
                    {
                        newPosition.y += 0.6f;
                    }

                    newPosition.z = -96.7f;


                    gameControllerArrow_howToPlayAndOptions.transform.position = newPosition;
                    gameControllerArrow_howToPlayAndOptions.transform.localPosition = new Vector3(gameControllerArrow_howToPlayAndOptions.transform.localPosition.x, gameControllerArrow_howToPlayAndOptions.transform.localPosition.y, -96.7f);
                }
                else
                {
                    //there might be an empty slot to move to, so don't allow it
                    arrowIndex = previousArrowIndex;

                }
            }

        }
    }

    public void PositionGameControllerArrowOverButtons(bool forceAllow)
    {
        // forceAllow lets PositionStuff re-place the main arrow when another screen is showing.
        if (whatsOnScreen == MAINMENUONSCREEN.Main || forceAllow)
        {
            if (buttonUpgrade.isOnScreen)
            {
                // Slot 0, the upgrade button, can only be reached while the upgrade button is on
                // screen. Otherwise the lowest slot is 1.
                curButtonNum_forGameControllerArrow = Mathf.Clamp(curButtonNum_forGameControllerArrow, 0, 5);
            }
            else
            {
                curButtonNum_forGameControllerArrow = Mathf.Clamp(curButtonNum_forGameControllerArrow, 1, 5);
            }
            gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 0);//point it to the right for the main screen



            if (curButtonNum_forGameControllerArrow == 0)
            {
                if (buttonUpgrade.isOnScreen)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonUpgrade.transform.position.x, buttonUpgrade.transform.position.y, gameControllerArrow.transform.position.z);
                    // For the upgrade button the arrow keeps its own z, drops by 20% of the button
                    // graphic's height, and turns to 90 degrees.
                    newGameControllerArrowPosition.y -= buttonUpgrade.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.2f;
                    gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 90);

                    gameControllerArrow.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver = buttonUpgrade.gameObject;
                }

            }
            else if (curButtonNum_forGameControllerArrow == 1)
            {
                Vector3 newGameControllerArrowPosition = new Vector3(buttonPlay.transform.position.x, buttonPlay.transform.position.y, buttonPlay.transform.position.z);
                // Moving left by 1.005 of the graphic's full width puts the right-pointing arrow
                // just left of the button. Change Player below uses about half of its own sprite
                // width and 9 units up instead.
                newGameControllerArrowPosition.x -= buttonPlay.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.005f;
                newGameControllerArrowPosition.y += 0.1f;
                gameControllerArrow.transform.position = newGameControllerArrowPosition;
                buttonArrowIsCurrentyOver = buttonPlay;
            }
            else if (curButtonNum_forGameControllerArrow == 2)
            {
                Vector3 newGameControllerArrowPosition = new Vector3(buttonAchievements.transform.position.x, buttonAchievements.transform.position.y - 0.01f, buttonAchievements.transform.position.z);
                newGameControllerArrowPosition.x -= buttonAchievements.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.005f;
                gameControllerArrow.transform.position = newGameControllerArrowPosition;
                buttonArrowIsCurrentyOver = buttonAchievements;
            }
            else if (curButtonNum_forGameControllerArrow == 3)
            {
                Vector3 newGameControllerArrowPosition = new Vector3(buttonOptions.transform.position.x, buttonOptions.transform.position.y, buttonOptions.transform.position.z);
                newGameControllerArrowPosition.x -= buttonOptions.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.005f;
                gameControllerArrow.transform.position = newGameControllerArrowPosition;
                buttonArrowIsCurrentyOver = buttonOptions;
            }
            else if (curButtonNum_forGameControllerArrow == 4)
            {
                Vector3 newGameControllerArrowPosition = new Vector3(buttonHowToPlay.transform.position.x, buttonHowToPlay.transform.position.y, buttonHowToPlay.transform.position.z);
                newGameControllerArrowPosition.x -= buttonHowToPlay.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 1.005f;
                gameControllerArrow.transform.position = newGameControllerArrowPosition;
                buttonArrowIsCurrentyOver = buttonHowToPlay;
            }
            else if (curButtonNum_forGameControllerArrow == 5)
            {

                Vector3 newGameControllerArrowPosition = new Vector3(buttonChangePlayer.transform.position.x, buttonChangePlayer.transform.position.y, buttonChangePlayer.transform.position.z);
                newGameControllerArrowPosition.x -= buttonChangePlayer.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.501f;
                newGameControllerArrowPosition.y += 9;

                gameControllerArrow.transform.position = newGameControllerArrowPosition;
                buttonArrowIsCurrentyOver = buttonChangePlayer;
            }
        }
        else if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay)
        {
            if (curHowToPlaySection == HOWTOPLAY_SECTIONS.Main)
            {
                if (curButtonNum_forGameControllerArrow_howToPlay == -1)
                {
                    // Each How To Play target puts the arrow above the button by 30% of its
                    // graphic height, or 53% for the subpage arrows. The z is fixed for the back
                    // button and copied from the button otherwise. The chosen button is stored for
                    // select presses.
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonSlideOffHowToPlay.transform.position.x, buttonSlideOffHowToPlay.transform.position.y, -96.1f);
                    newGameControllerArrowPosition.y += buttonSlideOffHowToPlay.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.3f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonSlideOffHowToPlay;
                }
                else if (curButtonNum_forGameControllerArrow_howToPlay == 0)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonTheStudio.transform.position.x, buttonTheStudio.transform.position.y, buttonTheStudio.transform.position.z);
                    newGameControllerArrowPosition.y += buttonTheStudio.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.3f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonTheStudio;
                }
                else if (curButtonNum_forGameControllerArrow_howToPlay == 1)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonTheGlory.transform.position.x, buttonTheGlory.transform.position.y, buttonTheGlory.transform.position.z);
                    newGameControllerArrowPosition.y += buttonTheGlory.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.3f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonTheGlory;
                }
                else if (curButtonNum_forGameControllerArrow_howToPlay == 2)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonPaintingTips.transform.position.x, buttonPaintingTips.transform.position.y, buttonPaintingTips.transform.position.z);
                    newGameControllerArrowPosition.y += buttonPaintingTips.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.3f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonPaintingTips;

                }
            }

            else
            {
                if (curButtonNum_forGameControllerArrow_howToPlay == -1)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonSlideOffHowToPlay.transform.position.x, buttonSlideOffHowToPlay.transform.position.y, -96f);
                    newGameControllerArrowPosition.y += buttonSlideOffHowToPlay.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>().GetUntrimmedBounds().size.y * 0.3f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonSlideOffHowToPlay;
                }
                else if (curButtonNum_forGameControllerArrow_howToPlay == 0)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonSubpageBackward.transform.position.x, buttonSubpageBackward.transform.position.y, buttonSubpageBackward.transform.position.z);
                    newGameControllerArrowPosition.y += buttonSubpageBackward.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.53f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonSubpageBackward;
                }
                else if (curButtonNum_forGameControllerArrow_howToPlay == 1)
                {
                    Vector3 newGameControllerArrowPosition = new Vector3(buttonSubpageForward.transform.position.x, buttonSubpageForward.transform.position.y, buttonSubpageForward.transform.position.z);
                    newGameControllerArrowPosition.y += buttonSubpageForward.transform.Find("ButtonGraphic").GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.53f;
                    gameControllerArrow_howToPlayAndOptions.transform.position = newGameControllerArrowPosition;
                    buttonArrowIsCurrentyOver_howToPlay = buttonSubpageForward;
                }
            }
        }
    }


    public void Update_AlternateButtonInput()
    {
        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
        {
            return;
        }
        // Everything below, the Escape key included, is read only in controller mode and only
        // while no rebinding is waiting.
        if (ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
        {
            return;
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress)
        {
            return;
        }






        // A select press, or Space, clicks whatever the arrow is over on the current screen.
        if (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
        {

            if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay)
            {
                buttonArrowIsCurrentyOver_howToPlay.GetComponent<tk2dUIItem>().SimulateClick();
            }
            else if (whatsOnScreen == MAINMENUONSCREEN.Options || whatsOnScreen == MAINMENUONSCREEN.RebindControls || whatsOnScreen == MAINMENUONSCREEN.WorkshopPlaque)
            {
                GameObject buttonArrowIsCurrentyOverInOptionsMenu = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y];


                //We need to see if the collider is also enabled on the Game Controller sprite - this is our flag that all is OK to click
                bool allOK = true;
                // Clicking only happens when every BoxCollider under the target is enabled and the
                // plaque arrow is showing. A button disabled by its plaque is not clicked.
                BoxCollider[] boxColliderList = buttonArrowIsCurrentyOverInOptionsMenu.GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < boxColliderList.Length; i++)
                {
                    BoxCollider b = boxColliderList[i];
                    if (!b.enabled)
                    {
                        allOK = false;
                    }
                }

                if (!gameControllerArrow_howToPlayAndOptions.activeSelf)
                {
                    allOK = false;
                }


                if (allOK)
                {
                    //if it's a regular button
                    if (buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIItem>() != null)
                    {

                        if (buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIItem>().enabled)
                        {
                            buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIItem>().SimulateClick();
                        }
                    }
                    //it's a toggle button
                    else if (buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIToggleButton>() != null)
                    {

                        if (buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIToggleButton>().enabled)
                        {
                            buttonArrowIsCurrentyOverInOptionsMenu.GetComponent<tk2dUIToggleButton>().ZalvozoSimulateClick();

                        }
                    }
                }


            }
            else if (whatsOnScreen == MAINMENUONSCREEN.Main)
            {
                if (buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().enabled)
                {
                    buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
                }
            }
        }


        // The back action counts on release, as does Escape, so holding the button fires once.
        bool buttonWasPressed = false;
        if (playerActionsZalvozo.Back.WasReleased)
        {
            buttonWasPressed = true;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            buttonWasPressed = true;
        }



        if (buttonWasPressed)
        {
            // When the flag is set, this release only clears it and is not acted on, so a back
            // press carried over from another scene does not also close something here.
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown)
            {
                //the B button can get pressed in rapid succession from the Halls and it can cause problems
                //so we want to force the delay making the button could only work after the OS thinks the button is not being held down anymore
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
                return;
            }

            Fire2ButtonWasPressed();
        }
    }

    private void Fire2ButtonWasPressed()
    {
        // These are separate ifs. whatsOnScreen changes only in the _pt2 callbacks, so at most one
        // branch matches per press.
        if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay)
        {
            buttonSlideOffHowToPlay.GetComponent<tk2dUIItem>().SimulateClick();
        }

        if (whatsOnScreen == MAINMENUONSCREEN.Options)
        {
            MasterAudio.PlaySound("buttonA6");
            SlideOffOptions();
        }

        if (whatsOnScreen == MAINMENUONSCREEN.RebindControls)
        {
            MasterAudio.PlaySound("buttonA6");
            SlideOffRebindControlsMenu();
        }

    }



    //RatePiB
    public void RatePiB_ClickedOnRate()
    {
        // Storing 1 ends the rating prompt for good, whether the player rates or declines. This
        // button then opens the store page for the configured store identifier.
        PlayerPrefs.SetInt("ratepib", 1);
        NPBinding.Utility.OpenStoreLink(VoxelBusters.NativePlugins.NPSettings.Application.StoreIdentifier);
        ratePiBStuff.SetActive(false);
    }

    //RatePiB
    public void RatePiB_ClickedOnNo()
    {
        PlayerPrefs.SetInt("ratepib", 1);
        ratePiBStuff.SetActive(false);
    }


    /// <summary>
    /// Shows or hides the arrow that belongs to the current screen, the plaque arrow or the main
    /// one, then re-places it so it is correct the moment it appears.
    /// </summary>
    void DeviceInputChanged(bool showGameControllerStuff)
    {
        if (whatsOnScreen == MAINMENUONSCREEN.HowToPlay || whatsOnScreen == MAINMENUONSCREEN.Options || whatsOnScreen == MAINMENUONSCREEN.RebindControls || whatsOnScreen == MAINMENUONSCREEN.WorkshopPlaque)
        {
            if (gameControllerArrow_howToPlayAndOptions != null)
            {
                gameControllerArrow_howToPlayAndOptions.SetActive(showGameControllerStuff);
                PositionGameControllerArrowOverButtons(false);
            }
        }
        else
        {
            if (gameControllerArrow != null)
            {
                gameControllerArrow.SetActive(showGameControllerStuff);
                PositionGameControllerArrowOverButtons(false);
            }
        }
    }


}
