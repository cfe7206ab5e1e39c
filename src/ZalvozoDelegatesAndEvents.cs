/*
 * Persistent singleton that turns controller stick input into first-move and repeat-move events,
 * raises an event when the screen size changes, and switches the game between controller and mouse
 * input. Each Update polls the stick only when GlobalStuffManager.useGameController is on, then
 * compares the screen size with the last one seen, then checks for an input-device switch.
 * Switching to the controller goes through the TransToGameController state and takes effect after
 * transTime through Invoke, while switching to the mouse happens at once. Both paths write
 * useGameController back to GlobalStuffManager and save it.
 */
using System;
using DarkTonic.MasterAudio;
using PixelCrushers;
using UnityEngine;
using InControl;

public class ZalvozoDelegatesAndEvents : ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>
{
    /// <summary>
    /// The two Trans values mark a switch that has already started, so that the per-frame checks do
    /// not start it again.
    /// </summary>
    public enum INPUTDEVICESTATES
    {
        UseGameController,
        Mouse,
        TransToGameController,
        TransToMouse
    }

    public delegate void GameControllerStickMove_EventHandler(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal);

    public delegate void ScreenOrientationChange_EventHandler();

    public delegate void DeviceInputChange_EventHandler(bool showGameControllerStuff);

    private PlayerActionsZalvozo playerActionsZalvozo;

    /// <summary>
    /// Time the last repeat move fired; repeat events are spaced by comparing Time.time against it.
    /// </summary>
    public float inputAxisRepeatMove_startTime;

    /// <summary>
    /// Time the stick first left the dead zone. Zero means the stick is at rest, and that is how
    /// the next push is recognised as a first move.
    /// </summary>
    public float inputAxisOn_startTime;

    /// <summary>
    /// Seconds between repeat events when the global repeat mode is GridcelCursor.
    /// </summary>
    private float moveDelaySpeed_gridCelCursor = 0.15f;

    /// <summary>
    /// Seconds between repeat events in any other repeat mode.
    /// </summary>
    private float moveDelaySpeed_MenuArrow = 0.22f;

    private float currentScreenPixelWidth;

    /// <summary>
    /// Seconds between starting a controller switch and SetGameControllerAsInputMode running.
    /// </summary>
    public float transTime = 0.55f;

    private float lastScreenPixelWidth;

    private float currentScreenPixelHeight;

    private float lastScreenPixelHeight;

    /// <summary>
    /// Only a starting value; Start overwrites it from GlobalStuffManager.useGameController.
    /// </summary>
    public INPUTDEVICESTATES inputModeState = INPUTDEVICESTATES.Mouse;

    protected ZalvozoDelegatesAndEvents()
    {
    }

    /// <summary>
    /// The events are static, so subscribers attach to the class rather than to the singleton
    /// instance.
    /// </summary>
    public static event GameControllerStickMove_EventHandler onGameControllerFirstMove;

    public static event GameControllerStickMove_EventHandler onGameControllerRepeatMoves;

    public static event ScreenOrientationChange_EventHandler onScreenOrientationChange;

    public static event DeviceInputChange_EventHandler onDeviceInputChange;

    private void Awake()
    {
        // Depends on GlobalStuffManager already existing, because the action set is taken from it
        // rather than created here.
        playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
        InputManager.OnDeviceAttached += DoStuffWhenControllerIsFirstAttached;
    }

    /// <summary>
    /// Cancelling both Invokes stops a pending delayed switch from running after this component is
    /// disabled. The attach handler is removed here to balance the subscription made in Awake.
    /// </summary>
    private void OnDisable()
    {
        InputManager.OnDeviceAttached -= DoStuffWhenControllerIsFirstAttached;
        CancelInvoke("SetGameControllerAsInputMode");
        CancelInvoke("SetMouseAsInputMode");
    }

