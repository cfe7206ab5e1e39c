/*
 * Scrolls the halls camera sideways and chooses which room sits in the centre. Mouse wheel, mouse
 * drag and controller stick all feed panPosition, which sets momentumX. Each frame Update slows
 * momentumX by friction, moves the camera and clamps it to the borders. It then calls
 * UpdateHallsScaleAndDimming_returnCentermostRoom to scale, dim and depth-sort the rooms and pick
 * the centred one, and decides whether to snap onto it. scrollState is shared with RoomClass,
 * which ignores taps unless it is None, and LoadingRoomOrMMSelection stops Update entirely.
 */
using System;
using UnityEngine;

using System.Collections.Generic;


public class ScrollCameraHalls : MonoBehaviour {

	/// <summary>
	/// Camera x limits; crossing either one clamps the camera there and stops momentum.
	/// </summary>
	public float border_leftScroll;
	public float border_rightScroll;

	public GameObject gameControllerArrow;
	public GameObject gameControllerArrow_ForPlaques;


	public HALLS_SCROLLSTATES scrollState;






	public tk2dSprite roomForGettingMeasurements;

	public Vector3 firstClickPos = Vector3.zero;
	public Vector3 mouseDelta = Vector3.zero;
	public float percentOfScreenForCheck = 0.1f;

	
	private HallsManager hallsManager;
	
	private tk2dCamera myTk2dCamera;

	private PlayerActionsZalvozo playerActionsZalvozo;
	

	public GameObject backgroundParticles;
	public tk2dTextMesh testTextMesh;
	public tk2dTextMesh testTextMesh2;

	/// <summary>
	/// Scroll speed in units per second; its sign gives the direction and Update multiplies it by
	/// Time.deltaTime.
	/// </summary>
	public float momentumX;
	private float distanceBetweenRoomsX;
	private float cruiseSlowSpeed;
	private float maxSpeed;
	private float frictionPercent;
	
	
	/// <summary>
	/// The centred room is scaled up to 1.15 and rooms outside the centre window stay at 1.0.
	/// </summary>
	private float primaryRoomScale = 1.15f;
	private float secondaryRoomScale = 1.0f;
	/// <summary>
	/// Together with frictionPercent this slows momentum by 600 * 0.7 = 420 units per second each
	/// second.
	/// </summary>
	private float frictionNum = 600f;


	private List<RoomClass> roomList = new List<RoomClass>();

	/// <summary>
	/// Sign of momentumX on the previous moving frame (-1, 0 or 1); it is only updated while
	/// momentum is nonzero.
	/// </summary>
	private float lastFrameScrollDir;
	/// <summary>
	/// A room the camera passed at speed or reversed on; snapping skips it while it stays the
	/// current room.
	/// </summary>
	private RoomClass disqualifiedRoomFromSnapping;

	/// <summary>
	/// Target room child index, or -1 for none; when set, snapping waits until the current room
	/// index reaches it in the direction of travel.
	/// </summary>
	private int clickedOnOtherRoomIndex = -1;

	private bool scrollHappened;


	
	void Awake () {

		playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;

		cruiseSlowSpeed = 350f;
		maxSpeed = 1000f;
		frictionPercent = 0.7f;


		myTk2dCamera = transform.GetComponent<tk2dCamera>();
		
		hallsManager = GameObject.Find("HallsManager").GetComponent<HallsManager>();

		// The list follows child order, so list positions match the indices from
		// GetChildIndexNumOfCurRoom.
		for(int i = 0; i < hallsManager.roomsContainer.transform.childCount; i++){
			
			RoomClass rClass = hallsManager.roomsContainer.transform.GetChild(i).GetComponent<RoomClass>();
			
			roomList.Add(rClass);
			
		}

	}


	void OnDestroy() {

		hallsManager = null;
		
	}
	
	
	// Use this for initialization
	void Start () {
		

		string nameOfLastRoomPlayerWasIn = PlayerPrefs.GetString ("lastRoomPlayerWasIn");
		// With no saved room the camera starts on "Training Hall".
		if(nameOfLastRoomPlayerWasIn == string.Empty) nameOfLastRoomPlayerWasIn = "Training Hall";
		
		transform.position = new Vector3(hallsManager.GetPosOfThisRoom(nameOfLastRoomPlayerWasIn).x, transform.position.y, transform.position.z);
		
		UpdateBackgroundParticlesPos();
		
		// Passing false lets the rooms near the centre take their lerped scale at startup.
		UpdateHallsScaleAndDimming_returnCentermostRoom(false);
		

		gameControllerArrow.SetActive(true);
		MoveGameControllerArrowToRoom_OrBottomScreenButton(hallsManager.currentRoom, HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE);

		// The arrow is placed even without a controller, then hidden.
		if(!GlobalStuffManager.Inst.useGameController) gameControllerArrow.SetActive(false);

	}
	


