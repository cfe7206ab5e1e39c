using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

// The halls: one room per child of roomsContainer, left to right. ScrollCameraHalls scrolls and
// centres them; this sets up each room's lock, padlock and meter, dims rooms, keeps the paywall
// prompt, the back and upgrade buttons and the controller arrow, plays the entrance from the ghost
// intro and starts a Mystery Masterpiece.
public class HallsManager : MonoBehaviour
{
	public enum ARROWBOTTOMOFSCREENSTATES { NONE, LEFTBUTTON, RIGHTBUTTON }

	public GameObject roomsContainer;
	public RoomClass currentRoom;
	public ARROWBOTTOMOFSCREENSTATES arrowBottomOfScreenState;
	public ScrollCameraHalls scrollCamera;

	public GameObject buttonBackToMainMenu;
	public GameObject buttonUpgrade;
	public ButtonUpgradeScript buttonUpgradeScript;
	public GameObject selectARoomLabel;
	public GameObject paywallLabel;
	public GameObject alertPlayerNoActivityLabel;
	public GameObject plaqueMysteryMasterpiece;
	public EMTransition emTransition_fromGhostIntro;

	// Rooms at this child index and beyond open only once the full game is bought.
	public int paywallActiveRoomNum;
	public bool loadingNextScene;
	public bool doingTransitionFromGhostIntro;

	private PlayerActionsZalvozo playerActionsZalvozo;
	private int plaqueButtonIndex;

	void Awake()
	{
		playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;
		ZalvozoDelegatesAndEvents.Inst.DoNothing();
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves += MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onDeviceInputChange += DeviceInputChanged;

		// Before ScrollCameraHalls.Start reads the locks to dim and centre the rooms.
		List<string> unlocked = GlobalStuffManager.Inst.GetListOfRoomsCurrentlyUnlocked();
		foreach (RoomClass room in roomsContainer.GetComponentsInChildren<RoomClass>())
		{
			room.locked = !unlocked.Contains(room.roomDirName);
			room.percentOfPaintingsComplete = GlobalStuffManager.Inst.GetPercentOfPaintingsCompleteInThisRoom(room.roomDirName);
			room.padlockRibbonsNumLabel.text = room.ribbonLock.ToString();
			room.padlockSprite.gameObject.SetActive(room.locked);
			room.padlockRibbonsNumLabel.gameObject.SetActive(room.locked);
			room.lockedTitleLabel.gameObject.SetActive(room.locked);
			room.titleSprite.gameObject.SetActive(!room.locked);
			room.meterSprite.gameObject.SetActive(!room.locked);
			room.meterFillSprite.scale = new Vector3(room.percentOfPaintingsComplete, 1f, 1f);
		}
		scrollCamera.border_leftScroll = roomsContainer.transform.GetChild(0).position.x;
		scrollCamera.border_rightScroll = roomsContainer.transform.GetChild(roomsContainer.transform.childCount - 1).position.x;
		plaqueMysteryMasterpiece.SetActive(false);
		alertPlayerNoActivityLabel.SetActive(false);
	}