    private void Start()
    {
        // Current and last sizes start out equal, so no orientation event fires on the first
        // frame.
        currentScreenPixelWidth = UnityEngine.Screen.width;
        lastScreenPixelWidth = UnityEngine.Screen.width;
        currentScreenPixelHeight = UnityEngine.Screen.height;
        lastScreenPixelHeight = UnityEngine.Screen.height;
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            inputModeState = INPUTDEVICESTATES.UseGameController;
        }
        else
        {
            inputModeState = INPUTDEVICESTATES.Mouse;
        }
    }

    private void Update()
    {
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            UpdateGameControllerStickInput();
        }
        currentScreenPixelWidth = UnityEngine.Screen.width;
        currentScreenPixelHeight = UnityEngine.Screen.height;
        // Any change in either dimension counts, not only a rotation. For example, going from
        // 1024x768 to 768x1024 fires the event once, and the last-seen values are updated so it
        // does not fire again next frame.
        if (((Math.Abs(currentScreenPixelWidth - lastScreenPixelWidth) > 0f) || (Math.Abs(currentScreenPixelHeight - lastScreenPixelHeight) > 0f)))
        {
            lastScreenPixelWidth = currentScreenPixelWidth;
            lastScreenPixelHeight = currentScreenPixelHeight;
            ScreenOrientationChanged();
        }
        CheckAndHandleDeviceInputSwitch();
    }

    /// <summary>
    /// Reads the Move action each frame. The first frame the stick leaves the 0.3 dead zone on
    /// either axis raises both events. While the stick is held, repeat events fire whenever the
    /// mode's delay has passed. Nothing is read or fired while GlobalStuffManager.inputsEnabled is
    /// false.
    /// </summary>
    private void UpdateGameControllerStickInput()
    {
        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
        {
            return;
        }
        float deadZone = 0.3f;
        float xAxisVal = playerActionsZalvozo.Move.Value.x;
        float xAxisAbs = Mathf.Abs(xAxisVal);
        float yAxisVal = playerActionsZalvozo.Move.Value.y;
        float yAxisAbs = Mathf.Abs(yAxisVal);
        bool stickIsPushed = false;
        if (xAxisAbs > deadZone)
        {
            stickIsPushed = true;
        }
        if (((!stickIsPushed) && (yAxisAbs > deadZone)))
        {
            stickIsPushed = true;
        }
        // Equal axis magnitudes, as at exact rest, leave NONE. Only a released stick resets the idle
        // marker at the end.
        GameplayCommonStuff.InputMoveDirections moveType = GameplayCommonStuff.InputMoveDirections.NONE;
        // The larger axis magnitude sets the direction. For example, x = 0.8 and y = -0.5 gives
        // HORIZONTAL.
        if (xAxisAbs > yAxisAbs)
        {
            moveType = GameplayCommonStuff.InputMoveDirections.HORIZONTAL;
        }
        else if (yAxisAbs > xAxisAbs)
        {
            moveType = GameplayCommonStuff.InputMoveDirections.VERTICAL;
        }
        bool isFirstMove = false;
        // On the first pushed frame both timers are set to now, so the repeat delay is measured
        // from this first move.
        if ((stickIsPushed && (inputAxisOn_startTime == 0f)))
        {
            inputAxisOn_startTime = UnityEngine.Time.time;
            inputAxisRepeatMove_startTime = UnityEngine.Time.time;
            isFirstMove = true;
        }
        if ((stickIsPushed && (inputAxisOn_startTime > 0f)))
        {
            // On the first move, repeat listeners are also called, so they get an immediate step
            // without waiting for the delay.
            if (isFirstMove)
            {
                if (onGameControllerFirstMove != null)
                {
                    onGameControllerFirstMove(moveType, xAxisVal, yAxisVal);
                }
                if (onGameControllerRepeatMoves != null)
                {
                    onGameControllerRepeatMoves(moveType, xAxisVal, yAxisVal);
                }
            }
            // On the first frame this difference is zero, so no second repeat fires in the same
            // frame.
            float timeSinceLastMove = UnityEngine.Time.time - inputAxisRepeatMove_startTime;
            float speed;
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.gameControllerRepeatMovesMode == GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.GridcelCursor)
            {
                speed = moveDelaySpeed_gridCelCursor;
            }
            else
            {
                speed = moveDelaySpeed_MenuArrow;
            }
            // MoveFaster shortens the delay and forces HORIZONTALANDVERTICAL for repeat events
            // only. In GridcelCursor mode, for example, the delay becomes 0.15 × 0.23 = 0.0345 s.
            // The first-move events above have already fired with the dominant axis.
            if (playerActionsZalvozo.MoveFaster.IsPressed)
            {
                speed *= 0.23f;
                moveType = GameplayCommonStuff.InputMoveDirections.HORIZONTALANDVERTICAL;
            }
            // Repeats are checked once per frame, so at 60 fps a 0.15 s delay gives a repeat
            // roughly every 9 to 10 frames.
            if (timeSinceLastMove >= speed)
            {
                inputAxisRepeatMove_startTime = UnityEngine.Time.time;
                if (onGameControllerRepeatMoves != null)
                {
                    onGameControllerRepeatMoves(moveType, xAxisVal, yAxisVal);
                }
            }
        }
        if (!stickIsPushed)
        {
            inputAxisOn_startTime = 0f;
        }
    }

    /// <summary>
    /// Logs the scene name and notifies orientation subscribers whenever the screen width or height
    /// has changed.
    /// </summary>
    private void ScreenOrientationChanged()
    {
        Debug.Log("----------ScreenOrientation has changed in scene " + Application.loadedLevelName);
        if (onScreenOrientationChange != null)
        {
            onScreenOrientationChange();
        }
    }

    /// <summary>
    /// Runs every frame. In mouse mode it watches controller actions to decide on a switch to the
    /// controller. In controller mode it watches mouse movement or the left button to decide on a
    /// switch to the mouse.
    /// </summary>
    public void CheckAndHandleDeviceInputSwitch()
    {
        // In the gameplay scene with the virtual gamepad on, the global virtual-gamepad settings
        // are applied again every frame.
        if ((ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad && (Application.loadedLevel == (int)Scenes.Gameplay_tk2d)))
        {
            ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetGlobalStuffForVirtualGamepad();
        }
        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            // While waiting for a control reassignment in the main menu or gameplay, returning here keeps that
            // key or button press from switching input mode.
            if (((Application.loadedLevel == (int)Scenes.MainMenu_tk2d) || (Application.loadedLevel == (int)Scenes.Gameplay_tk2d)))
            {
                if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress)
                {
                    return;
                }
            }
            // The change-player scene requires a ChangePlayersManager object. While adding a player, any active
            // device other than "None" or "Zalvozo Keyboard Mappings" switches to controller without a
            // button change, and the general check below is skipped.
            if (Application.loadedLevel == (int)Scenes.ChangePlayer_tk2d)
            {
                GameObject changePlayersManagerObject = UnityEngine.GameObject.Find("ChangePlayersManager");
                ChangePlayersManager changePlayersManager = changePlayersManagerObject.GetComponent<ChangePlayersManager>();
                if ((changePlayersManager.changePlayerState == ChangePlayersManager.CHANGEPLAYERSTATES.AddNewPlayer))
                {
                    if (((InputManager.ActiveDevice.Name == "None") || (InputManager.ActiveDevice.Name == "Zalvozo Keyboard Mappings")))
                    {
                        return;
                    }
                    if ((inputModeState != INPUTDEVICESTATES.TransToGameController))
                    {
                        StartTransitionToUseGameController();
                    }
                    return;
                }
            }
            // A change on any one of the four actions starts the switch. The guard keeps a switch
            // that is already pending from being restarted and its timer from being reset.
            if (((((playerActionsZalvozo.SelectOrPaint.HasChanged || playerActionsZalvozo.Back.HasChanged) || playerActionsZalvozo.PlaceX.HasChanged) || playerActionsZalvozo.Move.HasChanged) && (inputModeState != INPUTDEVICESTATES.TransToGameController)))
            {
                StartTransitionToUseGameController();
            }
        }
        else if (((((Input.GetAxis("Mouse X") < 0f) || (Input.GetAxis("Mouse X") > 0f)) || (Input.GetAxis("Mouse Y") < 0f)) || (Input.GetAxis("Mouse Y") > 0f)) || Input.GetMouseButton(0))
        {
            if ((inputModeState != INPUTDEVICESTATES.TransToMouse))
            {
                StartTransitionToMouse();
            }
        }
    }

    /// <summary>
    /// Only writes a log line with the current scene name.
    /// </summary>
    private void DeviceInputChanged()
    {
        UnityEngine.Debug.Log("----------Device Input changed in scene " + Application.loadedLevelName);
    }

    /// <summary>
    /// The state changes and the cursor is hidden at once, but useGameController stays false until
    /// the Invoke fires. During that wait the mouse branch is not checked, and the guard blocks any
    /// restart.
    /// </summary>
    public void StartTransitionToUseGameController()
    {
        MonoBehaviour.print("--Switching input to GAME CONTROLLER");
        inputModeState = INPUTDEVICESTATES.TransToGameController;
        UnityEngine.Screen.showCursor = false;
        Invoke("SetGameControllerAsInputMode", transTime);
    }

    /// <summary>
    /// Completes the controller switch: hides the cursor, saves the flag through
    /// GlobalStuffManager, then tells subscribers to show controller UI by passing true.
    /// </summary>
    public void SetGameControllerAsInputMode()
    {
        UnityEngine.Screen.showCursor = false;
        inputModeState = INPUTDEVICESTATES.UseGameController;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController = true;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseGameController();
        if (onDeviceInputChange != null)
        {
            onDeviceInputChange(true);
        }
    }

    /// <summary>
    /// No delay is used here. The mode is set and saved first, then subscribers are sent false.
    /// </summary>
    public void StartTransitionToMouse()
    {
        MonoBehaviour.print("--Switching input to MOUSE");
        UnityEngine.Screen.showCursor = true;
        SetMouseAsInputMode();
        if (onDeviceInputChange != null)
        {
            onDeviceInputChange(false);
        }
    }

    public void SetMouseAsInputMode()
    {
        inputModeState = INPUTDEVICESTATES.Mouse;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController = false;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseGameController();
    }

    /// <summary>
    /// Called by InControl whenever a device attaches. It plays a chime unless the global isAFireTv
    /// flag is set, then switches to controller mode straight away without the transTime delay.
    /// </summary>
    public void DoStuffWhenControllerIsFirstAttached(InputDevice theInputDevice)
    {
        bool playChime = true;
        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.isAFireTv)
        {
            playChime = false;
        }
        if (playChime)
        {
            MasterAudio.PlaySound("simple_chime");
        }
        SetGameControllerAsInputMode();
    }

    public void DoNothing()
    {
    }
}