	public void Update(){

		if(scrollState == HALLS_SCROLLSTATES.LoadingRoomOrMMSelection) return;

		// UpdateInput can overwrite momentumX before this frame's friction and movement are
		// applied.
		UpdateInput();

	
			if(momentumX == 0){

				scrollState = HALLS_SCROLLSTATES.None;

			}else{

				scrollState = HALLS_SCROLLSTATES.Scrolling;
				
				bool didHitBorder = false;
				int momentumSign = 0;
				if(momentumX < 0) momentumSign = -1;
				else if(momentumX > 0) momentumSign = 1;
				// Example: momentum 1000 with deltaTime 0.02 becomes 1000 - 0.02 * 600 * 0.7 =
				// 991.6.
				momentumX -= Time.deltaTime * momentumSign * frictionNum * frictionPercent;


				// The clamp keeps the speed at least cruiseSlowSpeed, so friction alone never
				// brings it to zero; only a border or a snap sets it to 0. For example 355 drops
				// to 346.6 and is clamped back to 350.
				if(momentumSign == -1){
					momentumX = Mathf.Clamp(momentumX, -maxSpeed, -cruiseSlowSpeed);
				}
				else if(momentumSign == 1){
					momentumX = Mathf.Clamp(momentumX, cruiseSlowSpeed, maxSpeed);
				}
				
				
				if(didHitBorder){
					momentumX = 0;
					scrollState = HALLS_SCROLLSTATES.None;
				}
				else{
					// The controller arrow is hidden while the camera moves and is shown again
					// when a border or snap repositions it.
					if(GlobalStuffManager.Inst.useGameController && gameControllerArrow.activeSelf && scrollState == HALLS_SCROLLSTATES.Scrolling) gameControllerArrow.SetActive(false);


					transform.position = new Vector3(transform.position.x + (momentumX * Time.deltaTime), transform.position.y, transform.position.z);



					bool scrolledPastABorder = false;
					// At either border the camera is clamped, stopped, and the arrow and featuring
					// label are refreshed for the current room.
					if(transform.position.x < border_leftScroll){
						transform.position = new Vector3(border_leftScroll, transform.position.y, transform.position.z);
						momentumX = 0;
						scrolledPastABorder = true;						
						ShowFeaturingLabel();
						MoveGameControllerArrowToRoom_OrBottomScreenButton(hallsManager.currentRoom, HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE);
					}
					if(transform.position.x > border_rightScroll){
						transform.position = new Vector3(border_rightScroll, transform.position.y, transform.position.z);
						momentumX = 0;
						scrolledPastABorder = true;
						ShowFeaturingLabel();
						MoveGameControllerArrowToRoom_OrBottomScreenButton(hallsManager.currentRoom, HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE);
						hallsManager.ShowOrHideSelectARoom_becauseOfPaywall();
					}

					
					// At a border the particles keep their last position.
					if(!scrolledPastABorder) UpdateBackgroundParticlesPos();

					
					hallsManager.currentRoom = null;
					// The result is null when no room lies within the centre window.
					hallsManager.currentRoom = UpdateHallsScaleAndDimming_returnCentermostRoom(scrolledPastABorder);
					
					

					if(hallsManager.alertPlayerNoActivityLabel.activeSelf){
						// The no-activity alert is hidden once the camera's local x goes above 0.
						if(transform.localPosition.x > 0) hallsManager.alertPlayerNoActivityLabel.SetActive(false);
					}



					if(hallsManager.currentRoom){
						
						//check if you are allowed to snap to this one.
						bool letsRunThisShit = true;
						// Positive means the room's centre is right of the camera centre, negative
						// means left.
						float thisDistToCenter = hallsManager.currentRoom.transform.position.x - transform.position.x;


						// A room already behind the camera while speed is above cruise is
						// disqualified, so the camera does not snap back onto a room it overshot.
						// Example: moving right at 800 with the room at -10 disqualifies it.
						if(disqualifiedRoomFromSnapping == null || disqualifiedRoomFromSnapping != hallsManager.currentRoom){
						
							if(lastFrameScrollDir == 1){
								
								if(thisDistToCenter < 0 && momentumX > cruiseSlowSpeed){
									
									disqualifiedRoomFromSnapping = hallsManager.currentRoom;
								}
							}
							else if(lastFrameScrollDir == -1){
								
								if(thisDistToCenter > 0 && Mathf.Abs(momentumX) > cruiseSlowSpeed){
									
									disqualifiedRoomFromSnapping = hallsManager.currentRoom;
								}
							}
						}
						
						// A direction change disqualifies the room under the centre, so a reversal
						// does not snap straight back onto it.
						if(lastFrameScrollDir != momentumSign){
							disqualifiedRoomFromSnapping = hallsManager.currentRoom;
						}
						
						if(disqualifiedRoomFromSnapping == hallsManager.currentRoom){
							letsRunThisShit = false;
						}
						else{

							if(letsRunThisShit){
								
								// Snapping waits until the camera has reached or passed the room's
								// x in the direction of travel: moving right needs a negative
								// distance, moving left a positive one.
								if(momentumSign == 1){

									if(thisDistToCenter >= 0){

										letsRunThisShit = false;
									}
								}
								else if(momentumSign == -1){

									if(thisDistToCenter <= 0){
										
										letsRunThisShit = false;
									}
								}
							}


							if(letsRunThisShit){

								// With no target index any qualifying room is accepted; otherwise
								// the room index must reach the target in the travel direction.
								if(clickedOnOtherRoomIndex == -1){

									letsRunThisShit = true;
								}
								else{

									int childIndexNumOfCurRoom = hallsManager.GetChildIndexNumOfCurRoom();
									if(momentumSign == 1){

										if(childIndexNumOfCurRoom >= clickedOnOtherRoomIndex){

											letsRunThisShit = true;
										}
										else{

											letsRunThisShit = false;
										}
									}
									else if(momentumSign == -1){

										if(childIndexNumOfCurRoom <= clickedOnOtherRoomIndex){

											letsRunThisShit = true;
										}
										else{

											letsRunThisShit = false;
										}
									}

								}//ELSE
							}
						}


						if(letsRunThisShit) {
							
							// Setting didHitBorder here stops later decay and movement logic; the
							// camera lands exactly on the room's x.
							didHitBorder = true;

							clickedOnOtherRoomIndex = -1;

							float centerX = hallsManager.currentRoom.transform.position.x;
							transform.position = new Vector3(centerX, transform.position.y, transform.position.z);

							momentumX = 0;
							scrollState = HALLS_SCROLLSTATES.None;

							
							ShowFeaturingLabel();

							MoveGameControllerArrowToRoom_OrBottomScreenButton(hallsManager.currentRoom, HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE);

							hallsManager.ShowOrHideSelectARoom_becauseOfPaywall();
						}
					}


					// Only stored while moving, so after a stop the previous direction is kept for
					// the next scroll.
					lastFrameScrollDir = momentumSign;

				}//ELSE
				
			}

	}


