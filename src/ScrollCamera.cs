/*
 * Scrolls the level-select camera horizontally with a momentum model: scroll-wheel notches and
 * mouse drags add momentum in a chosen direction, and each frame the camera moves by momentum
 * times frame time, is clamped between the two border X values, and loses momentum to friction.
 * Input runs only while global inputs are enabled and, unless forced, while the level-select
 * manager is in its normal scrolling state. With a game controller, a stick push past a dead zone
 * steps an arrow to the neighbouring painting and tweens the camera toward it, blocking further
 * steps until that tween completes.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ScrollCamera : MonoBehaviour
{
    //The two 'border' variables are the X values for the screen borders, clamping the screen to only read painting/etc.
    public float border_leftScroll;
    public float border_rightScroll;

    public GameObject gameControllerArrow;

    private LevelSelectManager levelSelectManager;
    private tk2dCamera myTk2dCamera;
    private PlayerActionsZalvozo playerActionsZalvozo;

    /// <summary>
    /// An X of -999 means no drag is in progress; the first held frame records the position and
    /// returns without moving the camera.
    /// </summary>
    private Vector3 firstClickPos = new Vector3(-999f, -999f, 0);
    private Vector3 prevFrameClickPos = new Vector3(-999f, -999f, 0);
    /// <summary>
    /// Drag distance in one frame that maps to a full momentum add; recomputed from screen width on
    /// every drag frame.
    /// </summary>
    private float maxLengthForPanDrag;

    private float frictionNum = 500f;
    private float frictionPercent = .91f;
    
    /// <summary>
    /// Sign of the translation, +1 or -1; momentum stays non-negative, so direction is kept here,
    /// and while it is still 0 nothing moves.
    /// </summary>
    private float leftOrRightDir;
    private float scrollAmount;
    private float maxScrollSpeed = 500f;
    public float momentum;

    public float tempFloat;
    public float tempFloat2;
    public float tempFloat3;
    public float tempFloat4;
    public float tempFloat5;
    public float tempFloat9;

    /// <summary>
    /// Camera X from before the last frame's move, used to tell which way the camera went last
    /// frame.
    /// </summary>
    private float prevFrameCameraXPos;

    /// <summary>
    /// SCROLLING while a controller-driven tween is moving the camera, so no second step starts.
    /// </summary>
    private enum GAMECONTROLLER_SCROLLSTATES
    {
        NONE,
        SCROLLING
    }
    private GAMECONTROLLER_SCROLLSTATES gamecontrollerScrollState;

    void Awake()
    {
        // Needs a scene object named LevelSelectManager; if Find returns null, GetComponent
        // throws.
        levelSelectManager = GameObject.Find("LevelSelectManager").GetComponent<LevelSelectManager>();

        myTk2dCamera = gameObject.GetComponent<tk2dCamera>();

        playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

        // These replace the field initializers, so friction removes deltaTime * 1500 * .88 = 1320
        // momentum per second and momentum is capped at 1400 after each frame.
        frictionNum = 1500f;
        frictionPercent = .88f;
        maxScrollSpeed = 1400f;
    }

    void OnEnable()
    {
        // OnDisable clears the manager, so re-enabling looks it up again.
        if (levelSelectManager == null)
        {
            levelSelectManager = GameObject.Find("LevelSelectManager").GetComponent<LevelSelectManager>();
        }
    }

    void OnDisable()
    {
        levelSelectManager = null;

    }

    // Use this for initialization
    void Start()
    {
        prevFrameCameraXPos = myTk2dCamera.camera.transform.position.x;
    }

    void Update()
    {
        UpdateInput(false);
    }

    /// <summary>
    /// forceUpdate lets a caller run scrolling even when the level-select state is not
    /// NORMALSCROLLING; Update passes false.
    /// </summary>
    public void UpdateInput(bool forceUpdate)
    {
        if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
        {
            return;
        }

        // Sign of last frame's camera movement: 1 right, -1 left, 0 still. A drag against this
        // direction brakes instead of accelerating.
        float direction_prevFrame_to_curFrame = 0;
        if (transform.position.x - prevFrameCameraXPos > 0)
        {
            direction_prevFrame_to_curFrame = 1f;
        }
        else if (transform.position.x - prevFrameCameraXPos < 0)
        {
            direction_prevFrame_to_curFrame = -1f;
        }



        if (levelSelectManager.levelSelectState != LevelSelectCommonStuff.LevelSelectStates.NORMALSCROLLING && forceUpdate == false)
        {
            //no scrolling while the paintings are scaling up
            return;
        }


        // Mouse input counts only while the pointer is inside the window; the controller and the
        // move step below run regardless.
        Rect screenRectToChecAgainst = new Rect(0, 0, Screen.width, Screen.height);
        if (screenRectToChecAgainst.Contains(Input.mousePosition))
        {
            //scroll wheel
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                if (leftOrRightDir == 1)
                {
                    momentum = 0;
                }

                leftOrRightDir = -1f;
                momentum += 160f;
                momentum = Mathf.Clamp(momentum, 0f, 3000f);
            }
            if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                if (leftOrRightDir == -1)
                {
                    momentum = 0;
                }

                leftOrRightDir = 1f;

                momentum += 160f;
                momentum = Mathf.Clamp(momentum, 0f, 3000f);
            }

            //drag check
            if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
            {
                if (firstClickPos.x == -999f)
                {
                    firstClickPos = Input.mousePosition;
                    prevFrameClickPos = Input.mousePosition;

                    // Returning here also skips this frame's translation and friction.
                    return;
                }

                // Horizontal mouse movement in pixels since the last frame.
                float dragAmount = Input.mousePosition.x - prevFrameClickPos.x;

                maxLengthForPanDrag = Screen.width * .6f;
                float addNum = 2100f;
                //portrait
                if (Screen.height > Screen.width)
                {
                    maxLengthForPanDrag = Screen.width * .65f;
                    maxLengthForPanDrag = Screen.width * .45f;
                    addNum = 1050f;
                }

                if (maxLengthForPanDrag <= 0)
                {
                    maxLengthForPanDrag = 200f;
                }

                //right to left or left to right
                if (dragAmount < 0)
                {

                    dragAmount = Mathf.Clamp(Mathf.Abs(dragAmount), 0, maxLengthForPanDrag);

                    float myNum = (dragAmount / maxLengthForPanDrag);

                    leftOrRightDir = 1f;
                    if (direction_prevFrame_to_curFrame == 1 || direction_prevFrame_to_curFrame == 0)
                    {

                        momentum += (myNum * addNum);
                        momentum = Mathf.Clamp(momentum, 0f, 3000f);
                    }
                    else
                    {
                        leftOrRightDir = -1f;
                        momentum -= (myNum * (addNum)) * .9f;
                        momentum = Mathf.Clamp(momentum, 0f, 3000f);
                    }
                }
                else if (dragAmount > 0)
                {
                    dragAmount = Mathf.Clamp(Mathf.Abs(dragAmount), 0, maxLengthForPanDrag);

                    float myNum = (dragAmount / maxLengthForPanDrag);

                    leftOrRightDir = -1f;
                    if (direction_prevFrame_to_curFrame == -1 || direction_prevFrame_to_curFrame == 0)
                    {
                        momentum += (myNum * (addNum));
                        momentum = Mathf.Clamp(momentum, 0f, 3000f);
                    }
                    else
                    {
                        leftOrRightDir = 1f;
                        momentum -= (myNum * (addNum)) * .9f;
                        momentum = Mathf.Clamp(momentum, 0f, 3000f);
                    }
                }

                prevFrameClickPos = Input.mousePosition;
            }
            else
            {
                // Releasing both buttons ends the drag, so the next press starts fresh.
                firstClickPos.x = -999f;
                firstClickPos.y = -999f;
            }
        }

        if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
        {
            float myDeadZone = .300f;
            float direction = playerActionsZalvozo.Move.Value.x;
            float magnitude = Mathf.Abs(direction);
            if (magnitude > myDeadZone)
            {
                // Steps only when no controller tween is running and the bottom arrow state is
                // NONE, so a held stick repeats a step only after the previous tween finishes.
                if (gamecontrollerScrollState == GAMECONTROLLER_SCROLLSTATES.NONE 
                    && levelSelectManager.arrowBottomOfScreenState == LevelSelectManager.ArrowBottomOfScreenStates.NONE)
                {
                    MoveGameControllerArrowToNextPainting_and_scrollScreen(direction);
                }
            }
        }

        // Stored before moving, so the next frame compares against this frame's start and sees
        // this frame's move.
        prevFrameCameraXPos = transform.position.x;
        // Example at 60 fps: momentum 1400 moves the camera about 23.3 units, then friction takes
        // 22, leaving 1378.
        scrollAmount = momentum * Time.deltaTime;
        transform.Translate(leftOrRightDir * scrollAmount, 0, 0);
        // Hitting a border also zeroes momentum inside the clamp.
        transform.position = ClampThisPointToBorders(transform.position);
        momentum -= Time.deltaTime * frictionNum * frictionPercent;
        momentum = Mathf.Clamp(momentum, 0, maxScrollSpeed);
    }

    /// <summary>
    /// An out-of-range point becomes the border X with the camera's current Y and Z, not the
    /// point's, and momentum is zeroed as a side effect.
    /// </summary>
    private Vector3 ClampThisPointToBorders(Vector3 thePoint)
    {
        if (thePoint.x < border_leftScroll)
        {
            thePoint = new Vector3(border_leftScroll, transform.position.y, transform.position.z);
            momentum = 0;
        }
        if (thePoint.x > border_rightScroll)
        {
            thePoint = new Vector3(border_rightScroll, transform.position.y, transform.position.z);
            momentum = 0;
        }

        return thePoint;
    }

    ///////////////////////////////////////////////////////////////
    //called from LevelSelectManager
    public void SetScrollMomentumToZero()
    {
        momentum = 0;
    }


    ///////////////////////////////////////////////////////////////////
    /// For Game Controller Mode
    public void MoveGameControllerArrowToPictureframe(int theIndex)
    {

        // Places the arrow at the frame's X, 30 units below the bottom of its TitleLabel text, at
        // z -9, with rotation reset; the frame needs a child named TitleLabel.
        PictureframeClass thePictureframe = levelSelectManager.GetPictureframeByIndex(theIndex);
        GameObject titleGameObj = thePictureframe.transform.FindChild("TitleLabel").gameObject;
        tk2dTextMesh titleTk2dMesh = titleGameObj.GetComponent<tk2dTextMesh>();

        Vector3 aPos;
        aPos = new Vector3();
        aPos.x = thePictureframe.transform.position.x;
        aPos.y = titleTk2dMesh.renderer.bounds.min.y - 30;
        aPos.z = -9f; //CAN BE PROBLEMATIC in the future depending on bg item z scales
        gameControllerArrow.transform.position = aPos;
        gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 0);
    }


    //called from LevelSelectManager
    public void MoveGameControllerArrowToNextPainting_and_scrollScreen(float theHorizontalAxis)
    {
        // Steps the index one toward the stick's sign (zero counts as right), clamped to the
        // paintings list. At index 0 a left push gives -1, clamps back to 0, re-places the arrow
        // on the same painting and starts no tween.
        int newIndex = levelSelectManager.curPaintingIndex_forGameController;
        if (theHorizontalAxis < 0)
        {
            newIndex--;
        }
        else
        {
            newIndex++;
        }

        int clampedNewIndex = Mathf.Clamp(newIndex, 0, levelSelectManager.paintingsList.Count - 1);
        bool wasClampedFromClampMethod = false;
        if (newIndex != clampedNewIndex)
        {
            wasClampedFromClampMethod = true;
        }
        newIndex = clampedNewIndex;

        MoveGameControllerArrowToPictureframe(newIndex);
        levelSelectManager.curPaintingIndex_forGameController = newIndex;

        if (wasClampedFromClampMethod == false)
        {
            gamecontrollerScrollState = GAMECONTROLLER_SCROLLSTATES.SCROLLING;

            Rect aScreenExtents;
            aScreenExtents = new Rect();
            aScreenExtents = myTk2dCamera.ScreenExtents;

            PictureframeClass thePictureframe = levelSelectManager.GetPictureframeByIndex(newIndex);
            Vector3 myPos;
            // Target camera X is the frame's X minus half the camera's screen-extent width, then
            // clamped to the borders, which also zeroes momentum if it hits one.
            myPos = new Vector3(thePictureframe.transform.position.x - aScreenExtents.width*.5f,
                                base.gameObject.transform.position.y,
                                base.gameObject.transform.position.z);
            myPos = ClampThisPointToBorders(myPos);
            // A .35 s InOutQuad tween; the id lets DOTween look it up or kill it by id, and
            // OnComplete clears SCROLLING so the next stick step can start.
            var tween = DOTween.To(() => base.gameObject.transform.position, x => base.gameObject.transform.position = x, myPos, .35f);
            tween.SetEase(Ease.InOutQuad);
            tween.SetId("arrowScrollScreen");
            tween.OnComplete(DoneScrollingGameControllerArrowMove);
            tween.Play();
        }

    }

    void DoneScrollingGameControllerArrowMove()
    {
        gamecontrollerScrollState = GAMECONTROLLER_SCROLLSTATES.NONE;
    }
}
