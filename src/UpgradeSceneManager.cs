using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class UpgradeSceneManager : MonoBehaviour
{
	private const float greyOutAlphaVal = 0.48f; // this is the alpha percentage you set when you want something to look greyed out/inactive

	public GameObject buttonBack;
	public tk2dSlicedSprite buttonBackSprite;
	// ------------ FULL GAME ----------------
	public GameObject buttonBuyFullGame;
	public tk2dSprite buttonBuyFullGameSprite;
	public tk2dTextMesh buyFullGame_priceLabel;
	public tk2dTextMesh buyFullGame_everythingLabel;
	public GameObject totallyFreeAmazonUndergroundLabel;
	// ------------ PART 1 ----------------
	public GameObject buttonBuyPt1;
	public tk2dSprite buttonBuyPt1Sprite;
	public tk2dTextMesh buyPt1_priceLabel;
	// ------------ PART 2 ----------------
	public GameObject buttonBuyPt2;
	public tk2dSprite buttonBuyPt2Sprite;
	public tk2dTextMesh buyPt2_priceLabel;
	// ------------ PART 3 ----------------
	public GameObject buttonBuyPt3;
	public tk2dSprite buttonBuyPt3Sprite;
	public tk2dTextMesh buyPt3_priceLabel;
	// ------------ PART 4 ----------------
	public GameObject buttonBuyPt4;
	public tk2dSprite buttonBuyPt4Sprite;
	public tk2dTextMesh buyPt4_priceLabel;
	// ------------ RESTORE PURCHASES ----------------
	public GameObject            buttonRestorePurchases;
	public tk2dSprite            buttonRestorePurchasesSprite;

	public tk2dTextMesh          textmesh_featuring;

	public GameObject 			gameControllerArrow;
	public GameObject 			gameControllerArrowSprite;
	public tk2dCamera	        mainTk2dCamera;
	public tk2dTextMesh         textMesh_msg;
	private PlayerActionsZalvozo	playerActionsZalvozo;

	private GameObject[,] 		    buttonGameObjects = new GameObject[3, 3];	// think in terms of index pointing to where the gamecontrollerarrow should appear

	private Vector2				arrowIndex = new Vector2(0, 0);	// when < 1 the 1st part of array, => 1 is 2nd part of array is MAX = 2.
																// to figure out which button is which, use: print(buttonGameObjects[2, 0].name). you can print out any of the array to figure out what it is
	private bool 				loadingNextScene = false;
	private bool				buttonInputEnabled = true;

	void Awake ()
	{
		print("----------Upgrade scene");

		// These calls create the persistent singletons before their fields are read below.
		ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.DoNothing();

		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.playerActionsZalvozo;

		ZalvozoSingleton_PersistBetweenScenes<ZalvozoDelegatesAndEvents>.Inst.DoNothing();

		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves 	+= MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onDeviceInputChange 			+= DeviceInputChanged;

		// Start the gamecontroller UP/DOWN moving animation
		gameControllerArrowSprite.transform.DOLocalMove(new Vector3(0f, 10f, 0f), 0.25f).SetEase(Ease.InOutExpo).SetLoops(-1, LoopType.Yoyo).SetRelative().Play();
	}

	void OnEnable ()
	{
		
	}

	void OnDestroy ()
	{
		Resources.UnloadUnusedAssets();
	}

	void OnDisable ()
	{
		// Unsubscribing here matches the subscriptions in Awake, so the static events hold no
		// handler of a disabled or destroyed scene.
		ZalvozoDelegatesAndEvents.onGameControllerRepeatMoves 	-= MoveGameControllerStick;
		ZalvozoDelegatesAndEvents.onDeviceInputChange			-= DeviceInputChanged;
	}

	// Use this for initialization
	void Start()
	{
		SetFeaturingText();

		// make sure the user can buy stuff, and the store has the correct "price/currency" and such all ready to display.
		ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.iapStuffIsInitialized 		= false;
		ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_productRequestFinished	= false;
		NPBinding.Billing.RequestForBillingProducts (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_products);
		textMesh_msg.gameObject.SetActive(true);
		textMesh_msg.text = "Accessing\nGoogle Play Store";
		textMesh_msg.maxChars = textMesh_msg.text.Length;

		SetTextOfPriceLabel(buyFullGame_priceLabel, "---");

		// This message appears after 10 seconds unless CancelTroubleConnectingToStoreMessage is
		// called before then.
		Invoke("DoTroubleConnectingToStoreMessage", 10f);

		// if user's IAP's NOT intialized, then user could press a button here. grey it out, so NOT possible.
		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.iapStuffIsInitialized == false)
		{
			// grey-out all buttons
			SetGreyOutOfAllButtons (true);

			// but always ungrey the back button, so user can get back to Halls
			SetGreyOutOfButton (buttonBack, buttonBackSprite, false);
		}
		else{
			GreyOutPurchasedButtonsShowCheckmark_OrDoFullAlphaOnButtons();

			string priceString = "---";
			// Only m_products[0] is used for the full game price and purchase.
			priceString = ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_products[0].LocalizedPrice; // THIS is the REAL price.somethingorother
			SetTextOfPriceLabel(buyFullGame_priceLabel, priceString);

			priceString = "fix me pt1";
			SetTextOfPriceLabel(buyPt1_priceLabel, priceString);

			priceString = "fix me pt2";
			SetTextOfPriceLabel(buyPt2_priceLabel, priceString);

			priceString = "fix me pt3";
			SetTextOfPriceLabel(buyPt3_priceLabel, priceString);

			priceString = "fix me pt4";
			SetTextOfPriceLabel(buyPt4_priceLabel, priceString);
		}

		// ****************** start GAMECONTROLLER and INPUT DEVICES STUFF ***********************
		gameControllerArrow.SetActive(true);

		PrepareGamecontrollerStuff();
		// With NONE, no link is added, so this call only places the arrow over the button at the
		// current index.
		MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE, 0f, 0f);	// put the arrow in the spot, it's supposed to be in

		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.useGameController == false)
		{
			gameControllerArrow.SetActive(false);
		}

		// ***************** done with GAMECONTROLLER STUFF *****************************

		// Set up the transition stuff
		ZalvozoSingleton_PersistBetweenScenes< ZalvozoSceneTransition >.Inst.comingFromScene 				= ZalvozoSceneTransition.COMINGFROMSCENE.NONE;
		ZalvozoSingleton_PersistBetweenScenes< ZalvozoSceneTransition >.Inst.doingMaskAniTransition 			= false;
		ZalvozoSingleton_PersistBetweenScenes< ZalvozoSceneTransition >.Inst.startMaskAniAfterSceneLoads 	= false;

		// Start the SONG!
		MasterAudio.Instance.crossFadeTime = 0f;	// CRITICAL!!! makes sure there is NO OVERLAP with songs. This overlap feature would confuse playlist manager.
		// This assumes at least one PlaylistController is in the scene; Instances[0] throws
		// otherwise.
		PlaylistController pc = PlaylistController.Instances[0];
		pc.isShuffle = false;
		pc.loopPlaylist = true;
		pc.StartPlaylist("UpgradeScene");
	}

	// Update is called once per frame
	public void Update()
	{
		Update_AlternateButtonInput();
	}

	public void UngreyoutBackButtonsAndOthers()
	{
		GreyOutPurchasedButtonsShowCheckmark_OrDoFullAlphaOnButtons();
		SetGreyOutOfButton (buttonBack, buttonBackSprite, false);
	}

	public void SetTextOfPriceLabel(tk2dTextMesh theLabel, string theString)
	{
		// A null price keeps the label's previous text, for example "---".
		if (theString != null)
		{
			theLabel.text = theString;
			// maxChars is set to the text length so tk2d can hold the whole string without
			// truncating it.
			theLabel.maxChars = theLabel.text.Length;
		}
	}

	public void DoTroubleConnectingToStoreMessage()
	{
		textMesh_msg.gameObject.SetActive(true);
		textMesh_msg.text = "Unable to make purchases,\nplease try again later.";
		textMesh_msg.maxChars = textMesh_msg.text.Length;
	}

	public void CancelTroubleConnectingToStoreMessage()
	{
		CancelInvoke("DoTroubleConnectingToStoreMessage");
	}

	public void ClickedOnBuyFullGame()
	{
		// IF theUser already has it, dont' allow them to buy it again.
        string testForPlayerIAP = SecurePlayerPrefs.GetString("playerIAP", "4Aa03P3Lm71267PABXze8981kls");
        if ( testForPlayerIAP == "k7D1394MX50a1001FCa82gs0")
        {
			return;
		}

		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.iapStuffIsInitialized == false)
		{
			return;
		}

		// -------------- REAL PURCHASE CODE ---------------------
		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_productRequestFinished == true)
		{
			if (NPBinding.Billing.IsProductPurchased(ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_products[0]))
			{
				print("Getting out due to ALREADY PURCHASED");

				ShowThenHideErrorMsg("Already purchased.\nPress Restore Purchases.");

				return;
			}

			if (NPBinding.Billing.CanMakePayments() == false)
			{
				print("Getting out due to CAN'T MAKE PAYMENTS");

				ShowThenHideErrorMsg("User can't make purchases.");

				return;
			}

			NPBinding.Billing.BuyProduct (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_products[0]);
		}

		print("---ClickedOnBuyFullGame()");

		SetGreyOutOfAllButtons(true);
		// The buttons come back after a fixed 6 seconds, whether or not the purchase has finished
		// by then.
		Invoke("UngreyoutBackButtonsAndOthers", 6f);	// SHOULD wait for the purchase transaction to complete properly
		// -------------- done with real purchase code ------------
	}

	public void ClickedOnRestorePurchases()
	{
		print("---ClickedOnRestorePurchases()");

		// Greying out comes before the initialization check, so the buttons come back after 6
		// seconds even when nothing was restored.
		SetGreyOutOfAllButtons (true);
		Invoke("UngreyoutBackButtonsAndOthers", 6f);

		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.iapStuffIsInitialized == false)
		{
			return;
		}

		// -------------- REAL RESTORE PURCHASES CODE ---------------------
		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.m_productRequestFinished == true)
		{
			NPBinding.Billing.RestorePurchases();
		}
		// -------------- done with real purchase code ------------
	}

	public void SetGreyOutOfButton(GameObject theButtonObj, tk2dBaseSprite theBaseSprite, bool doGreyedOut)
	{
		float theAlphaVal = greyOutAlphaVal;
		if (doGreyedOut == false)
		{
			theAlphaVal = 1f;
		}
		// Only the alpha changes; the rgb of the sprite is kept.
		theBaseSprite.color = new Color(theBaseSprite.color.r, theBaseSprite.color.g, theBaseSprite.color.b, theAlphaVal);

		SetAlphaOfChildren(theButtonObj, theAlphaVal);

		// when not enabled, no user interaction
		theButtonObj.GetComponent<tk2dUIItem>().enabled = !doGreyedOut;
	}

	public void SetGreyOutOfAllButtons(bool doGreyedOut)
	{
		SetGreyOutOfButton (buttonBack, buttonBackSprite, doGreyedOut);

		SetGreyOutOfButton (buttonRestorePurchases, buttonRestorePurchasesSprite, doGreyedOut);

		SetGreyOutOfButton (buttonBuyFullGame, buttonBuyFullGameSprite, doGreyedOut);
	}

	// But this only applies to player having the album, or not
	public void GreyOutPurchasedButtonsShowCheckmark_OrDoFullAlphaOnButtons()
	{
        string ifPlayerHasThisIAP = SecurePlayerPrefs.GetString("playerIAP", "4Aa03P3Lm71267PABXze8981kls");
		// if user HAS purchased the "full game", then don't allow user to buy it again
        if (ifPlayerHasThisIAP == "k7D1394MX50a1001FCa82gs0" || ifPlayerHasThisIAP == "k7D1394MX50a1001FCa82gs4" ) // gs0 = totally free version. gs4 = purchased version
        {
			// This inner test repeats the outer one, so within this branch the checkmark is always
			// shown and the price hidden.
			if (ifPlayerHasThisIAP == "k7D1394MX50a1001FCa82gs0" || ifPlayerHasThisIAP == "k7D1394MX50a1001FCa82gs4")
			{
				SetVisibilityOfCheckmark(buttonBuyFullGame, true, false);
			}
			else
			{
				SetVisibilityOfCheckmark(buttonBuyFullGame, true, true);
			}

			// An owned full game stays greyed out, so its tk2dUIItem is disabled and neither a tap
			// nor the gamepad can click it.
			SetGreyOutOfButton (buttonBuyFullGame, buttonBuyFullGameSprite, true);
		}
		else
		{
			SetVisibilityOfCheckmark(buttonBuyFullGame, false, true);

			SetGreyOutOfButton (buttonBuyFullGame, buttonBuyFullGameSprite, false);
		}

		// Restore and back are always re-enabled here, even when the buy button stays greyed out.
		SetGreyOutOfButton (buttonRestorePurchases, buttonRestorePurchasesSprite, false);

		SetGreyOutOfButton (buttonBack, buttonBackSprite, false);
	}

	// set the alpha of ALL the children of a game object. Useful for greying out a button
	// it's hard to set the alpha on a text mesh (at least I think so)
	public void SetAlphaOfChildren(GameObject theGameObj, float theAlpha)
	{
		// Only direct children are changed, not deeper descendants. Each child gets at most one of
		// the three component types, in this order.
		for (int c = theGameObj.transform.childCount-1; c >= 0; c--)
		{
			GameObject _child = theGameObj.transform.GetChild(c).gameObject;
			tk2dSprite spriteComponent       = _child.GetComponent<tk2dSprite>();
			tk2dSlicedSprite slicedComponent = _child.GetComponent<tk2dSlicedSprite>();
			tk2dTextMesh textComponent     	 = _child.GetComponent<tk2dTextMesh>();

			if (spriteComponent != null)
			{
				spriteComponent.color = new Color(spriteComponent.color.r, spriteComponent.color.g, 
		                                	 spriteComponent.color.b, theAlpha);
			}
			else if (slicedComponent != null)
			{
				slicedComponent.color = new Color(slicedComponent.color.r, slicedComponent.color.g, 
		                                	 slicedComponent.color.b, theAlpha);
			}
			else if (textComponent != null)
			{
				textComponent.color = new Color(textComponent.color.r, textComponent.color.g, 
		                                	 textComponent.color.b, theAlpha);
			}
		}
	}

	public void SetVisibilityOfCheckmark(GameObject theButton, bool theVisibility, bool showPrice)
	{
		GameObject checkmarkObj = theButton.transform.FindChild("CheckmarkSprite").gameObject;
		GameObject obj;
		// The showPrice branch below always overrides this, so the checkmark ends up visible
		// exactly when showPrice is false.
		checkmarkObj.SetActive(theVisibility);

		if (showPrice)
		{
			obj = theButton.transform.FindChild("TextMesh_Price").gameObject;
			obj.SetActive(true);
			checkmarkObj.SetActive(false);
		}
		else
		{
			obj = theButton.transform.FindChild("TextMesh_Price").gameObject;
			obj.SetActive(false);
			checkmarkObj.SetActive(true);
		}
	}

	// -------------- start GAMECONTROLLER STUFF -------------
	private void PrepareGamecontrollerStuff()
	{
		// Only these three cells are filled; the ZalvozoButtonExtraStuff links on each button must
		// point only at these cells, or the move is undone.
		buttonGameObjects[0, 0] = buttonBack;
		buttonGameObjects[1, 0] = buttonRestorePurchases;

		buttonGameObjects[0, 1] = buttonBuyFullGame;
	}

	void MoveGameControllerStick( GameplayCommonStuff.InputMoveDirections moveType, float xAxisVal, float yAxisVal )
	{
		// can't get input when inputs are disabled
		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.inputsEnabled == false )
		{
			return;
		}

		Vector2 tempIndex = new Vector2(arrowIndex.x, arrowIndex.y);

		// The lookup reads the cell at the current index before moving, so the arrow must always
		// start on a filled cell; the NONE call in Start puts it at [0,0], which is buttonBack.
		ZalvozoButtonExtraStuff buttonExtraStuff = buttonGameObjects[(int)arrowIndex.x, (int)arrowIndex.y].GetComponent<ZalvozoButtonExtraStuff>();

		// horizontal movement only, without angle between the 2
		if ( moveType == GameplayCommonStuff.InputMoveDirections.HORIZONTAL )
		{
			// moving to the RIGHT (east)
			if (xAxisVal > 0)
			{
				// Each link is a relative offset added to the index, for example (1,0) from
				// buttonBack at [0,0] moves the arrow to [1,0], buttonRestorePurchases.
				arrowIndex += buttonExtraStuff.linkToButton_right;
			}
			else if (xAxisVal < 0)
			{	// moving to the LEFT (west)
				arrowIndex += buttonExtraStuff.linkToButton_left;
			}
		}
		else if ( moveType == GameplayCommonStuff.InputMoveDirections.VERTICAL )
		{
			// moving UP (north)
			if (yAxisVal > 0)
			{
				arrowIndex += buttonExtraStuff.linkToButton_up;
			}
			else if (yAxisVal < 0)
			{	// moving DOWN (south)
				arrowIndex += buttonExtraStuff.linkToButton_down;
			}
		}

		// keep the index inside the array
		arrowIndex.x = Mathf.Clamp( arrowIndex.x, 0, 2 );
		arrowIndex.y = Mathf.Clamp( arrowIndex.y, 0, 2 );

		// if there isn't a button. then I don't want it to break when it tries to access a null var
		if (buttonGameObjects[(int)arrowIndex.x, (int)arrowIndex.y] != null)
		{
			GameObject buttonObj = buttonGameObjects[(int)arrowIndex.x, (int)arrowIndex.y];

			Vector3 theVector = buttonObj.transform.position;
			// The arrow sits 32 units above the button's centre, and z = -9 keeps it in front of
			// the buttons.
			theVector.y += 32f;
			theVector.z = -9f;
			gameControllerArrow.transform.position = theVector;
		}
		else
		{
			// put arrow back to where it was
			arrowIndex = tempIndex;
		}
	}

	// TERRIBLE, only using it because of GAMECONTROLLER bugginess
	public void Update_AlternateButtonInput()
	{
		if (buttonInputEnabled == false )
		{
			return;
		}

		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.inputsEnabled == false )
		{
			return;
		}
		if (ZalvozoSingleton_PersistBetweenScenes< ZalvozoDelegatesAndEvents >.Inst.inputModeState != ZalvozoDelegatesAndEvents.INPUTDEVICESTATES.UseGameController)
		{
			return;
		}

		// doesn't work on GFW controller for some reason
		if (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
		{
			// only allow button access when the gamecontroller arrow is there
			if (gameControllerArrow.activeSelf == true)
			{
				GameObject buttonObj = buttonGameObjects[(int)arrowIndex.x, (int)arrowIndex.y];
				// if button is NOT disabled, then send a click, otherwise, ignore
				if (buttonObj.GetComponent<tk2dUIItem>().enabled)
				{
					buttonObj.GetComponent<tk2dUIItem>().SimulateClick();
				}
			}
		}
		else
		{
			bool isBackPressed = false;
			// the back button is b on GFW, escape on non-gamepads
			if (playerActionsZalvozo.Back.WasReleased)
			{
				isBackPressed = true;
			}
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				isBackPressed = true;
			}

			if (isBackPressed == true)
			{
				// Presumably a back press that started in another scene sets this flag; the first
				// release here then only clears the flag and does not go back.
				if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.bButtonWasDown)
				{
					ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.bButtonWasDown = false;
				}
				else
				{
					Fire2ButtonWasPressed();
				}
			}
		}
	}

	private void Fire2ButtonWasPressed()
	{
		// these can play AFTER \ while scene is shutting down, I'll just make sure, they can't override
		// a warning I'm getting.
		if (loadingNextScene == true)
		{
			return;
		}
		if (buttonBack.activeSelf == false)
		{
			return;
		}

		// if button is NOT disabled, then send a click, otherwise, ignore
		if (buttonBack.GetComponent<tk2dUIItem>().enabled)
		{
			buttonBack.GetComponent<tk2dUIItem>().SimulateClick();
		}
	}
	// -------------- done with GAMECONTROLLER STUFF -------------

	public void SetFeaturingText()
	{
		textmesh_featuring.text = "- 150 paintings to solve!\n- 20 achievements to win!\n- No ads when purchased!\n";
		textmesh_featuring.text += "- Continue your game on\n   other devices!\n";
		textmesh_featuring.text += "- Hours and Hours of fun!";

		textmesh_featuring.maxChars = textmesh_featuring.text.Length;
	}
	
	public void ReturnToPreviousScene()
	{
		// these can play AFTER \ while scene is shutting down, I'll just make sure, they can't override
		// a warning I'm getting.
		if (loadingNextScene == true)
		{
			return;
		}

		// All tweens are killed before loading, including the looping arrow bob started in Awake.
		DOTween.KillAll();

		// This is set before the load so that later back presses during shutdown return early.
		loadingNextScene = true;

		buttonBack.GetComponent<tk2dUIItem>().enabled = false;

		// Each known scene name loads that scene; loadingNextScene and the disabled back button
		// stop further back presses while it loads.
		if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.sceneToReturnToAfterUpgradeScene == "Gameplay_tk2d"){
			Application.LoadLevel("Gameplay_tk2d");

		} else if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.sceneToReturnToAfterUpgradeScene == "Halls_tk2d"){
			Application.LoadLevel("Halls_tk2d");

		} else if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.sceneToReturnToAfterUpgradeScene == "LevelSelect_tk2d"){
			Application.LoadLevel("LevelSelect_tk2d");
		
		} else if (ZalvozoSingleton_PersistBetweenScenes< GlobalStuffManager >.Inst.sceneToReturnToAfterUpgradeScene == "MainMenu_tk2d"){
			Application.LoadLevel("MainMenu_tk2d");
		}

	}

	public void ShowThenHideErrorMsg(string theMessage)
	{
		textMesh_msg.gameObject.SetActive(true);
		textMesh_msg.text = theMessage;
		textMesh_msg.maxChars = theMessage.Length;

		// Cancelling first means a new message gets a full 4 seconds instead of being hidden by an
		// earlier timer.
		CancelInvoke("HideErrorMsg");
		Invoke("HideErrorMsg", 4f);
	}

	public void HideErrorMsg()
	{
		textMesh_msg.gameObject.SetActive(false);

		// Hiding the message also restores the buttons, the same as after the 6 second purchase
		// delay.
		UngreyoutBackButtonsAndOthers();
	}

	// ****************** Delegate Functions ******************
	void DeviceInputChanged(bool showGameControllerStuff)
	{
		if (gameControllerArrow != null)
		{
			gameControllerArrow.SetActive(showGameControllerStuff);
		}
	}
}