	private void UpdateBackgroundParticlesPos(){
		
		// The particles follow the camera at 70% of its x, for example camera x 100 puts them at
		// 70.
		backgroundParticles.transform.position = new Vector3(transform.position.x * 0.7f, backgroundParticles.transform.position.y, backgroundParticles.transform.position.z);
		
	}


	private void UpdateInput(){

		if(!GlobalStuffManager.Inst.inputsEnabled) return;



		// Mouse wheel and drag only count while the pointer is inside the screen.
		Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
		
		if(screenRect.Contains(Input.mousePosition)){
			// Wheel down pans right and wheel up pans left, each at speed 400.
			if(Input.GetAxis("Mouse ScrollWheel") < 0){
				
				panPosition(400);

			}
			if(Input.GetAxis("Mouse ScrollWheel") > 0){
				
				panPosition(-400);
			}
			
			
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
				// A press records the start point and clears scrollHappened.
				firstClickPos = Input.mousePosition;
				scrollHappened = false;
			}else if(Input.GetMouseButton(0) || Input.GetMouseButton(1)){
				mouseDelta = Input.mousePosition - firstClickPos;
				// firstClickPos is reset every frame below, so this delta is the movement since
				// the last frame. Example: landscape, width 1920, a 96 px move gives 0.05 and
				// panPosition(-750). Moves under 2% of the width are ignored.
				var amountToPan = mouseDelta.x/Screen.width;
				float segmentToMultiplyBy = 190f;
				if(Screen.width > Screen.height){
					amountToPan = Mathf.Clamp(amountToPan, -0.22f, 0.22f);
					segmentToMultiplyBy = 15000;
				}else{
					amountToPan = Mathf.Clamp(amountToPan, -0.28f, 0.28f);
					segmentToMultiplyBy = 8000;
				}
				if (Mathf.Abs(amountToPan) >= 0.02f){
					panPosition(-amountToPan * segmentToMultiplyBy);
					scrollHappened = true;
				}
				
				firstClickPos = Input.mousePosition;
				
				// Any drag cancels a pending target room index.
				clickedOnOtherRoomIndex = -1;
			}
		}//IF

