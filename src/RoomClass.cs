/*
 * Handles taps on one room tile in the halls. A tap only acts when this room is the centred
 * current room and nothing blocks it: a scene load, scrolling, the ghost intro, a lock or the
 * paywall. It then plays a sound, freezes the halls scroller, enlarges the room by 5% and saves
 * its name. After 0.08 s it restores the scale and either starts the mystery masterpiece flow or
 * sets a pan amount and loads the level select scene.
 */
using UnityEngine;


using DarkTonic.MasterAudio;

public class RoomClass : MonoBehaviour {

	/// <summary>
	/// Read by ScrollCameraHalls to pick this room's depth when it is off centre, and used here to
	/// pick the vertical pan of the level select transition.
	/// </summary>
	public ZSORT_POSITIONS zSortPosition = ZSORT_POSITIONS.MIDDLE;
	

	public string roomDirName;
	public bool locked;
	public tk2dTextMesh featuringLabel;
	public tk2dTextMesh lockedTitleLabel;
	public tk2dSprite titleSprite;
	public tk2dSprite titleSprite2;
	public tk2dSprite wallsAndFloorSprite;
	public tk2dSprite bench1Sprite;
	public tk2dSprite bench2Sprite;
	public tk2dSprite characterSprite;
	public tk2dSprite exhibitOpenSprite;
	public tk2dSprite padlockSprite;
	public tk2dTextMesh padlockRibbonsNumLabel;
	public tk2dSprite meterSprite;
	public tk2dClippedSprite meterFillSprite;
	public int ribbonLock;
	public float percentOfPaintingsComplete;
	
	
	private tk2dUIItem myTk2dUiItem;
	
	private HallsManager hallsManager;
	private ScrollCameraHalls scrollCamera;

	/// <summary>
	/// Scale saved by ScaleUpRoom so that the delayed scale-down methods can put it back.
	/// </summary>
	private Vector3 scaleSave = new Vector3();


	// Use this for initialization
	void Awake () {

		// OnEnable subscribes through this reference, so the component must be present on the same
		// object before the room is enabled.
		myTk2dUiItem = gameObject.GetComponent<tk2dUIItem>();

		// GameObject.Find returns null when no active object has the name, so these lookups need
		// objects named HallsManager and tk2dCamera in the scene.
		hallsManager = GameObject.Find("HallsManager").GetComponent<HallsManager>();
		scrollCamera = GameObject.Find("tk2dCamera").GetComponent<ScrollCameraHalls>();

	}
	
	
	void OnEnable(){
		
		myTk2dUiItem.OnClick += RespondToClick;
	}
	
	void OnDisable(){
		
		myTk2dUiItem.OnClick -= RespondToClick;
	}
	

	void OnDestroy() {

		hallsManager = null;
		scrollCamera = null;

		
	}


	public void RespondToClick(){


		if(hallsManager.loadingNextScene) return;
		if(scrollCamera.scrollState != ScrollCameraHalls.HALLS_SCROLLSTATES.None) return;
		if(hallsManager.doingTransitionFromGhostIntro) return;
		if(locked) return;
		// Paywall guard: the tap is ignored when the upgrade button is in either of these two
		// states and the current room's child index is at or past paywallActiveRoomNum.
		if((hallsManager.buttonUpgradeScript.myState == "PurchasesStillAvailable" || hallsManager.buttonUpgradeScript.myState == "NotOKToDoIAP") && hallsManager.GetChildIndexNumOfCurRoom() >= hallsManager.paywallActiveRoomNum) return;


			
		// Taps on rooms that are not the centred one fall through and do nothing here.
		if(hallsManager.currentRoom == this){

			MasterAudio.PlaySound("buttonB");

			// This state makes ScrollCameraHalls.Update return at once, which freezes scrolling
			// and input during the transition.
			scrollCamera.scrollState = ScrollCameraHalls.HALLS_SCROLLSTATES.LoadingRoomOrMMSelection;

			ScaleUpRoom();



			// ScrollCameraHalls.Start reads this key to put the camera back on this room next
			// time.
			PlayerPrefs.SetString ("lastRoomPlayerWasIn", hallsManager.currentRoom.roomDirName);


			if(hallsManager.currentRoom.roomDirName == "Mystery Masterpiece"){

				// Invoke looks the method up by its string name, so renaming either delayed method
				// needs this string changed too.
				Invoke ("ScaleDownRoom_StartMysteryMasterpieceStuff", 0.08f);
			}
			else{

				GlobalStuffManager.Inst.SetAllowingOfScreenOrientationChange(false);
				Invoke ("ScaleDownRoom_StartZoomingInOnRoom", 0.08f);
			}

		}
	}


	private void ScaleUpRoom(){

		scaleSave = hallsManager.currentRoom.transform.localScale;
		hallsManager.currentRoom.transform.localScale = new Vector3(hallsManager.currentRoom.transform.localScale.x * 1.05f, hallsManager.currentRoom.transform.localScale.y * 1.05f, hallsManager.currentRoom.transform.localScale.z);
	
	}


	private void ScaleDownRoom_StartZoomingInOnRoom(){
		
		hallsManager.currentRoom.transform.localScale = scaleSave;
		GlobalStuffManager.Inst.currentRoomDirName = roomDirName;

if( Screen.width > Screen.height ){
		switch(zSortPosition){

		case ZSORT_POSITIONS.TOP:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = 0.31f;
		break;
		case ZSORT_POSITIONS.MIDDLE:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = 0.05f;
		break;
		case ZSORT_POSITIONS.BOTTOM:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = -0.16f;
		break;

		}//SWITCH - zSortPos
}
else{
		switch(zSortPosition){

		case ZSORT_POSITIONS.TOP:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = 0.2f;
		break;
		case ZSORT_POSITIONS.MIDDLE:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = 0.05f;
		break;
		case ZSORT_POSITIONS.BOTTOM:
			GlobalStuffManager.Inst.hallsToLevelSelectTransitionPanYAmount = -0.13f;
		break;

		}//SWITCH - zSortPos
}

		DG.Tweening.DOTween.KillAll();

		// Setting this makes the first guard in RespondToClick ignore any further taps.
		hallsManager.loadingNextScene = true;
		ZalvozoSceneTransition.Inst.comingFromScene = ZalvozoSceneTransition.COMINGFROMSCENE.HALLS;
		ZalvozoSceneTransition.Inst.LoadScene_DoScreenCaptureMaskAni("LevelSelect_tk2d", 0.85f, Camera.main.aspect);

	}


	private void ScaleDownRoom_StartMysteryMasterpieceStuff(){
		
		// Restores the scale from before the 5% enlargement before handing control to
		// HallsManager.
		hallsManager.currentRoom.transform.localScale = scaleSave;
		hallsManager.StartMysteryMasterpieceStuff();

	}



	public enum ZSORT_POSITIONS{
		TOP, 
		MIDDLE, 
		BOTTOM
	}//POSITIONS





}
