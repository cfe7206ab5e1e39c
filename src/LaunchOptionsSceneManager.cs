/*
 * Runs the launch options scene, where the player picks resolution and display settings before the
 * game proper loads, using either the mouse or a game controller. Start wires up the controller
 * events, fills a 2-by-4 grid of selectable objects, starts the bouncing arrow tween and detects a
 * controller. Stick moves arrive through MoveGameControllerStick, which steps arrowIndex through
 * that grid and places the arrow, while Update polls the select action and clicks whatever the
 * arrow points at. ClickedPlay applies the chosen resolution and leaves the scene, and OnDisable
 * removes the event handlers that Start added.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class LaunchOptionsSceneManager : MonoBehaviour
{
    // Public member data

    public GameObject launchOptionsPlaque;
    public GameObject backgroundSprite;

    public OptionsMenuScript optionsMenuScript;

    public GameObject buttonPlay;
    public GameObject checkbox_enableGamecontroller;
    public GameObject checkbox_restrictMouseToXorY;
    public GameObject checkbox_fullscreen;
    public GameObject buttonLeftResolution;
    public GameObject buttonRightResolution;

    public GameObject gameControllerArrow;
    public GameObject gameControllerArrowSprite;

    // Private member data

    PlayerActionsZalvozo playerActionsZalvozo;

    // 2 columns
    //      left spot for play button
    //      right spot for resolution stuff
    // 4 rows
    //      play/resolution
    //      checkboxes
    //      slider
    //      model

    GameObject[,] arrowOverGameObjects = new GameObject[2, 4];

    /// <summary>
    /// Cursor into arrowOverGameObjects, with x as the column (0 to 1) and y as the row (0 to 3);
    /// it starts on the play button at [0,0].
    /// </summary>
    Vector2 arrowIndex = new Vector2(0, 0);

    // Use this for initialization
    void Start()
    {
        playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;

        Debug.Log("----------LaunchOptions scene");

        // Touching Inst only obtains the persistent event singleton before its static events are
        // hooked up below.
        ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();
        ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
        ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;

        // left column

        arrowOverGameObjects[0, 0] = buttonPlay;
        // Only five grid cells are filled, and every other cell stays null;
        // MoveGameControllerStick relies on those nulls to refuse a move into an empty cell.
        arrowOverGameObjects[0, 1] = checkbox_restrictMouseToXorY;
        arrowOverGameObjects[0, 2] = checkbox_fullscreen;

        // right column

        arrowOverGameObjects[0, 3] = buttonLeftResolution;
        arrowOverGameObjects[1, 3] = buttonRightResolution;

        // Game controller stuff
        DOTween.To
        (
            () => { return gameControllerArrowSprite.transform.localPosition; },
            v => { gameControllerArrowSprite.transform.localPosition = v; },
            new Vector3(3.125f + 0.275f, 0, 0),
            0.25f
        ).SetRelative().SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutExpo).Play();

        // Called with NONE, the index is left at (0,0), so this only places the arrow over the
        // play button.
        MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0, 0);

        CheckForGameController();

        launchOptionsPlaque.SetActive(true);

        // Passes null for the argument so the options menu prepares its controls without a caller
        // context.
        optionsMenuScript.DoThisStuffJustBeforeOptionsMenuSlidesOn(null);
    }

    // Update is called once per frame
    void Update()
    {
        Update_AlternateButtonInput();
    }

    void OnDisable()
    {
        ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
        ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
    }

    // Event response functions

    public void ClickedPlay()
    {
        // Records under this key that the launch options were completed.
        PlayerPrefs.SetInt("launchOptionsSceneDone", 1);

        gameControllerArrow.SetActive(false);

        // The scene change runs as a coroutine because it must wait frames after the resolution is
        // set.
        StartCoroutine(DoResolutionChange());
    }

    public IEnumerator DoResolutionChange()
    {
        // Reads the resolution and fullscreen state that the options menu currently has selected,
        // so the toggle, not the checkbox here, decides fullscreen.
        Resolution aResolution = optionsMenuScript.screenResolutionsList[optionsMenuScript.screenResolutionsArrayIndex];
        bool doFullScreen = optionsMenuScript.checkbox_Fullscreen.GetComponent<tk2dUIToggleControl>().IsOn;

        Screen.SetResolution(aResolution.width, aResolution.height, doFullScreen);

        launchOptionsPlaque.SetActive(false);
        backgroundSprite.SetActive(false);

        // Screen.SetResolution does not take effect within the current frame, so two frames pass
        // before the tk2d setup and scene change run.
        yield return null;
        yield return null;

        GlobalStuffManager.Inst.SetTk2d_1X2X4X();
        GlobalStuffManager.Inst.GoToSceneAfterFirstLoadedScene();
    }

    public void CheckForGameController()
    {
        // A device count above one is taken to mean a controller is present; the choice is saved
        // to PlayerPrefs in both branches.
        if (InControl.InputManager.Devices.Count > 1)
        {
            gameControllerArrow.SetActive(true);

            GlobalStuffManager.Inst.useGameController = true;

            GlobalStuffManager.Inst.Save_PlayerPrefs_UseGameController();

            GlobalStuffManager.Inst.useGameController = true;

            checkbox_enableGamecontroller.GetComponent<tk2dUIToggleControl>().IsOn = true;

            GlobalStuffManager.Inst.Save_PlayerPrefs_UseGameController();
        }
        else
        {
            gameControllerArrow.SetActive(false);

            GlobalStuffManager.Inst.useGameController = false;

            GlobalStuffManager.Inst.Save_PlayerPrefs_UseGameController();
        }
    }

    // ----- ----- Person pressed game controller stick

    public void MoveGameControllerStick
    (
            GameplayCommonStuff.InputMoveDirections moveType,
            float xAxisVal,
            float yAxisVal
    )
    {
        // While inputs are disabled, stick moves neither change the index nor move the arrow.
        if (GlobalStuffManager.Inst.inputsEnabled == false)
        {
            return;
        }

        Vector2 oldArrowIndex = new Vector2(arrowIndex.x, arrowIndex.y);

        // Every object in the grid must carry ZalvozoButtonExtraStuff for horizontal or vertical
        // moves, because its link vectors are read here.
        ZalvozoButtonExtraStuff currOption = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

        if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
        {
            if (xAxisVal > 0)
            {
                // Each link is an offset added to the index, so a link of (1,0) from [0,3] reaches
                // [1,3], the right resolution button.
                arrowIndex += currOption.linkToButton_right;
            }
            else if (xAxisVal < 0)
            {
                arrowIndex += currOption.linkToButton_left;
            }
        }
        else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
        {
            if (yAxisVal > 0)
            {
                arrowIndex += currOption.linkToButton_up;
            }
            else if (yAxisVal < 0)
            {
                arrowIndex += currOption.linkToButton_down;
            }
        }

        // Clamping keeps the index inside the array: an up link of (0,-1) at row 0 leaves y at 0
        // instead of going out of bounds.
        arrowIndex.x = Mathf.Clamp(arrowIndex.x, 0, 1);
        arrowIndex.y = Mathf.Clamp(arrowIndex.y, 0, 3);

        // A move that lands on an empty cell, such as (1,0) from [0,0], is undone below, so the
        // arrow stays where it was.
        if (arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y] != null)
        {
            // Rows 0 and 3 hold the wide buttons, so the arrow turns -90 degrees and sits above
            // them: 4 units left and 50 up, or 60 up on row 0.
            if (arrowIndex.y == 0 || arrowIndex.y == 3)
            {
                gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, -90);

                Vector3 thePos = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].transform.position;
                thePos.x -= 4;
                thePos.y += (57 - 7);

                if (arrowIndex.y == 0)
                {
                    thePos.y += 10;
                }

                gameControllerArrow.transform.position = thePos;
                // The world position places the arrow in x and y, then the local z is overwritten
                // with -9.45 so its depth in the parent is fixed whatever the button's depth.
                gameControllerArrow.transform.localPosition = new Vector3(gameControllerArrow.transform.localPosition.x, gameControllerArrow.transform.localPosition.y, -(17.4f - 7.95f));
            }
            else
            {
                // Checkbox rows keep the arrow unrotated to their left, 68 units left and 4 down,
                // at local z -2.0.
                gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 0);

                Vector3 thePos = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].transform.position;
                thePos.x -= (80 - 12);
                thePos.y -= 4;
                gameControllerArrow.transform.position = thePos;
                gameControllerArrow.transform.localPosition = new Vector3(gameControllerArrow.transform.localPosition.x, gameControllerArrow.transform.localPosition.y, -(10.3f - 8.3f));
            }
        }
        else
        {
            arrowIndex = oldArrowIndex;
        }
    }

    public void Update_AlternateButtonInput()
    {
        if (GlobalStuffManager.Inst.inputsEnabled == false)
        {
            return;
        }

        // Presses are ignored unless the game controller input mode is on.
        if (ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
        {
            return;
        }

        // Only one press per WasPressed frame clicks the object under the arrow.
        if (playerActionsZalvozo.SelectOrPaint.WasPressed)
        {
            GameObject theGuy = arrowOverGameObjects[(int)arrowIndex.x, (int)arrowIndex.y];

            bool allSubBoxCollidersAreEnabled = true;


            // Without includeInactive, only colliders on active objects are gathered, including
            // the object's own; with none found the flag stays true.
            Component[] boxColliders = theGuy.GetComponentsInChildren(typeof(BoxCollider));

            for (int i = 0; i < boxColliders.Length; i++)
            {
                BoxCollider aBoxCollider = (BoxCollider)boxColliders[i];

                // Lock checkboxes

                if (aBoxCollider.enabled == false)
                {
                    allSubBoxCollidersAreEnabled = false;
                }
            }

            // One disabled collider anywhere in the object blocks the click.
            if (allSubBoxCollidersAreEnabled == true)
            {
                // A tk2dUIItem is preferred; the toggle button is clicked only when no tk2dUIItem
                // exists, and an object with neither is ignored.
                if (theGuy.GetComponent<tk2dUIItem>() != null)
                {
                    if (theGuy.GetComponent<tk2dUIItem>().enabled == true)
                    {
                        theGuy.GetComponent<tk2dUIItem>().SimulateClick();
                    }
                }
                else if (theGuy.GetComponent<tk2dUIToggleButton>() != null)
                {
                    if (theGuy.GetComponent<tk2dUIToggleButton>().enabled == true)
                    {
                        theGuy.GetComponent<tk2dUIToggleButton>().ZalvozoSimulateClick();
                    }
                }
            }
        }
    }

    void DeviceInputChanged(bool showGameControllerStuff)
    {
        // Unity's null check also covers an arrow that has been destroyed.
        if (gameControllerArrow != null)
        {
            gameControllerArrow.SetActive(showGameControllerStuff);
        }
    }
}
