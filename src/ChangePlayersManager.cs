/*
 * Runs the player-select screen: six save slots, each backed by a file named "playerN.pib" that
 * becomes current through the PlayerPrefs key "currentPlayerFile", plus on-screen and PC keyboard
 * name entry, a delete confirmation plaque, a cloud-save plaque and a scrolling credits sequence.
 * The field changePlayerState gates every input path, and handlers return early when an event does
 * not belong to the current state. Game controller input arrives in two ways: stick moves through
 * the static event subscribed in Awake, and buttons through per-frame polling in
 * Update_AlternateButtonInput, which simulates clicks on whatever UI item the arrow points at.
 * Player data, device mode and the input-enabled flag are shared through the GlobalStuffManager
 * singleton. Every exit goes through GoToMainMenu, GoToMainMenuWithFade or GoToIntro, and each of
 * them first sets LoadingNextScene so that Update and stick handling stop.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;


/// <summary>
/// Lifecycle order matters here: Awake subscribes to the static input events and starts the arrow
/// bob, Start builds the slot list and keyboard grid and picks the music, and OnDisable removes the
/// subscriptions.
/// </summary>
public class ChangePlayersManager : MonoBehaviour
{
	/// <summary>
	/// Column count of the keyboard grid, which is sized for the ten-key top row; cells with no key
	/// stay null, and that null is what stops the arrow from moving onto them.
	/// </summary>
	const int numButtonsInXMax = 10;
	/// <summary>
	/// Row count of the keyboard grid: three letter rows plus a row holding Space and Done.
	/// </summary>
	const int numButtonsInYMax = 4;

	public enum CHANGEPLAYERSTATES
	{
		/// <summary>
		/// Set while the delete plaque slides in; Update_AlternateButtonInput returns on it and
		/// MoveGameControllerStick has no branch for it, so controller input is ignored until the
		/// slide finishes.
		/// </summary>
		None,

		/// <summary>
		/// The only state in which AddNewPlayerOrChangePlayer acts, which is why other paths set it
		/// just before calling that method.
		/// </summary>
		ChooseSlot,
		/// <summary>
		/// The on-screen keyboard is up; stick moves go to MoveGameControllerArrow_OnBigKeyboard
		/// and select presses click the key under the arrow.
		/// </summary>
		AddNewPlayer,
        /// <summary>
        /// Entered from DoDeletePlayerPlaque_pt2 once the plaque has arrived; horizontal stick
        /// moves choose between Cancel and Yes.
        /// </summary>
        DeletePlayerPlaque,
        /// <summary>
        /// Entered from DoSlideOutCloudPlayerPlaque_pt2; it shares the Cancel/Yes index with the
        /// delete plaque.
        /// </summary>
        CloudLoadPlayerPlaque,

		/// <summary>
		/// Terminal state for this scene: Update, stick handling and button polling all return as
		/// soon as they see it.
		/// </summary>
		LoadingNextScene,
	}
	/// <summary>
	/// Start resets this to ChooseSlot whatever the inspector holds.
	/// </summary>
	public CHANGEPLAYERSTATES changePlayerState = CHANGEPLAYERSTATES.ChooseSlot;


	/// <summary>
	/// Both keyboard paths truncate the name to this length instead of rejecting the extra
	/// characters.
	/// </summary>
	int maxNameLength = 10;
	/// <summary>
	/// Slot number from 1 to 6 that is pending deletion, or -1 when none is; it is set by
	/// DoDeletePlayerPlaque and cleared in GoBackToChoosePlayername.
	/// </summary>
	int playerNumToDelete = -1;

    public tk2dCamera theTk2dCamera;

	/// <summary>
	/// Parent of the scrolling floor tiles; Update moves each child down and wraps it back above
	/// the topmost tile.
	/// </summary>
	public GameObject backgroundFloor;
	/// <summary>
	/// A tile whose local y falls below this object's local y is recycled, and a splat that drops
	/// below its world y is deactivated.
	/// </summary>
	public GameObject lowpointForFloorSprites;
	/// <summary>
	/// World y at which recycled splats reappear.
	/// </summary>
	public GameObject highpointForFloorSprites;
    public GameObject splatsContainer;
    /// <summary>
    /// Seconds until the next splat; Start sets it to 0, so the first Update spawns a splat
    /// straight away.
    /// </summary>
    private float pollockSplatTimer;



		public GameObject choosePlayerTextmesh;

		/// <summary>
		/// Each slot object is expected to hold a tk2dUIItem and a child "SlotSprite", which in
		/// turn holds "Text" and "Button_X"; InitSlots, the arrow placement and the click blocking
		/// all look these children up by name.
		/// </summary>
		public GameObject addPlayerSlot1;
		public GameObject addPlayerSlot2;
		public GameObject addPlayerSlot3;
		public GameObject addPlayerSlot4;
		public GameObject addPlayerSlot5;
		public GameObject addPlayerSlot6;

	public GameObject pleaseEnterNameTextmesh;
	public GameObject enterNameBox;
	public tk2dUITextInput enterNameInputField;
	public GameObject enterNameBoxCursor;
	public AnimationCurve aniCurveForCursor;


	/// <summary>
	/// Values 0 to 5 select slots 1 to 6, and 6 means the back-to-main-menu button.
	/// </summary>
	int curSlotNum_forGameControllerArrow;
	public GameObject gameControllerArrow;
    public GameObject gameControllerArrowSprite;
	/// <summary>
	/// Slot object under the arrow; it is updated only for values 0 to 5, so it keeps the last slot
	/// while the arrow sits on the back button.
	/// </summary>
	private GameObject slotArrowIsCurrentyOver;

    public GameObject buttonBackToMainMenu;

    private PlayerActionsZalvozo playerActionsZalvozo;

	public GameObject plaqueDeletePlayer;
	public tk2dTextMesh plaqueDeletePlayerLabel;



	public GameObject plaqueCloudLoadPlayer;
	public tk2dTextMesh plaqueCloudLoadPlayerLabel;




	public GameObject bigKeyboard;
	/// <summary>
	/// Indexed [column, row]: [0,0] is Q and [1,3] is Done.
	/// </summary>
	GameObject[,] arrowOverBigKeyboardGameObjects = new GameObject[numButtonsInXMax, numButtonsInYMax];
	/// <summary>
	/// Held as floats because the key links are Vector2 offsets; the values are cast to int
	/// whenever the grid is indexed.
	/// </summary>
	Vector2 arrowOnBigKeyboardIndex = new Vector2(0,0);


	public GameObject nameAlreadyInUseLabel;


	public GameObject creditsLabel;
	/// <summary>
	/// Forces the arrow to stay hidden in DeviceInputChanged and skips the cloud-save check in
	/// Start.
	/// </summary>
	bool doingCreditsAni;
	/// <summary>
	/// Blocks the select button in Update_AlternateButtonInput and picks the one-shot credits
	/// playlist; both flags are set together in Start and are not cleared in this file.
	/// </summary>
	bool creditsAniIsPlaying;


	/// <summary>
	/// One entry per slot, read from the stats files, where index i belongs to slot i+1 and
	/// "_none_" marks an empty slot.
	/// </summary>
	List<string> playerNames;

	/// <summary>
	/// Once the name is committed, later text-change callbacks are ignored, so the PC keyboard path
	/// calls DoneEnteringName at most once.
	/// </summary>
	bool doneWasPressed = false;







	void Awake()
	{
        // Touches the GlobalStuffManager instance before its playerActionsZalvozo is read on the
        // next line.
        print("----------ChangePlayers scene");
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
        playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

		ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();
		// These three subscriptions pair with the removals in OnDisable; the events are static, so
		// without the removals they would keep calling this component after the scene unloads.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += ScreenOrientationChanged;
		ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;

		// Bobs the arrow sprite 4 units right and back every 0.25 s; SetRelative makes the bob
		// follow wherever the sprite already sits, and -1 loops it until DOTween.KillAll runs on
		// scene exit.
		DG.Tweening.TweenExtensions.Play( DG.Tweening.TweenSettingsExtensions.SetEase( DG.Tweening.TweenSettingsExtensions.SetLoops( DG.Tweening.TweenSettingsExtensions.SetRelative( DG.Tweening.DOTween.To(delegate {
					return gameControllerArrowSprite.transform.localPosition;
					}, delegate(Vector3 x) {
					gameControllerArrowSprite.transform.localPosition = x;
				}, new Vector3(4f, 0f, 0f), 0.25f), true), -1, LoopType.Yoyo), Ease.InOutExpo) );
	}


	void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onScreenOrientationChange -= ScreenOrientationChanged;
		ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
	}

	void OnDestroy()
	{
        // Frees assets that this scene no longer references when the manager is destroyed with the
        // scene.
        Resources.UnloadUnusedAssets();
    }



	/// <summary>
	/// Subscribed in Awake but empty, so orientation changes have no effect on this screen.
	/// </summary>
	void ScreenOrientationChanged()
	{
	}

	// Use this for initialization
	void Start()
	{
		// Forces a garbage collection on entering the scene, before the UI is built.
		System.GC.Collect();


	    changePlayerState = CHANGEPLAYERSTATES.ChooseSlot;


        pollockSplatTimer = 0f;


        
		// Name entry stays hidden until AddNewPlayerOrChangePlayer opens it for an empty slot.
		pleaseEnterNameTextmesh.SetActive(false);
		enterNameBox.SetActive(false);

        InitSlots();
		PositionGameControllerArrowOverSlots();
		PrepareGamecontrollerStuffForBigKeyboard();

		// Shows or hides the arrow to match the input device that is already in use.
		DeviceInputChanged(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController);



		// Blinks the text cursor by tweening its alpha to 0 over 0.7 s along aniCurveForCursor,
		// restarting from full alpha on every loop without end.
		tk2dTextMesh label = enterNameBoxCursor.GetComponent<tk2dTextMesh>();
		DG.Tweening.TweenExtensions.Play(DG.Tweening.TweenSettingsExtensions.SetLoops(DG.Tweening.TweenSettingsExtensions.SetEase(DG.Tweening.DOTween.To(delegate(){
			return label.color;
			}, delegate(Color x){
			label.color = x;
			},new Color(1f,1f,1f,0f), 0.7f), aniCurveForCursor), -1, LoopType.Restart));





		doingCreditsAni = false;
		// Either route into the credits triggers them; clearing both flags first means the next
		// visit to this scene shows the slots normally.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doCreditsAniAfterCrownAni ||
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.clickedOnCreditsButtonFromMainMenu)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.doCreditsAniAfterCrownAni = false;
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.clickedOnCreditsButtonFromMainMenu = false;
			doingCreditsAni = true;
			creditsAniIsPlaying = true;
			DoCreditsAni();
		}

		// Assumes at least one PlaylistController exists in the scene.
		PlaylistController plCont = PlaylistController.Instances[0];
		plCont.isShuffle = false;



		MasterAudio.Instance.crossFadeTime = 0.05f;
		// The credits playlist plays once, because EndOfCreditsDoStuff stops it and leaves the
		// scene; the normal playlist loops.
		if (creditsAniIsPlaying)
		{
			plCont.loopPlaylist = false;
			plCont.StartPlaylist("ChangePlayer_CreditsAni");
		}
		else
		{
			plCont.loopPlaylist = true;
			plCont.StartPlaylist("ChangePlayer");
		}

		plCont.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();



		// With no current player, slot 1 is opened at once: if player1.pib is empty the keyboard
		// appears, and if it holds a name that player becomes current and the screen fades to the
		// main menu.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName == "_none_")
		{
			AddNewPlayerOrChangePlayer(1);
		}

		// The cloud plaque is not offered during credits.
		if (!doingCreditsAni)
		{
			DoCloudLoadPlaqueSlideOutIfCloudPlayerNotOnDevice();
		}
	}


	void Update()
	{
		// Once a scene load has started nothing moves or polls input.
		if (changePlayerState == CHANGEPLAYERSTATES.LoadingNextScene)
		{
			return;
		}

		Update_AlternateButtonInput();

		// The top tile is found before any tile moves, so a wrapped tile can be stacked directly
		// above it.
		float highestFloorY = -9999f;
		for (int i = 0; i < backgroundFloor.transform.childCount; i++)
		{
			Transform t = backgroundFloor.transform.GetChild(i);
			GameObject obj = t.gameObject;
			if (obj.transform.localPosition.y > highestFloorY)
			{
				highestFloorY = obj.transform.localPosition.y;
			}
		}

		// Floor and splats scroll down 80 units per second; at 60 fps that is about 1.33 units per
		// frame.
		float moveAmt = -80f * Time.deltaTime;
		for (int i = 0; i < backgroundFloor.transform.childCount; i++)
		{
			Transform t = backgroundFloor.transform.GetChild(i);
			GameObject obj = t.gameObject;
			obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y + moveAmt, obj.transform.position.z);
			if (obj.transform.localPosition.y < lowpointForFloorSprites.transform.localPosition.y)
			{
				// A wrapped tile goes to x 980 and 83 units above the highest tile, which sets the
				// tile spacing; with the top tile at y 400, the wrapped tile lands at 483.
				obj.transform.localPosition = new Vector3(980f, highestFloorY + 83f, 1f);
			}
		}

		pollockSplatTimer -= Time.deltaTime;
		// When the timer runs out, one splat is spawned and the timer is drawn again, even when no
		// pooled splat was free.
		if (pollockSplatTimer < 0f)
		{
			RecycleANewPollockSplat();
			PickNewRandomTimeForPollockSplat();
		}

		// Splats move at the same speed as the floor so they stay fixed on it, and a splat that
		// passes the low point is deactivated, which returns it to the pool.
		for (int i = 0; i < splatsContainer.transform.childCount; i++)
		{
			Transform t = splatsContainer.transform.GetChild(i);
			GameObject obj = t.gameObject;
			obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y + moveAmt, obj.transform.position.z);
			if (obj.transform.position.y < lowpointForFloorSprites.transform.position.y)
			{
				obj.SetActive(false);
			}
		}
	}


	private void PickNewRandomTimeForPollockSplat()
	{
		// Next splat arrives after 3 to 16 seconds.
		pollockSplatTimer = UnityEngine.Random.Range(3.0f, 16.0f);
	}

	/// <summary>
	/// Reuses the first inactive child of splatsContainer as a pooled splat; when every child is
	/// active, no splat is shown this round.
	/// </summary>
	private void RecycleANewPollockSplat()
	{
		GameObject splatToRecycle = null;
		for (int i = 0; i < splatsContainer.transform.childCount; i++)
		{
			Transform t = splatsContainer.transform.GetChild(i);
			GameObject obj = t.gameObject;
			
			if (obj.gameObject.activeSelf == false)
			{
				splatToRecycle = obj;
				break;
			}
		}
		
		if (splatToRecycle == null)
		{
			return;
		}
		
		splatToRecycle.SetActive(true);

		// Random x anywhere across the visible screen, spawned at the high point so it scrolls
		// into view.
		float newX = UnityEngine.Random.Range(theTk2dCamera.ScreenExtents.xMin, theTk2dCamera.ScreenExtents.xMax);
		splatToRecycle.transform.position = new Vector3(newX, highpointForFloorSprites.transform.position.y, splatToRecycle.transform.position.z);

		// The int overload of Random.Range is used here, giving whole-degree angles from 0 to 359.
		splatToRecycle.transform.localEulerAngles = new Vector3(0f,0f, UnityEngine.Random.Range(0,360));

		// Uniform scale from 0.5 to 0.8 so splats vary in size without being stretched.
		float randScale = UnityEngine.Random.Range(0.5f, 0.8f);
		splatToRecycle.transform.localScale = new Vector3(randScale, randScale, randScale);
	}


	/// <summary>
	/// Re-reads every slot name from the stats files and redraws the slot labels and X buttons;
	/// Start and GoBackToChoosePlayername call it so the list reflects deletions.
	/// </summary>
	public void InitSlots()
	{
		if (playerNames != null)
		{
			playerNames.Clear();
		}

		playerNames = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerNamesFromPlayerStatsFiles();
		for (int i = 0; i < playerNames.Count; i++)
		{
			tk2dTextMesh playerNameTextmesh = null;
			Transform slotSpriteParent = null;
			switch (i)
			{
				case 0:
					slotSpriteParent = addPlayerSlot1.transform.FindChild("SlotSprite");
					break;
				case 1:
					slotSpriteParent = addPlayerSlot2.transform.FindChild("SlotSprite");
					break;
				case 2:
					slotSpriteParent = addPlayerSlot3.transform.FindChild("SlotSprite");
					break;
				case 3:
					slotSpriteParent = addPlayerSlot4.transform.FindChild("SlotSprite");
					break;
				case 4:
					slotSpriteParent = addPlayerSlot5.transform.FindChild("SlotSprite");
					break;
				case 5:
					slotSpriteParent = addPlayerSlot6.transform.FindChild("SlotSprite");
					break;
				default:
					slotSpriteParent = addPlayerSlot1.transform.FindChild("SlotSprite");
					break;
			}
			playerNameTextmesh = slotSpriteParent.transform.FindChild("Text").GetComponent<tk2dTextMesh>();


			// An empty slot shows the placeholder text, and its X button is hidden because there
			// is nothing to delete.
			if (playerNames[i] == "_none_")
			{
				playerNameTextmesh.text = "--add new player--";
				GameObject xButton = slotSpriteParent.transform.FindChild("Button_X").gameObject;
				xButton.SetActive(false);
			}
			else
			{
				playerNameTextmesh.text = playerNames[i];
				// Rebuilds the mesh so the renderer bounds match the new text before its width is
				// measured.
				playerNameTextmesh.ForceBuild();

				//HACK to shrink name so the "x" doesn't overlap it
				if (playerNameTextmesh.renderer.bounds.size.x >
				    slotSpriteParent.GetComponent<tk2dSlicedSprite>().renderer.bounds.size.x*0.82f)
				{
					// Applied when the name is wider than 82% of the slot; with a slot 200 units
					// wide, a name wider than 164 units is scaled to 0.3.
					playerNameTextmesh.scale = new Vector3(0.3f, 0.3f, 0.3f);
				}
			}

			// The current player's slot loses its X button, so it cannot be deleted from here, is
			// tinted purple, and receives the arrow.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName == playerNames[i])
			{
				GameObject xButton = slotSpriteParent.transform.FindChild("Button_X").gameObject;
				xButton.SetActive(false);
				slotSpriteParent.transform.FindChild("Text").GetComponent<tk2dTextMesh>().color = new Color(0.7647059f, 0.38039216f, 0.7921569f, 1f);

				curSlotNum_forGameControllerArrow = i;
				PositionGameControllerArrowOverSlots();
			}
		}		
	}

	
	
	public void ClickedOnSlot1()
	{
		// Slot buttons pass numbers starting at 1; AddNewPlayerOrChangePlayer turns the number
		// into the file name directly.
		AddNewPlayerOrChangePlayer(1);
	}
	
	public void ClickedOnSlot2()
	{
		AddNewPlayerOrChangePlayer(2);
	}
	
	public void ClickedOnSlot3()
	{
		AddNewPlayerOrChangePlayer(3);
	}
	
	public void ClickedOnSlot4()
	{
		AddNewPlayerOrChangePlayer(4);
	}
	
	public void ClickedOnSlot5()
	{
		AddNewPlayerOrChangePlayer(5);
	}
	
	public void ClickedOnSlot6()
	{
		AddNewPlayerOrChangePlayer(6);
	}

	/// <summary>
	/// Makes the clicked slot's file the current one and loads it, then decides by the loaded name:
	/// "_none_" opens name entry for that slot, while any other name keeps that player as current
	/// and fades to the main menu.
	/// </summary>
	public void AddNewPlayerOrChangePlayer(int playerSlotNumClicked)
	{
		// Clicks that arrive while a plaque, the keyboard or a scene load is active are ignored.
		if (changePlayerState !=  CHANGEPLAYERSTATES.ChooseSlot)
		{
			return;
		}

        // Slot 3, for example, gives "player3.pib".
        string fileName = "player" + playerSlotNumClicked.ToString() + ".pib";
        PlayerPrefs.SetString("currentPlayerFile", fileName);
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.LoadCurrentPlayer_PlayerStatsData_FromFile();

		
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName == "_none_")
		{
			changePlayerState = CHANGEPLAYERSTATES.AddNewPlayer;

			choosePlayerTextmesh.SetActive(false);
			addPlayerSlot1.SetActive(false);
			addPlayerSlot2.SetActive(false);
			addPlayerSlot3.SetActive(false);
			addPlayerSlot4.SetActive(false);
			addPlayerSlot5.SetActive(false);
			addPlayerSlot6.SetActive(false);
	        buttonBackToMainMenu.SetActive(false);


			pleaseEnterNameTextmesh.SetActive(true);
			enterNameBox.SetActive(true);
			enterNameInputField.SetFocus(true);
			bigKeyboard.SetActive(true);
			// The keyboard arrow starts on Q at grid cell (0,0).
			arrowOnBigKeyboardIndex = new Vector2(0,0);

			// The arrow is turned to point down at the keys and shrunk to 0.65 to fit over them.
			gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
			gameControllerArrow.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);

			// Calling with NONE changes no index and only places the arrow over the current key.
			MoveGameControllerArrow_OnBigKeyboard(GameplayCommonStuff.InputMoveDirections.NONE, 0f, 0f);
		}
		else
		{
			// The state switches before the fade so that further clicks and stick moves are
			// dropped.
			changePlayerState = CHANGEPLAYERSTATES.LoadingNextScene;

            // Every slot and X button is disabled so that nothing can be clicked while the fade
            // runs.
            Transform slotSpriteParent = addPlayerSlot1.transform.FindChild("SlotSprite");
            addPlayerSlot1.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent = addPlayerSlot2.transform.FindChild("SlotSprite");
            addPlayerSlot2.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent = addPlayerSlot3.transform.FindChild("SlotSprite");
            addPlayerSlot3.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent = addPlayerSlot4.transform.FindChild("SlotSprite");
            addPlayerSlot4.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent = addPlayerSlot5.transform.FindChild("SlotSprite");
            addPlayerSlot5.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent = addPlayerSlot6.transform.FindChild("SlotSprite");
            addPlayerSlot6.GetComponent<tk2dUIItem>().enabled = false;
            slotSpriteParent.FindChild("Button_X").GetComponent<tk2dUIItem>().enabled = false;
            
            PlayerPrefs.SetString("currentPlayerFile", fileName);
			GoToMainMenuWithFade();
		}
	}


	public bool IsThisPlayerAlreadyInASlot(string thePlayerName)
	{
		// Exact, case-sensitive comparison against every slot name, empty markers included.
		for (int i = 0; i < playerNames.Count; i++)
		{
			if (playerNames[i] == thePlayerName)
			{
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Returns the first empty slot as a number from 1 to 6, or -1 when every slot is used; for
    /// names ["Ann", "_none_", ...] it returns 2.
    /// </summary>
    public int GetEmptySlot()
    {
        for (int i = 0; i < playerNames.Count; i++)
        {
            if (playerNames[i] == "_none_")
            {
                return (i+1);
            }
        }
        return -1;
    }


	
	public void ClickedOnDeletePlayerButton1()
	{
		DoDeletePlayerPlaque(1);
	}
	
	public void ClickedOnDeletePlayerButton2()
	{
		DoDeletePlayerPlaque(2);
	}
	
	public void ClickedOnDeletePlayerButton3()
	{
		DoDeletePlayerPlaque(3);
	}
	
	public void ClickedOnDeletePlayerButton4()
	{
		DoDeletePlayerPlaque(4);
	}
	
	public void ClickedOnDeletePlayerButton5()
	{
		DoDeletePlayerPlaque(5);
	}
	
	public void ClickedOnDeletePlayerButton6()
	{
		DoDeletePlayerPlaque(6);
	}


	/// <summary>
	/// Hides the slot list and slides the confirmation plaque in from the right; the state stays
	/// None until the slide ends so that controller input cannot act on a moving plaque.
	/// </summary>
	public void DoDeletePlayerPlaque(int playerSlotNum)
	{
		changePlayerState = CHANGEPLAYERSTATES.None;

		playerNumToDelete = playerSlotNum;

		choosePlayerTextmesh.SetActive(false);
		addPlayerSlot1.SetActive(false);
		addPlayerSlot2.SetActive(false);
		addPlayerSlot3.SetActive(false);
		addPlayerSlot4.SetActive(false);
		addPlayerSlot5.SetActive(false);
		addPlayerSlot6.SetActive(false);
		buttonBackToMainMenu.SetActive(false);

		// When the controller is in use, the arrow is hidden during the slide and brought back in
		// DoDeletePlayerPlaque_pt2.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}

		plaqueDeletePlayer.SetActive(true);


		Vector3 pos = new Vector3();
		
		// Viewport (1, 0.5) is the centre of the right screen edge, and adding 0.52 of the plaque
		// width starts it further right; a plaque 300 units wide starts 156 units past that point.
		pos = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1f, 0.5f, 0f));
		tk2dSprite tk2dsprite1 = plaqueDeletePlayer.GetComponent<tk2dSprite>();
		pos.x += tk2dsprite1.renderer.bounds.size.x*0.52f;

		plaqueDeletePlayer.transform.position = pos;


		// The slide ends at the screen centre, with z set to -5.7.
		Vector3 destPos = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
		destPos.z = -5.7f;
		
		Tweener tweener = DG.Tweening.DOTween.To(delegate() {
			return plaqueDeletePlayer.transform.position;
		}, delegate(Vector3 x) {
			plaqueDeletePlayer.transform.position = x;
		}, destPos, 0.2f);
		DG.Tweening.TweenSettingsExtensions.SetEase(tweener, Ease.OutQuad);
		DG.Tweening.TweenSettingsExtensions.OnComplete(tweener, new DG.Tweening.TweenCallback(DoDeletePlayerPlaque_pt2));
		DG.Tweening.TweenExtensions.Play(tweener);



		// playerSlotNum starts at 1 while playerNames starts at 0, hence the -1.
		string text = "Are you sure\nyou want to delete\n"+playerNames[playerSlotNum-1]+" ?";
		plaqueDeletePlayerLabel.text = text;
	}

	/// <summary>
	/// Runs when the slide-in tween completes; the arrow defaults to Cancel (index 0), and it is
	/// activated before being placed, then hidden again when no controller is used.
	/// </summary>
	public void DoDeletePlayerPlaque_pt2()
	{
		changePlayerState = CHANGEPLAYERSTATES.DeletePlayerPlaque;

		gameControllerArrow.SetActive(true);
		curButtonNum_forGameControllerArrow_plaque = 0;
		PositionGameControllerArrowOverPlaqueDeleteButtons();

		gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		

		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}
	}



	/// <summary>
	/// Restores the slot list from any plaque, clears the pending deletion and the plaque button
	/// target, and reloads the names so a deleted slot shows as empty.
	/// </summary>
	public void GoBackToChoosePlayername()
	{
		changePlayerState = CHANGEPLAYERSTATES.ChooseSlot;

		choosePlayerTextmesh.SetActive(true);
		addPlayerSlot1.SetActive(true);
		addPlayerSlot2.SetActive(true);
		addPlayerSlot3.SetActive(true);
		addPlayerSlot4.SetActive(true);
		addPlayerSlot5.SetActive(true);
		addPlayerSlot6.SetActive(true);
		buttonBackToMainMenu.SetActive(true);

		gameControllerArrow.SetActive(true);
		gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

		buttonArrowIsCurrentyOver = null;

		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}

		playerNumToDelete = -1;
		plaqueDeletePlayer.SetActive(false);
        plaqueCloudLoadPlayer.SetActive(false);


		InitSlots();
	}

	public void DoDeletePlayer_YesFromPlaque()
	{
		// The slot's file is deleted and then created again, so the slot number stays in use with
		// a fresh file; playerNumToDelete has to still be set here, since GoBackToChoosePlayername
		// resets it afterwards.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteAPlayerStatsFile(playerNumToDelete);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.CreateAPlayerStatsFile(playerNumToDelete);

		GoBackToChoosePlayername();
	}



	/// <summary>
	/// Each on-screen key forwards one character; '=', '-' and '@' stand for Backspace, Space and
	/// Done in KeyboardButtonKeyClicked.
	/// </summary>
	public void Key_Q_Clicked(){KeyboardButtonKeyClicked('Q');}
	public void Key_W_Clicked(){KeyboardButtonKeyClicked('W');}
	public void Key_E_Clicked(){KeyboardButtonKeyClicked('E');}
	public void Key_R_Clicked(){KeyboardButtonKeyClicked('R');}
	public void Key_T_Clicked(){KeyboardButtonKeyClicked('T');}
	public void Key_Y_Clicked(){KeyboardButtonKeyClicked('Y');}
	public void Key_U_Clicked(){KeyboardButtonKeyClicked('U');}
	public void Key_I_Clicked(){KeyboardButtonKeyClicked('I');}
	public void Key_O_Clicked(){KeyboardButtonKeyClicked('O');}
	public void Key_P_Clicked(){KeyboardButtonKeyClicked('P');}

	public void Key_A_Clicked(){KeyboardButtonKeyClicked('A');}
	public void Key_S_Clicked(){KeyboardButtonKeyClicked('S');}
	public void Key_D_Clicked(){KeyboardButtonKeyClicked('D');}
	public void Key_F_Clicked(){KeyboardButtonKeyClicked('F');}
	public void Key_G_Clicked(){KeyboardButtonKeyClicked('G');}
	public void Key_H_Clicked(){KeyboardButtonKeyClicked('H');}
	public void Key_J_Clicked(){KeyboardButtonKeyClicked('J');}
	public void Key_K_Clicked(){KeyboardButtonKeyClicked('K');}
	public void Key_L_Clicked(){KeyboardButtonKeyClicked('L');}

	public void Key_Z_Clicked(){KeyboardButtonKeyClicked('Z');}
	public void Key_X_Clicked(){KeyboardButtonKeyClicked('X');}
	public void Key_C_Clicked(){KeyboardButtonKeyClicked('C');}
	public void Key_V_Clicked(){KeyboardButtonKeyClicked('V');}
	public void Key_B_Clicked(){KeyboardButtonKeyClicked('B');}
	public void Key_N_Clicked(){KeyboardButtonKeyClicked('N');}
	public void Key_M_Clicked(){KeyboardButtonKeyClicked('M');}
	public void Key_Backspace_Clicked(){KeyboardButtonKeyClicked('=');}

	/// <summary>
	/// Space is passed as '-' and appended literally, matching the PC path, which also turns spaces
	/// into '-'.
	/// </summary>
	public void Key_Space_Clicked(){KeyboardButtonKeyClicked('-');}
	public void Key_Done_Clicked(){KeyboardButtonKeyClicked('@');}



	/// <summary>
	/// Applies one on-screen key to the input field: '=' removes the last character if there is
	/// one, '@' tries to finish, and any other character is appended, after which the text is cut
	/// to maxNameLength; "ABCDEFGHIJ" plus K gives 11 characters and is cut back to "ABCDEFGHIJ".
	/// </summary>
	void KeyboardButtonKeyClicked(char theKey)
	{
		if (theKey == '=')
		{
			if (enterNameInputField.Text.Length > 0)
			{
				enterNameInputField.Text = enterNameInputField.Text.Remove(enterNameInputField.Text.Length - 1);
			}
		}
		else if (theKey == '@')
		{
			// Done needs a non-empty name that no slot already uses, and it returns before
			// refocusing because DoneEnteringName leaves the scene.
			if (!IsInputPlayernameAlreadyInUse() && enterNameInputField.Text.Length > 0)
			{
				DoneEnteringName();
			}
			return;
		}
		else
		{
			enterNameInputField.Text = enterNameInputField.Text + theKey;
		}
		enterNameInputField.SetFocus(true);

		if (enterNameInputField.Text.Length > maxNameLength)
		{
			enterNameInputField.Text = enterNameInputField.Text.Substring(0, maxNameLength);
		}
	}



    void HideNameAlreadyInUseLabel()
    {
        nameAlreadyInUseLabel.SetActive(false);
    }


    /// <summary>
    /// Handles text typed on a physical keyboard: the Enter check runs before cleaning, because
    /// cleaning removes the '\n' or '\r'; then spaces become '-', other disallowed characters are
    /// dropped and the result is cut to maxNameLength.
    /// </summary>
    public void TextOfInputFieldChanged_byPCKeyboardInput()
	{
		if (doneWasPressed)
		{
			return;
		}


		string str = enterNameInputField.GetComponent<tk2dUITextInput>().Text;


		bool pressedDone = false;
		int oldLen = str.Length;
		if (str.Length == 0)
		{
			return;
		}
		if (str[str.Length-1] == '\n' || str[str.Length-1] == '\r')
		{
			pressedDone = true;
		}

		str = str.Replace(' ', '-');
		str = RemoveMostNonAlphanumeric(str);
		if (str.Length > maxNameLength)
		{
			str = str.Substring(0, maxNameLength);
		}
		enterNameInputField.GetComponent<tk2dUITextInput>().Text = str;
		
		
		if (str.Length == 0)
		{
			return;
		}
		// The drop sound plays only when cleaning removed nothing: "Bo b" stays 4 characters as
		// "Bo-b" and plays it, while "Bob\n" shrinks from 4 to 3 and does not.
		if (oldLen == str.Length)
		{
		    MasterAudio.PlaySound("gameplay_numberclues_drop");
		}
		
		
		if (pressedDone)
		{
			// Enter commits the name only when no slot already uses it; a duplicate leaves the
			// player in name entry.
			if (!IsInputPlayernameAlreadyInUse())
			{
				MasterAudio.PlaySound("simple_chime");
				MasterAudio.PlaySound("paint_splat3", 0.35f);
				MasterAudio.PlaySound("bubble1", 0.35f);
		
				DoneEnteringName();
			}
		}
	}
	
	/// <summary>
	/// Besides returning the answer, a match shows the in-use label and schedules
	/// HideNameAlreadyInUseLabel two seconds later.
	/// </summary>
	bool IsInputPlayernameAlreadyInUse()
	{
		for (int i = 0; i < playerNames.Count; i++)
		{
			if (playerNames[i] == enterNameInputField.GetComponent<tk2dUITextInput>().Text)
			{
                nameAlreadyInUseLabel.SetActive(true);
                Invoke("HideNameAlreadyInUseLabel", 2f);
				return true;
			}
		}
		return false;
	}
	
	
	
	/// <summary>
	/// Keeps only ASCII letters, digits and '-'; for example "Zoë_1!" becomes "Zo1".
	/// </summary>
	public string RemoveMostNonAlphanumeric(string text)
	{
		string strippedText = string.Empty;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (
				(c >= 'a' && c <= 'z') ||
				(c >= 'A' && c <= 'Z') || 
				(c >= '0' && c <= '9') || 
				(c == '-') )
            {
				strippedText += text[i];
			}
		}
		return strippedText;
	}
	

	/// <summary>
	/// Writes the typed name into the player data loaded from the empty slot's file by
	/// AddNewPlayerOrChangePlayer, saves it back to that file, and then starts the intro.
	/// </summary>
	public void DoneEnteringName()
	{
        doneWasPressed = true;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName = enterNameInputField.GetComponent<tk2dUITextInput>().Text;
        ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();
		GoToIntro();
	}





	/// <summary>
	/// Hides the slot list and scrolls the credits label up from just below the screen; the label
	/// moves 2760 units in 49 s of linear motion, about 56 units per second, or 2940 units when the
	/// screen is taller than wide, and EndOfCreditsDoStuff runs at the end.
	/// </summary>
	void DoCreditsAni()
	{
        choosePlayerTextmesh.SetActive(false);
        addPlayerSlot1.SetActive(false);
        addPlayerSlot2.SetActive(false);
        addPlayerSlot3.SetActive(false);
        addPlayerSlot4.SetActive(false);
        addPlayerSlot5.SetActive(false);
        addPlayerSlot6.SetActive(false);
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}
		creditsLabel.SetActive(true);


		Vector3 pos = new Vector3();
		// Viewport y -0.05 places the label just below the bottom edge before it scrolls.
		pos = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, -0.05f, 0f));
		pos.z = -6f;
		creditsLabel.transform.position = pos;



		float durationOfAni = 49f;
		float yAmtToMove = 2760f;
		if (Screen.height > Screen.width)
		{
			yAmtToMove = 2940f;
		}

		DG.Tweening.Tweener tweener = DG.Tweening.DOTween.To(delegate() {
			return creditsLabel.transform.position;
		}, delegate(Vector3 x) {
			creditsLabel.transform.position = x;
		}, new Vector3(0f, yAmtToMove, 0f), durationOfAni);

		DG.Tweening.TweenSettingsExtensions.SetEase(tweener, Ease.Linear);
		// Relative, so the target is an offset from the starting position rather than a world
		// point.
		DG.Tweening.TweenSettingsExtensions.SetRelative(tweener, true);

		DG.Tweening.TweenSettingsExtensions.SetDelay(tweener, 0.35f);

		DG.Tweening.TweenSettingsExtensions.OnComplete(tweener, new DG.Tweening.TweenCallback(EndOfCreditsDoStuff) );
		DG.Tweening.TweenExtensions.Play(tweener);
	}


	/// <summary>
	/// Offers the cloud plaque only when a slot is free, the plaque is not already showing, a cloud
	/// save exists, and its player name is not already in a slot.
	/// </summary>
	public void DoCloudLoadPlaqueSlideOutIfCloudPlayerNotOnDevice()
	{
		if (GetEmptySlot() == -1)
		{
			return;
		}
		if (plaqueCloudLoadPlayer.activeSelf)
		{
			return;
		}

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThereAPlayerSaveOnTheCloud())
		{
			string cloudPlayerName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerSaveOnTheCloud_PlayerName();
			if (!IsThisPlayerAlreadyInASlot(cloudPlayerName))
			{
				SlideOutPlaqueForCloudLoadOfAPlayer(cloudPlayerName);
			}
		}
	}

	/// <summary>
	/// Also hides the name-entry keyboard, because Start may have opened it for slot 1 just before
	/// the cloud check; the state changes only when the slide ends, in
	/// DoSlideOutCloudPlayerPlaque_pt2.
	/// </summary>
	void SlideOutPlaqueForCloudLoadOfAPlayer(string cloudPlayerName)
	{
		choosePlayerTextmesh.SetActive(false);
		addPlayerSlot1.SetActive(false);
		addPlayerSlot2.SetActive(false);
		addPlayerSlot3.SetActive(false);
		addPlayerSlot4.SetActive(false);
		addPlayerSlot5.SetActive(false);
		addPlayerSlot6.SetActive(false);
		buttonBackToMainMenu.SetActive(false);

		pleaseEnterNameTextmesh.SetActive(false);
		enterNameBox.SetActive(false);
		enterNameInputField.SetFocus(false);
		bigKeyboard.SetActive(false);

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}

		plaqueCloudLoadPlayer.SetActive(true);


		Vector3 pos = new Vector3();

		// Starts past the right edge by 0.52 of the plaque width, as the delete plaque does.
		pos = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1f, 0.5f, 0f));
		tk2dSprite tk2dsprite1 = plaqueCloudLoadPlayer.GetComponent<tk2dSprite>();
		pos.x += tk2dsprite1.renderer.bounds.size.x*0.52f;

		plaqueCloudLoadPlayer.transform.position = pos;


		Vector3 destPos = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
		destPos.z = -7f;

		Tweener tweener = DG.Tweening.DOTween.To(delegate() {
			return plaqueCloudLoadPlayer.transform.position;
		}, delegate(Vector3 x) {
			plaqueCloudLoadPlayer.transform.position = x;
		}, destPos, 0.2f);
		DG.Tweening.TweenSettingsExtensions.SetEase(tweener, Ease.OutQuad);
		DG.Tweening.TweenSettingsExtensions.OnComplete(tweener, new DG.Tweening.TweenCallback(DoSlideOutCloudPlayerPlaque_pt2));
		DG.Tweening.TweenExtensions.Play(tweener);



		string text = "Game Save found on the Cloud!\n\nWould you like to\ncontinue playing as\n" + cloudPlayerName + "\non this device?";
		plaqueCloudLoadPlayerLabel.text = text;
	}

	/// <summary>
	/// Runs when the slide-in completes; unlike the delete plaque, the arrow starts on Yes (index
	/// 1).
	/// </summary>
	public void DoSlideOutCloudPlayerPlaque_pt2()
	{
		changePlayerState = CHANGEPLAYERSTATES.CloudLoadPlayerPlaque;

		curButtonNum_forGameControllerArrow_plaque = 1;
		PositionGameControllerArrowOverCloudLoadPlaqueButtons();

		gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 90f);

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(true);
		}
	}

	/// <summary>
	/// Closes the cloud plaque: if the loaded current player is empty, name entry reopens on the
	/// first free slot (slots 1 and 2 used and 3 free gives player3.pib); otherwise the slot list
	/// comes back.
	/// </summary>
	public void LoadCloudPlayer_ClickedCancel()
	{
		int emptySlot = GetEmptySlot();
		if (emptySlot == -1)
		{
			GoToMainMenu();
		}

		plaqueCloudLoadPlayer.SetActive(false);

		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName == "_none_")
		{
			// AddNewPlayerOrChangePlayer acts only in ChooseSlot, so the state is set first.
			changePlayerState = CHANGEPLAYERSTATES.ChooseSlot;
			AddNewPlayerOrChangePlayer(emptySlot);

			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
			{
				arrowOnBigKeyboardIndex = new Vector2(0,0);
				gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
				gameControllerArrow.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
				MoveGameControllerArrow_OnBigKeyboard(GameplayCommonStuff.InputMoveDirections.NONE, 0f, 0f);
			}
		}
		else
		{
			changePlayerState = CHANGEPLAYERSTATES.ChooseSlot;

			choosePlayerTextmesh.SetActive(true);
			addPlayerSlot1.SetActive(true);
			addPlayerSlot2.SetActive(true);
			addPlayerSlot3.SetActive(true);
			addPlayerSlot4.SetActive(true);
			addPlayerSlot5.SetActive(true);
			addPlayerSlot6.SetActive(true);
			buttonBackToMainMenu.SetActive(true);

			PositionGameControllerArrowOverSlots();
		}
	}

	/// <summary>
	/// Resets the first free slot's file, makes it current and loads it, then writes in the cloud
	/// player's name and data and saves; loading comes before the name is set because loading
	/// replaces playerStatsData, and saving comes last so the file gets the cloud data.
	/// </summary>
	public void AddCloudLoadPlayer_ToEmptySlot()
	{
		int emptySlot = GetEmptySlot();
		if (emptySlot == -1)
		{
			// With no free slot the cloud player is not added, and the slot list returns.
			GoBackToChoosePlayername();
			return;
		}

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DeleteAPlayerStatsFile(emptySlot);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.CreateAPlayerStatsFile(emptySlot);

		string fileName = "player" + emptySlot.ToString() + ".pib";
		PlayerPrefs.SetString("currentPlayerFile", fileName);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.LoadCurrentPlayer_PlayerStatsData_FromFile();

		string cloudPlayerName = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerSaveOnTheCloud_PlayerName();
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName = cloudPlayerName;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.CopyCloudVarsToLocalDevice();
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SaveCurrentPlayer_PlayerStatsData_ToFile();

		GoToMainMenu();
	}


	/// <summary>
	/// Called when the credits scroll ends: stops the one-shot music and fades back to the main
	/// menu.
	/// </summary>
	public void EndOfCreditsDoStuff()
	{
		PlaylistController plCont = PlaylistController.Instances[0];
		plCont.StopPlaylist(false);

		GoToMainMenuWithFade();
	}






	/// <summary>
	/// Handles one repeated stick move per call, dispatched by state; only the sign of an axis
	/// counts, so each event moves one step.
	/// </summary>
	void MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		if (changePlayerState == CHANGEPLAYERSTATES.LoadingNextScene)
		{
			return;
		}
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}


		
		if (changePlayerState == CHANGEPLAYERSTATES.DeletePlayerPlaque)
		{
			if (Mathf.Abs(xAxisVal) > 0f)
			{
				if (xAxisVal > 0f)
				{
					curButtonNum_forGameControllerArrow_plaque += 1;
				}
				else if (xAxisVal < 0f)
				{
					curButtonNum_forGameControllerArrow_plaque -= 1;
				}
				// Plaque index stays between 0 (Cancel) and 1 (Yes).
				curButtonNum_forGameControllerArrow_plaque = Mathf.Clamp(curButtonNum_forGameControllerArrow_plaque, 0, 1);
				
				PositionGameControllerArrowOverPlaqueDeleteButtons();
			}
		}
        else if (changePlayerState == CHANGEPLAYERSTATES.CloudLoadPlayerPlaque)
        {
            if (Mathf.Abs(xAxisVal) > 0f)
            {
                if (xAxisVal > 0f)
                {
                    curButtonNum_forGameControllerArrow_plaque += 1;
                }
                else if (xAxisVal < 0f)
                {
                    curButtonNum_forGameControllerArrow_plaque -= 1;
                }
                curButtonNum_forGameControllerArrow_plaque = Mathf.Clamp(curButtonNum_forGameControllerArrow_plaque, 0, 1);

                PositionGameControllerArrowOverCloudLoadPlaqueButtons();
            }
        }
		else if (changePlayerState == CHANGEPLAYERSTATES.ChooseSlot)
		{
			// Up on the stick moves toward slot 1 and down moves toward the back button; from 5,
			// down goes to 6 (the back button), and another down gives 7, which is clamped back to
			// 6.
			if (Mathf.Abs(yAxisVal) > 0f)
			{
				if (yAxisVal > 0f)
				{
					curSlotNum_forGameControllerArrow -= 1;
				}
				else if (yAxisVal < 0f)
				{
					curSlotNum_forGameControllerArrow += 1;
				}
				curSlotNum_forGameControllerArrow = Mathf.Clamp(curSlotNum_forGameControllerArrow, 0, 6);

				PositionGameControllerArrowOverSlots();
			}
		}
		else if (changePlayerState == CHANGEPLAYERSTATES.AddNewPlayer)
        {
            MoveGameControllerArrow_OnBigKeyboard(moveType, xAxisVal, yAxisVal);
        }
	}

	/// <summary>
	/// Moves the keyboard arrow by adding the link offset stored on the current key, and refuses a
	/// move that lands on an empty cell.
	/// </summary>
	void MoveGameControllerArrow_OnBigKeyboard(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}
		
		gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
		
		if (changePlayerState == CHANGEPLAYERSTATES.AddNewPlayer)
		{
			// W, A, S or D pressed this frame on a PC keyboard is taken as typing, so the arrow
			// does not also move.
			if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D) )
			{
				return;
			}
		}
		
		
		// Kept so that a move onto an empty cell can be undone.
		Vector2 prevArrowIndex = new Vector2(arrowOnBigKeyboardIndex.x, arrowOnBigKeyboardIndex.y);

		// Each key holds Vector2 offsets to its neighbours; if Q at (0,0) has a down link of
		// (0,1), moving down gives (0,1), which is A.
		ZalvozoButtonExtraStuff buttonScript =
			arrowOverBigKeyboardGameObjects[(int)arrowOnBigKeyboardIndex.x, (int)arrowOnBigKeyboardIndex.y].
				GetComponent<ZalvozoButtonExtraStuff>();
		
		if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL)
		{
			if (xAxisVal > 0f)
			{
				arrowOnBigKeyboardIndex = arrowOnBigKeyboardIndex + buttonScript.linkToButton_right;
			}
			else if (xAxisVal < 0f)
			{
				arrowOnBigKeyboardIndex = arrowOnBigKeyboardIndex + buttonScript.linkToButton_left;
			}
		}
		else if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
		{
			if (yAxisVal > 0f)
			{
				arrowOnBigKeyboardIndex = arrowOnBigKeyboardIndex + buttonScript.linkToButton_up;
			}
			else if (yAxisVal < 0f)
			{
				arrowOnBigKeyboardIndex = arrowOnBigKeyboardIndex + buttonScript.linkToButton_down;
			}
		}
		
		// Clamping keeps the index inside the 10 by 4 grid before it is used as an array index.
		arrowOnBigKeyboardIndex.x = Mathf.Clamp(arrowOnBigKeyboardIndex.x, 0, (numButtonsInXMax-1));
		arrowOnBigKeyboardIndex.y = Mathf.Clamp(arrowOnBigKeyboardIndex.y, 0, (numButtonsInYMax-1));
		if (arrowOverBigKeyboardGameObjects[(int)arrowOnBigKeyboardIndex.x, (int)arrowOnBigKeyboardIndex.y] != null)
		{
			GameObject theButtonToPointAt = arrowOverBigKeyboardGameObjects[(int)arrowOnBigKeyboardIndex.x, (int)arrowOnBigKeyboardIndex.y];
			Transform buttonSprite = theButtonToPointAt.transform.FindChild("ButtonSprite");
			Vector3 pos = buttonSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite buttonSliced = buttonSprite.GetComponent<tk2dSlicedSprite>();
			// The down-pointing arrow is placed 58% of the key's height above the key sprite, with
			// z set to -9.
			posToPointAt.y += buttonSliced.renderer.bounds.size.y*0.58f;
			gameControllerArrow.transform.position = posToPointAt;
		}
		else
		{
			// An empty cell, such as (9,1) to the right of L, puts the arrow back on its previous
			// key.
			arrowOnBigKeyboardIndex = prevArrowIndex;
		}
	}

	/// <summary>
	/// Shared by both plaques: 0 is Cancel and 1 is Yes.
	/// </summary>
	int curButtonNum_forGameControllerArrow_plaque;
	/// <summary>
	/// Plaque button that a select press clicks; GoBackToChoosePlayername clears it.
	/// </summary>
	GameObject buttonArrowIsCurrentyOver;
	/// <summary>
	/// Places the arrow below the chosen delete plaque button, 72% of the graphic's height below
	/// it, and records that button for the select press.
	/// </summary>
	void PositionGameControllerArrowOverPlaqueDeleteButtons()
	{
		if (curButtonNum_forGameControllerArrow_plaque == 0)
		{
			Transform cancelButton = plaqueDeletePlayer.transform.FindChild("Button_Cancel");
			Transform buttonSprite = cancelButton.transform.FindChild("ButtonGraphic");
			Vector3 pos = buttonSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite buttonSliced = buttonSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.y -= buttonSliced.renderer.bounds.size.y*0.72f;
			gameControllerArrow.transform.position = posToPointAt;
			
			buttonArrowIsCurrentyOver = cancelButton.gameObject;
		}
		else if (curButtonNum_forGameControllerArrow_plaque == 1)
		{
			Transform yesButton = plaqueDeletePlayer.transform.FindChild("Button_Yes");
			Transform buttonSprite = yesButton.transform.FindChild("ButtonGraphic");
			Vector3 pos = buttonSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite buttonSliced = buttonSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.y -= buttonSliced.renderer.bounds.size.y*0.72f;
			gameControllerArrow.transform.position = posToPointAt;
			
			buttonArrowIsCurrentyOver = yesButton.gameObject;
		}
	}


    /// <summary>
    /// Same placement as the delete plaque, applied to the cloud plaque's buttons.
    /// </summary>
    void PositionGameControllerArrowOverCloudLoadPlaqueButtons()
    {
        if (curButtonNum_forGameControllerArrow_plaque == 0)
        {
            Transform cancelButton = plaqueCloudLoadPlayer.transform.FindChild("Button_Cancel");
            Transform buttonSprite = cancelButton.transform.FindChild("ButtonGraphic");
            Vector3 pos = buttonSprite.transform.position;
            Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
            tk2dSlicedSprite buttonSliced = buttonSprite.GetComponent<tk2dSlicedSprite>();
            posToPointAt.y -= buttonSliced.renderer.bounds.size.y * 0.72f;
            gameControllerArrow.transform.position = posToPointAt;

            buttonArrowIsCurrentyOver = cancelButton.gameObject;
        }
        else if (curButtonNum_forGameControllerArrow_plaque == 1)
        {
            Transform yesButton = plaqueCloudLoadPlayer.transform.FindChild("Button_Yes");
            Transform buttonSprite = yesButton.transform.FindChild("ButtonGraphic");
            Vector3 pos = buttonSprite.transform.position;
            Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
            tk2dSlicedSprite buttonSliced = buttonSprite.GetComponent<tk2dSlicedSprite>();
            posToPointAt.y -= buttonSliced.renderer.bounds.size.y * 0.72f;
            gameControllerArrow.transform.position = posToPointAt;

            buttonArrowIsCurrentyOver = yesButton.gameObject;
        }
    }



	/// <summary>
	/// Fills the grid row by row from the child names: 10 keys, then 9, then 7 letters plus
	/// Backspace, then Space and Done; every other cell stays null.
	/// </summary>
	void PrepareGamecontrollerStuffForBigKeyboard()
	{
		//row1
		arrowOverBigKeyboardGameObjects[0,0] = bigKeyboard.transform.FindChild("KeyboardButton-Q").gameObject;
		arrowOverBigKeyboardGameObjects[1,0] = bigKeyboard.transform.FindChild("KeyboardButton-W").gameObject;
		arrowOverBigKeyboardGameObjects[2,0] = bigKeyboard.transform.FindChild("KeyboardButton-E").gameObject;
		arrowOverBigKeyboardGameObjects[3,0] = bigKeyboard.transform.FindChild("KeyboardButton-R").gameObject;
		arrowOverBigKeyboardGameObjects[4,0] = bigKeyboard.transform.FindChild("KeyboardButton-T").gameObject;
		arrowOverBigKeyboardGameObjects[5,0] = bigKeyboard.transform.FindChild("KeyboardButton-Y").gameObject;
		arrowOverBigKeyboardGameObjects[6,0] = bigKeyboard.transform.FindChild("KeyboardButton-U").gameObject;
		arrowOverBigKeyboardGameObjects[7,0] = bigKeyboard.transform.FindChild("KeyboardButton-I").gameObject;
		arrowOverBigKeyboardGameObjects[8,0] = bigKeyboard.transform.FindChild("KeyboardButton-O").gameObject;
		arrowOverBigKeyboardGameObjects[9,0] = bigKeyboard.transform.FindChild("KeyboardButton-P").gameObject;
		//row2
		arrowOverBigKeyboardGameObjects[0,1] = bigKeyboard.transform.FindChild("KeyboardButton-A").gameObject;
		arrowOverBigKeyboardGameObjects[1,1] = bigKeyboard.transform.FindChild("KeyboardButton-S").gameObject;
		arrowOverBigKeyboardGameObjects[2,1] = bigKeyboard.transform.FindChild("KeyboardButton-D").gameObject;
		arrowOverBigKeyboardGameObjects[3,1] = bigKeyboard.transform.FindChild("KeyboardButton-F").gameObject;
		arrowOverBigKeyboardGameObjects[4,1] = bigKeyboard.transform.FindChild("KeyboardButton-G").gameObject;
		arrowOverBigKeyboardGameObjects[5,1] = bigKeyboard.transform.FindChild("KeyboardButton-H").gameObject;
		arrowOverBigKeyboardGameObjects[6,1] = bigKeyboard.transform.FindChild("KeyboardButton-J").gameObject;
		arrowOverBigKeyboardGameObjects[7,1] = bigKeyboard.transform.FindChild("KeyboardButton-K").gameObject;
		arrowOverBigKeyboardGameObjects[8,1] = bigKeyboard.transform.FindChild("KeyboardButton-L").gameObject;
		//row3
		arrowOverBigKeyboardGameObjects[0,2] = bigKeyboard.transform.FindChild("KeyboardButton-Z").gameObject;
		arrowOverBigKeyboardGameObjects[1,2] = bigKeyboard.transform.FindChild("KeyboardButton-X").gameObject;
		arrowOverBigKeyboardGameObjects[2,2] = bigKeyboard.transform.FindChild("KeyboardButton-C").gameObject;
		arrowOverBigKeyboardGameObjects[3,2] = bigKeyboard.transform.FindChild("KeyboardButton-V").gameObject;
		arrowOverBigKeyboardGameObjects[4,2] = bigKeyboard.transform.FindChild("KeyboardButton-B").gameObject;
		arrowOverBigKeyboardGameObjects[5,2] = bigKeyboard.transform.FindChild("KeyboardButton-N").gameObject;
		arrowOverBigKeyboardGameObjects[6,2] = bigKeyboard.transform.FindChild("KeyboardButton-M").gameObject;
		arrowOverBigKeyboardGameObjects[7,2] = bigKeyboard.transform.FindChild("KeyboardButton-Backspace").gameObject;
		//row4
		arrowOverBigKeyboardGameObjects[0,3] = bigKeyboard.transform.FindChild("KeyboardButton-Space").gameObject;
		arrowOverBigKeyboardGameObjects[1,3] = bigKeyboard.transform.FindChild("KeyboardButton-Done").gameObject;
	}


	/// <summary>
	/// Places the arrow to the left of the selected slot, shifted by 59% of the slot's width and
	/// pointing right; index 6 instead puts it 31 units above the back button, pointing down.
	/// </summary>
	void PositionGameControllerArrowOverSlots()
	{
		gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		
		if (curSlotNum_forGameControllerArrow == 0)
		{
			Transform slotSprite = addPlayerSlot1.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot1;
		}
		else if (curSlotNum_forGameControllerArrow == 1)
		{
			Transform slotSprite = addPlayerSlot2.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot2;
		}
		else if (curSlotNum_forGameControllerArrow == 2)
		{
			Transform slotSprite = addPlayerSlot3.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot3;
		}
		else if (curSlotNum_forGameControllerArrow == 3)
		{
			Transform slotSprite = addPlayerSlot4.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot4;
		}
		else if (curSlotNum_forGameControllerArrow == 4)
		{
			Transform slotSprite = addPlayerSlot5.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot5;
		}
		else if (curSlotNum_forGameControllerArrow == 5)
		{
			Transform slotSprite = addPlayerSlot6.transform.FindChild("SlotSprite");
			Vector3 pos = slotSprite.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			tk2dSlicedSprite slotSliced = slotSprite.GetComponent<tk2dSlicedSprite>();
			posToPointAt.x -= slotSliced.renderer.bounds.size.x*0.59f;
			gameControllerArrow.transform.position = posToPointAt;
			
			slotArrowIsCurrentyOver = addPlayerSlot6;
		}
		else if (curSlotNum_forGameControllerArrow == 6)
		{
			Vector3 pos = buttonBackToMainMenu.transform.position;
			Vector3 posToPointAt = new Vector3(pos.x, pos.y, -9f);
			posToPointAt.y += 31f;
			gameControllerArrow.transform.position = posToPointAt;

			gameControllerArrow.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
		}
	}




    /// <summary>
    /// Polls controller buttons each frame, but only in controller input mode, outside None and
    /// LoadingNextScene, and while inputs are enabled; select clicks whatever the arrow marks, Back
    /// goes through Fire2ButtonWasPressed, and PlaceX deletes the slot under the arrow.
    /// </summary>
    public void Update_AlternateButtonInput()
	{
		if (changePlayerState == CHANGEPLAYERSTATES.LoadingNextScene)
		{
			return;
		}
		if (changePlayerState == CHANGEPLAYERSTATES.None)
		{
			return;
		}

		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
		{
			return;
		}

		if (ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
		{
			return;
		}
        if (playerActionsZalvozo.SelectOrPaint.WasPressed ||
			Input.GetKeyDown(KeyCode.Space))
		{
            // Select is ignored while the credits are scrolling.
            if (creditsAniIsPlaying)
            {
                return;
            }

			if (changePlayerState == CHANGEPLAYERSTATES.ChooseSlot)
			{
				if (curSlotNum_forGameControllerArrow == 6)
				{
					buttonBackToMainMenu.GetComponent<tk2dUIItem>().SimulateClick();
				}
				else
				{
					slotArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
				}
			}
			else if (changePlayerState == CHANGEPLAYERSTATES.DeletePlayerPlaque)
			{
				buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
			}
			else if (changePlayerState == CHANGEPLAYERSTATES.CloudLoadPlayerPlaque)
			{
				buttonArrowIsCurrentyOver.GetComponent<tk2dUIItem>().SimulateClick();
			}
			else if (changePlayerState == CHANGEPLAYERSTATES.AddNewPlayer)
			{
				if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
				{
					//pressing one of these keys while typing a letter
					return;
				}

				GameObject theButtonPressed = arrowOverBigKeyboardGameObjects[(int)arrowOnBigKeyboardIndex.x, 
				                                                              (int)arrowOnBigKeyboardIndex.y];

				// Only keys that carry a tk2dUIItem are clicked.
				if (theButtonPressed.GetComponent<tk2dUIItem>() != null)
				{
					theButtonPressed.GetComponent<tk2dUIItem>().SimulateClick();
				}
			}
		}

		else if (playerActionsZalvozo.Back.WasReleased)
		{
            // bButtonWasDown swallows one Back release and is cleared while doing so.
            if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown)
            {
                ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.bButtonWasDown = false;
                return;
            }
			Fire2ButtonWasPressed();
		}

		else if (playerActionsZalvozo.PlaceX.WasPressed)
		{
			if (changePlayerState == CHANGEPLAYERSTATES.ChooseSlot)
			{
				GameObject thisSlot = slotArrowIsCurrentyOver.transform.FindChild("SlotSprite").gameObject;
				GameObject thisSlot_Xbutton = thisSlot.transform.FindChild("Button_X").gameObject;
				// The X button is active only on occupied slots other than the current player's,
				// so this follows the same rule as a mouse click.
				if (thisSlot_Xbutton.activeSelf)
				{
					thisSlot_Xbutton.GetComponent<tk2dUIItem>().SimulateClick();
				}
			}
		}

	}


	/// <summary>
	/// Back on the slot list leaves for the main menu by clicking the back button, and on the
	/// delete plaque it clicks Cancel; in the other states it does nothing.
	/// </summary>
	public void Fire2ButtonWasPressed()
	{
        if (changePlayerState == CHANGEPLAYERSTATES.ChooseSlot)
        {
			// The state changes before the simulated click so that later Back presses are ignored.
			changePlayerState = CHANGEPLAYERSTATES.LoadingNextScene;
			buttonBackToMainMenu.GetComponent<tk2dUIItem>().SimulateClick();
        }
		else if (changePlayerState == CHANGEPLAYERSTATES.DeletePlayerPlaque)
        {
			GameObject cancelButton = plaqueDeletePlayer.transform.FindChild("Button_Cancel").gameObject;
			cancelButton.GetComponent<tk2dUIItem>().SimulateClick();
		}
	}



	/// <summary>
	/// Loads the main menu without a fade; tweens are killed first without completing, so none of
	/// them keeps driving objects from this scene.
	/// </summary>
	public void GoToMainMenu()
	{
		changePlayerState = CHANGEPLAYERSTATES.LoadingNextScene;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		if (buttonBackToMainMenu.activeSelf)
		{
			buttonBackToMainMenu.GetComponent<tk2dUIItem>().enabled = false;
		}


		DG.Tweening.DOTween.KillAll(false);
		Application.LoadLevel("MainMenu_tk2d");
	}

	/// <summary>
	/// Fades to a solid colour over 0.25 s out and 0.25 s in before loading the main menu.
	/// </summary>
	public void GoToMainMenuWithFade()
	{
		changePlayerState = CHANGEPLAYERSTATES.LoadingNextScene;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);

		buttonBackToMainMenu.GetComponent<tk2dUIItem>().enabled = false;

		DG.Tweening.DOTween.KillAll(false);
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("MainMenu_tk2d", 0.25f, 0.25f, new Color(0.9019608f, 0.80784315f, 0.7490196f, 1f));
	}




	/// <summary>
	/// Slides the name-entry UI off screen over 0.35 s: the keyboard to the right, the name box to
	/// the left and the prompt upward; GoToIntro_pt2 runs when the keyboard tween completes, and
	/// the other two tweens run for the same time.
	/// </summary>
	public void GoToIntro()
	{
		changePlayerState = CHANGEPLAYERSTATES.LoadingNextScene;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);


		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			gameControllerArrow.SetActive(false);
		}

        // Keyboard
		Vector3 targetPosKeyboard = new Vector3();
		targetPosKeyboard.x = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(1f, 0.5f, 0f)).x;
		targetPosKeyboard.y = bigKeyboard.transform.position.y;
		targetPosKeyboard.z = bigKeyboard.transform.position.z;

		tk2dSlicedSprite keyboardBackgroundBar = bigKeyboard.transform.Find("KeyboardBackground").GetComponent<tk2dSlicedSprite>();
		float barWidth = keyboardBackgroundBar.renderer.bounds.size.x;
		// Moves the keyboard past the right edge by 1.1 times its background width, so it ends
		// fully out of view.
		targetPosKeyboard.x += barWidth * 1.1f;

		Tweener tweener = DG.Tweening.DOTween.To(delegate() {
			return bigKeyboard.transform.position;
		}, delegate(Vector3 x) {
			bigKeyboard.transform.position = x;
		}, targetPosKeyboard, 0.35f);
		DG.Tweening.TweenSettingsExtensions.SetEase(tweener, Ease.InCubic);
		DG.Tweening.TweenSettingsExtensions.OnComplete(tweener, new DG.Tweening.TweenCallback(GoToIntro_pt2));
		DG.Tweening.TweenExtensions.Play(tweener);



        // enter name box
        Vector3 targetPosEnterNameBox = new Vector3();
        targetPosEnterNameBox.x = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0f, 0.5f, 0f)).x;
        targetPosEnterNameBox.y = enterNameBox.transform.position.y;
        targetPosEnterNameBox.z = bigKeyboard.transform.position.z;

        tk2dSlicedSprite enterNameBoxSpr = enterNameBox.transform.Find("LabelBackgroundSelected").GetComponent<tk2dSlicedSprite>();
		float keywidth = enterNameBoxSpr.renderer.bounds.size.x;
		targetPosEnterNameBox.x -= keywidth * 1.1f;

		Tweener tweener_enterNameBox = DG.Tweening.DOTween.To(delegate() {
			return enterNameBox.transform.position;
		}, delegate(Vector3 x) {
			enterNameBox.transform.position = x;
		}, targetPosEnterNameBox, 0.35f);
		DG.Tweening.TweenSettingsExtensions.SetEase(tweener_enterNameBox, Ease.InCubic);
		DG.Tweening.TweenExtensions.Play(tweener_enterNameBox);





        // please enter name label
        Vector3 targetPosPlaseEnterNameLabel = new Vector3();
        // Viewport y 1 is the top edge; the label's x is kept and it rises by 1.1 times its own
        // height to clear the screen.
        targetPosPlaseEnterNameLabel = theTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0f, 1f, 0f));
        targetPosPlaseEnterNameLabel.x = pleaseEnterNameTextmesh.transform.position.x;
		targetPosPlaseEnterNameLabel.y += pleaseEnterNameTextmesh.renderer.bounds.size.y * 1.1f;

		Tweener tweener_pleaseEnterNameLabel = DG.Tweening.DOTween.To(delegate() {
			return pleaseEnterNameTextmesh.transform.position;
		}, delegate(Vector3 x) {
			pleaseEnterNameTextmesh.transform.position = x;
		}, targetPosPlaseEnterNameLabel, 0.35f);
		DG.Tweening.TweenSettingsExtensions.SetEase(tweener_pleaseEnterNameLabel, Ease.InCubic);
		DG.Tweening.TweenExtensions.Play(tweener_pleaseEnterNameLabel);
	}

	/// <summary>
	/// Fades the music to silence over 0.35 s, kills the remaining tweens, and fades to black into
	/// the intro movie scene.
	/// </summary>
	public void GoToIntro_pt2()
	{
        DarkTonic.MasterAudio.MasterAudio.FadePlaylistToVolume(0f, 0.35f);
		DarkTonic.MasterAudio.MasterAudio.Instance.crossFadeTime = 0f;





        DG.Tweening.DOTween.KillAll(false);
        ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("GhostIntroMovie_pt1_tk2d", 0.5f, 0.5f, new Color(0f, 0f, 0f, 1f));
	}
	
	
	void DeviceInputChanged(bool showGameControllerStuff)
	{
		// During the credits the arrow stays hidden whatever the input device.
		if (doingCreditsAni)
		{
			showGameControllerStuff = false;
		}

        if (gameControllerArrow != null)
        {
            gameControllerArrow.SetActive(showGameControllerStuff);
        }
	}
}