	void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves -= MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onDeviceInputChange -= DeviceInputChanged;
	}

	void Start()
	{
		GlobalStuffManager.Inst.gameControllerRepeatMovesMode = GameplayCommonStuff.GAMECONTROLLER_REPEATMODES.Menus;
		buttonUpgradeScript.SetStateAndPosition();
		buttonUpgrade.SetActive(buttonUpgradeScript.isOnScreen);
		// After ScrollCameraHalls.Start has found the centred room.
		Invoke("ShowOrHideSelectARoom_becauseOfPaywall", 0f);
		Invoke("ShowAlertPlayerNoActivityLabel", 8f);

		ZalvozoSceneTransition transition = ZalvozoSceneTransition.Inst;
		if (transition.startMaskAniAfterSceneLoads && transition.comingFromScene == ZalvozoSceneTransition.COMINGFROMSCENE.GHOSTINTRO)
		{
			// Rooms take no clicks until the ghost intro's screen capture has been masked away.
			doingTransitionFromGhostIntro = true;
			emTransition_fromGhostIntro.gameObject.SetActive(true);
			emTransition_fromGhostIntro.renderer.material.SetTexture("_ImgTex", transition.screenCaptureTex2D);
			emTransition_fromGhostIntro.duration = transition.maskAniTransitionTimeMax;
			emTransition_fromGhostIntro.Play();
			Invoke("DoneWithSceneTransition", transition.maskAniTransitionTimeMax);
		}
		else
		{
			DoneWithSceneTransition();
		}
		// ZalvozoSceneTransition never clears these itself.
		transition.startMaskAniAfterSceneLoads = false;
		transition.comingFromScene = ZalvozoSceneTransition.COMINGFROMSCENE.NONE;
		GlobalStuffManager.Inst.SetAllowingOfScreenOrientationChange(true);
	}

	void DoneWithSceneTransition()
	{
		doingTransitionFromGhostIntro = false;
		emTransition_fromGhostIntro.gameObject.SetActive(false);
		ZalvozoSceneTransition.Inst.doingMaskAniTransition = false;
		Destroy(ZalvozoSceneTransition.Inst.screenCaptureTex2D);
		ZalvozoSceneTransition.Inst.screenCaptureTex2D = null;
	}

	// A hint to scroll, for a player who is still on the first room.
	void ShowAlertPlayerNoActivityLabel()
	{
		alertPlayerNoActivityLabel.SetActive(scrollCamera.transform.localPosition.x <= 0f && !loadingNextScene);
	}

	void Update()
	{
		if (loadingNextScene || !GlobalStuffManager.Inst.inputsEnabled) return;
		if (ZalvozoDelegatesAndEvents.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController) return;

		if (playerActionsZalvozo.SelectOrPaint.WasPressed)
		{
			if (plaqueMysteryMasterpiece.activeSelf) plaqueMysteryMasterpiece.GetComponentsInChildren<tk2dUIItem>()[plaqueButtonIndex].SimulateClick();
			else if (arrowBottomOfScreenState == ARROWBOTTOMOFSCREENSTATES.LEFTBUTTON) buttonBackToMainMenu.GetComponent<tk2dUIItem>().SimulateClick();
			else if (arrowBottomOfScreenState == ARROWBOTTOMOFSCREENSTATES.RIGHTBUTTON) buttonUpgrade.GetComponent<tk2dUIItem>().SimulateClick();
			else if (currentRoom != null) currentRoom.RespondToClick();
		}
		else if (playerActionsZalvozo.Back.WasPressed)
		{
			if (plaqueMysteryMasterpiece.activeSelf)
			{
				ClickedOnMMCancel();
				return;
			}
			// Going on the press: the next scene swallows its release.
			GlobalStuffManager.Inst.bButtonWasDown = true;
			ButtonBackToMainMenuClicked();
		}
	}

	// Left and right move the centred room through ScrollCameraHalls; here down goes to the bottom
	// buttons, left and right between them, up back to the room, and left and right on the plaque.
	void MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal)
	{
		if (loadingNextScene || !GlobalStuffManager.Inst.inputsEnabled) return;
		if (plaqueMysteryMasterpiece.activeSelf)
		{
			if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL) MovePlaqueArrow(plaqueButtonIndex + (xAxisVal > 0f ? 1 : -1));
			return;
		}
		if (scrollCamera.scrollState != ScrollCameraHalls.HALLS_SCROLLSTATES.None) return;

		if (moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL)
		{
			scrollCamera.MoveGameControllerArrowToRoom_OrBottomScreenButton(currentRoom, yAxisVal < 0f ? ARROWBOTTOMOFSCREENSTATES.LEFTBUTTON : ARROWBOTTOMOFSCREENSTATES.NONE);
		}
		else if (moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL && arrowBottomOfScreenState != ARROWBOTTOMOFSCREENSTATES.NONE)
		{
			scrollCamera.MoveGameControllerArrowToRoom_OrBottomScreenButton(currentRoom, xAxisVal > 0f && buttonUpgrade.activeSelf ? ARROWBOTTOMOFSCREENSTATES.RIGHTBUTTON : ARROWBOTTOMOFSCREENSTATES.LEFTBUTTON);
		}
	}

	void DeviceInputChanged(bool showGameControllerStuff)
	{
		scrollCamera.gameControllerArrow.SetActive(showGameControllerStuff);
		if (showGameControllerStuff) scrollCamera.MoveGameControllerArrowToRoom_OrBottomScreenButton(currentRoom, arrowBottomOfScreenState);
	}

	public void ButtonBackToMainMenuClicked()
	{
		if (loadingNextScene) return;
		DOTween.KillAll();
		loadingNextScene = true;
		Application.LoadLevel("MainMenu_tk2d");
	}

	public Vector3 GetPosOfThisRoom(string roomDirName)
	{
		// A name no room has (say a renamed room) falls back to the first room.
		Transform found = roomsContainer.transform.GetChild(0);
		foreach (Transform room in roomsContainer.transform)
		{
			if (room.GetComponent<RoomClass>().roomDirName == roomDirName) found = room;
		}
		return found.position;
	}

	public int GetChildIndexNumOfCurRoom()
	{
		for (int i = 0; i < roomsContainer.transform.childCount; i++)
		{
			if (roomsContainer.transform.GetChild(i).GetComponent<RoomClass>() == currentRoom) return i;
		}
		return -1;
	}

	// 'D' darkens the room ('D' with lockedRoomInCentre less so), 'U' restores it; alpha is kept.
	public void DimOrUndimThisRoom(char dimOrUndim, RoomClass theRoom, bool lockedRoomInCentre)
	{
		float shade = dimOrUndim == 'U' ? 1f : (lockedRoomInCentre ? 0.6f : 0.4f);
		foreach (tk2dBaseSprite sprite in theRoom.GetComponentsInChildren<tk2dBaseSprite>(true)) sprite.color = new Color(shade, shade, shade, sprite.color.a);
		foreach (tk2dTextMesh label in theRoom.GetComponentsInChildren<tk2dTextMesh>(true)) label.color = new Color(shade, shade, shade, label.color.a);
	}

	public void UnDimJust_PadlockAndLockedLevelTitle(RoomClass theRoom)
	{
		theRoom.padlockSprite.color = new Color(1f, 1f, 1f, theRoom.padlockSprite.color.a);
		theRoom.padlockRibbonsNumLabel.color = new Color(1f, 1f, 1f, theRoom.padlockRibbonsNumLabel.color.a);
		theRoom.lockedTitleLabel.color = new Color(1f, 1f, 1f, theRoom.lockedTitleLabel.color.a);
	}

	// Over a room behind the paywall the halls say so instead of asking for a room.
	public void ShowOrHideSelectARoom_becauseOfPaywall()
	{
		bool paywalled = (buttonUpgradeScript.myState == "PurchasesStillAvailable" || buttonUpgradeScript.myState == "NotOKToDoIAP") && GetChildIndexNumOfCurRoom() >= paywallActiveRoomNum;
		selectARoomLabel.SetActive(!paywalled);
		paywallLabel.SetActive(paywalled);
	}

	// Reached 0.08 s after the centred Mystery Masterpiece room is clicked; its plaque offers a
	// game for glory (award targets and checkmark ribbons) or a quick fix, or cancel.
	public void StartMysteryMasterpieceStuff()
	{
		plaqueMysteryMasterpiece.SetActive(true);
		scrollCamera.gameControllerArrow.SetActive(false);
		MovePlaqueArrow(0);
	}

	void MovePlaqueArrow(int index)
	{
		tk2dUIItem[] buttons = plaqueMysteryMasterpiece.GetComponentsInChildren<tk2dUIItem>();
		plaqueButtonIndex = Mathf.Clamp(index, 0, buttons.Length - 1);
		scrollCamera.gameControllerArrow_ForPlaques.SetActive(GlobalStuffManager.Inst.useGameController);
		scrollCamera.gameControllerArrow_ForPlaques.transform.position = buttons[plaqueButtonIndex].transform.position + new Vector3(0f, 28f, -9f);
	}

	public void ClickedOnMMCancel()
	{
		plaqueMysteryMasterpiece.SetActive(false);
		scrollCamera.gameControllerArrow_ForPlaques.SetActive(false);
		scrollCamera.scrollState = ScrollCameraHalls.HALLS_SCROLLSTATES.None;
		scrollCamera.MoveGameControllerArrowToRoom_OrBottomScreenButton(currentRoom, ARROWBOTTOMOFSCREENSTATES.NONE);
	}

	public void ClickedOnMMForGlory() { StartMysteryMasterpiece(true); }

	public void ClickedOnMMQuickFix() { StartMysteryMasterpiece(false); }

	// A painting picked at random from the unlocked rooms, played on Normal with its title hidden.
	void StartMysteryMasterpiece(bool forGlory)
	{
		List<string> rooms = new List<string>();
		foreach (RoomClass room in roomsContainer.GetComponentsInChildren<RoomClass>())
		{
			if (!room.locked && room.roomDirName != "Mystery Masterpiece") rooms.Add(room.roomDirName);
		}
		GlobalStuffManager gsm = GlobalStuffManager.Inst;
		gsm.currentRoomDirName = rooms[Random.Range(0, rooms.Count)];
		List<PaintingInfo> paintings = null;
		RoomsInfo.Inst.GetPaintingsInfo(gsm.currentRoomDirName, ref paintings);
		PaintingInfo painting = paintings[Random.Range(0, paintings.Count)];
		gsm.curPaintingFilename = painting.filename;
		gsm.curPaintingTitle = painting.title;
		gsm.mysteryMasterpieceIsOn = true;
		gsm.mmForGloryIsOn = forGlory;
		gsm.difficultyLevel = GameplayCommonStuff.DifficultyLevels.NORMAL;
		gsm.tutorialIsOn = false;
		gsm.helpingHandIsOn = false;

		loadingNextScene = true;
		DOTween.KillAll();
		Application.LoadLevel("Gameplay_tk2d");
	}
}