		if(GlobalStuffManager.Inst.useGameController){
			float moveBorderThreshold = 0.3f;
			float valOfMoveX = playerActionsZalvozo.Move.Value.x;
			float absValOfMoveInX = Mathf.Abs(valOfMoveX);
			
			// The stick needs more than 0.3 deflection and only pans while the arrow is not on a
			// bottom-of-screen button.
			if(absValOfMoveInX > moveBorderThreshold){
				if(hallsManager.arrowBottomOfScreenState == HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE){
					if(valOfMoveX < 0){
						panPosition(-400);
					}else{
						panPosition(400);
					}
				}
			}
		}//IF

	}//Method - UpdateInput





	private void panPosition(float dragOffsetX){
		
		// Replaces the momentum instead of adding to it, then caps it at plus or minus 1000.
		momentumX = dragOffsetX;


		if(momentumX > maxSpeed)  momentumX = maxSpeed;
		if(momentumX < -maxSpeed) momentumX = -maxSpeed;

	}//Method - panPosition


	
	public RoomClass UpdateHallsScaleAndDimming_returnCentermostRoom(bool scrolledPastABorder) {

		RoomClass centerRoom = null;

		// Rooms within 85 units either side of the camera x count as centred.
		distanceBetweenRoomsX = 170;


		for(int i = 0; i < roomList.Count; i++){

			RoomClass rClass = roomList[i];
			
			Vector3 pos = rClass.transform.position;
			float distLeft = (transform.position.x - distanceBetweenRoomsX * 0.5f);
			float distRight = (transform.position.x + distanceBetweenRoomsX * 0.5f);
			
			float thisScale;
			
			if(pos.x <= transform.position.x){
				
				// Scale rises linearly from 1.0 at the window edge to 1.15 at the camera x.
				// Example: camera at 0 and room at -42.5 gives t = 0.5 and scale 1.075.
				thisScale = Mathf.Lerp(secondaryRoomScale, primaryRoomScale, (pos.x - distLeft) / (transform.position.x - distLeft));
			}else{
				
				thisScale = Mathf.Lerp(secondaryRoomScale, primaryRoomScale, (distRight - pos.x) / (distRight - transform.position.x));
			}

			thisScale = Mathf.Clamp(thisScale, secondaryRoomScale, primaryRoomScale);



			// If several rooms lie inside the window, the last one in list order wins.
			if(pos.x >= distLeft && pos.x <= distRight){

				// A locked centred room stays dimmed except its padlock and locked title, and its
				// featuring label is hidden unless the camera sits at a border.
				if(rClass.locked){

					hallsManager.DimOrUndimThisRoom('D', rClass, true);
					hallsManager.UnDimJust_PadlockAndLockedLevelTitle(rClass);

					Transform featuringLabelTransform = rClass.featuringLabel.transform;
					if(featuringLabelTransform != null && !scrolledPastABorder){
						GameObject featuringLabelGo = featuringLabelTransform.gameObject;
						featuringLabelGo.SetActive(false);
					}

				}else{
				
					hallsManager.DimOrUndimThisRoom('U', rClass, false);
											
				}


				// At a border the centred room keeps its current scale.
				if(!scrolledPastABorder){
						
					rClass.transform.localScale = new Vector3(thisScale, thisScale, thisScale);
				}


				// The centred room is placed at z -0.2.
				Vector3 frontAndCenterPos = new Vector3(rClass.transform.position.x, rClass.transform.position.y, -0.2f);
				rClass.transform.position = new Vector3(rClass.transform.position.x, rClass.transform.position.y, frontAndCenterPos.z);
				
				centerRoom = rClass;
				hallsManager.currentRoom = rClass;
	
			}else{
				
				hallsManager.DimOrUndimThisRoom('D', rClass, false);
				
				
				// Off-centre rooms return to scale 1.0 and to a z set by zSortPosition: TOP 0.2,
				// MIDDLE 0, BOTTOM -0.05.
				rClass.transform.localScale = new Vector3(secondaryRoomScale, secondaryRoomScale, secondaryRoomScale);
				
				switch(rClass.zSortPosition){
					
				case RoomClass.ZSORT_POSITIONS.TOP:
					
					rClass.transform.position = new Vector3(rClass.transform.position.x, rClass.transform.position.y, 0.2f);
					
					break;
				case RoomClass.ZSORT_POSITIONS.MIDDLE:
					
					rClass.transform.position = new Vector3(rClass.transform.position.x, rClass.transform.position.y, 0f);
					
					break;
				case RoomClass.ZSORT_POSITIONS.BOTTOM:
					
					rClass.transform.position = new Vector3(rClass.transform.position.x, rClass.transform.position.y, -0.05f);
					
					break;
					
				}//SWITCH	
				
			}//ELSE
		}//LOOP - Rooms


		return centerRoom;
		
	}
	
	


	private void ShowFeaturingLabel(){

		if(hallsManager.currentRoom == null) return;
	
		if(hallsManager.currentRoom.locked){

			// Looks the label up by its child name "FeaturingLabel" rather than through the
			// featuringLabel field.
			Transform test = hallsManager.currentRoom.transform.FindChild("FeaturingLabel");
			if(test != null){
				GameObject featuringLabelGo = test.gameObject;
				featuringLabelGo.SetActive(true);
			}

		}


	}//Method - ShowFeaturingLabel





	public void MoveGameControllerArrowToRoom_OrBottomScreenButton(RoomClass theRoom, HallsManager.ARROWBOTTOMOFSCREENSTATES theArrowBottomState){

		// The state is cleared first and only set again when the arrow is actually placed on a
		// button. If RIGHTBUTTON is asked for while the upgrade button is hidden, the arrow stays
		// put and the state remains NONE.
		hallsManager.arrowBottomOfScreenState = HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE;

		if(theArrowBottomState != HallsManager.ARROWBOTTOMOFSCREENSTATES.NONE){


			if(theArrowBottomState == HallsManager.ARROWBOTTOMOFSCREENSTATES.LEFTBUTTON){

				// The arrow sits 28 units above the button, rotated 180 degrees.
				gameControllerArrow.transform.position = new Vector3(hallsManager.buttonBackToMainMenu.transform.position.x, hallsManager.buttonBackToMainMenu.transform.position.y + 28, -9);
				hallsManager.arrowBottomOfScreenState = theArrowBottomState;
				gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 180);
				
			}else if(theArrowBottomState == HallsManager.ARROWBOTTOMOFSCREENSTATES.RIGHTBUTTON){

				if(hallsManager.buttonUpgrade.activeSelf){

					gameControllerArrow.transform.position = new Vector3(hallsManager.buttonUpgrade.transform.position.x, hallsManager.buttonUpgrade.transform.position.y + 28, -9);
					hallsManager.arrowBottomOfScreenState = theArrowBottomState;
					gameControllerArrow.transform.localEulerAngles = new Vector3(0, 0, 180);
				}
				
			}//ELSE

			return;

		}//IF - a button

		if(theRoom == null) return;


		Vector3 thisGoToPos = new Vector3();
		Vector3 thisGoToRot = new Vector3();

		if(!theRoom.locked){

			thisGoToPos.x = theRoom.gameObject.transform.position.x;
			// The arrow goes 130 units below an unlocked room, or 148 below the mystery
			// masterpiece room, with no rotation.
			thisGoToPos.y = theRoom.gameObject.transform.position.y - 130;
			thisGoToPos.z = -3;



			if(theRoom.roomDirName == "Mystery Masterpiece"){

				thisGoToPos.y = theRoom.gameObject.transform.position.y - 148;
			}

			
			if(GlobalStuffManager.Inst.useGameController) gameControllerArrow.SetActive(true);

		}else{

			// For a locked room the arrow is hidden, and its position is still written, all zeros.
			gameControllerArrow.SetActive(false);
		}


		gameControllerArrow.transform.position = thisGoToPos;
		gameControllerArrow.transform.localEulerAngles = thisGoToRot;
		
	}//Method - MoveGameControllerArrowToRoom_OrBottomScreenButton







	public enum HALLS_SCROLLSTATES{

		None, 
		Scrolling,
		LoadingRoomOrMMSelection,
		TransitioningIntoScene
	}

}
