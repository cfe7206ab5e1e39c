/*
 * Runs the options menu: it reads each setting from the shared GlobalStuffManager singleton into
 * the menu's checkboxes, sliders and labels, and writes any change the player makes back to that
 * singleton. Most toggles follow the same pattern: flip the singleton value, mirror it on the
 * checkbox, save it through a Save_PlayerPrefs method, then play a click sound. When the
 * Gameplay_tk2d scene is loaded, handlers also refresh the live board through GameplayManager and
 * GridcelsManager. Awake fills the resolution list, and DoThisStuffJustBeforeOptionsMenuSlidesOn
 * must run before the other handlers because it looks up most of the child references they use.
 * Applying a resolution reloads the current scene by way of EmptyScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OptionsMenuScript : MonoBehaviour
{
	public GameObject optionsMenu;
	public GameObject button_screenResLower;
	public GameObject button_screenResHigher;
	public GameObject button_applyResolution;
	public GameObject label_screenRes;
	public GameObject label_cloudInfo;
	public GameObject button_ChangeQuality;
	public GameObject label_quality;
	public GameObject checkbox_Fullscreen;
	public GameObject button_credits;
	public GameObject button_controls;
	public GameObject button_cloudLoad;
	public GameObject button_cloudSave;
	public tk2dTextMesh cloudTextMesh;
	public GameObject checkbox_Gamecontroller;
	public GameObject checkbox_RestrictMouse;
	public GameObject checkbox_ForceDividersOfFive;
	public GameObject checkbox_VSync;
	public GameObject checkbox_RowColHighlight;
	public tk2dTextMesh rowColHighlightModeLabel;
	public GameObject button_toggleRowColHighlightMode;
	public GameObject checkbox_EnableZoom;
	public GameObject checkbox_VirtualGamepad;
	public GameObject sliderMusicButton;
	public GameObject sliderSoundButton;
	public tk2dUIScrollbar musicSlider;
	public tk2dUIScrollbar soundSlider;
	public GameObject button_backFromMainMenu;
	public GameObject controlsLegendHolder;
	public GameObject gameControllerArrow;
	public GameObject gameControllerArrowHowToPlay;
	public tk2dSprite rowHighlight;
	public tk2dSprite colHighlight;
	public tk2dSprite numcluebackRow;
	public tk2dSprite numcluebackCol;
	/// <summary>
	/// Filled once in Awake from Screen.resolutions and read through screenResolutionsArrayIndex;
	/// SetScreenResLabel and DoResolutionChange index into it directly, so they need a non-empty
	/// list.
	/// </summary>
	public List<Resolution> screenResolutionsList = new List<Resolution>();
	/// <summary>
	/// Position in screenResolutionsList that is shown and later applied; the lower/higher buttons
	/// keep it within 0..Count-1.
	/// </summary>
	public int screenResolutionsArrayIndex;

	void Awake()
	{
		// Awake runs before the slide-on setup, so the list is already filled when that setup
		// searches it for the current screen size.
		screenResolutionsList.AddRange(Screen.resolutions);
	}

	/// <summary>
	/// Must run before the menu's other handlers are used, because it rebinds most fields to
	/// children of the menu found in the current scene, then copies the stored settings onto the
	/// controls. GameObject.Find only returns active objects, so in gameplay the menu is reached
	/// through Transform.Find under PauseMenuManager, which also finds inactive children. In any
	/// other scene, optionsMenu keeps whatever it already held.
	/// </summary>
	public void DoThisStuffJustBeforeOptionsMenuSlidesOn(GameObject theGameControllerArrowFromScene)
	{
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GameObject aPauseMenuManager = GameObject.Find("PauseMenuManager");
			optionsMenu = aPauseMenuManager.transform.Find("OptionsMenu_Mobile").gameObject;
		}
		else if (Application.loadedLevelName == "MainMenu_tk2d")
		{
			optionsMenu = GameObject.Find("OptionsMenu_Mobile");
		}
		
		// Each lookup goes by child name; a renamed or missing child makes Find return null and
		// the following .gameObject throw.
		checkbox_VirtualGamepad = optionsMenu.transform.Find("Checkbox_VirtualGamepad").gameObject;
		checkbox_ForceDividersOfFive = optionsMenu.transform.Find("Checkbox_DividersOfFive").gameObject;
		checkbox_RowColHighlight = optionsMenu.transform.Find("Checkbox_RowColHighlight").gameObject;
		checkbox_EnableZoom = optionsMenu.transform.Find("Checkbox_EnableZoom").gameObject;
		button_cloudLoad = optionsMenu.transform.Find("Button_CloudLoad").gameObject;
		button_cloudSave = optionsMenu.transform.Find("Button_CloudSave").gameObject;
		label_cloudInfo = optionsMenu.transform.Find("CloudInfoLabel").gameObject;
		controlsLegendHolder = optionsMenu.transform.Find("ControlsLegendHolder_GameControllerOnly").gameObject;
		button_controls = optionsMenu.transform.Find("Button_Controls").gameObject;
		button_credits = optionsMenu.transform.Find("Button_Credits").gameObject;
		rowColHighlightModeLabel = optionsMenu.transform.Find("HighlightModeLabel").gameObject.GetComponent<tk2dTextMesh>();
		button_toggleRowColHighlightMode = optionsMenu.transform.Find("Button_ToggleHighlight").gameObject;

		checkbox_Gamecontroller = optionsMenu.transform.Find("Checkbox_EnableGameController").gameObject;
		// A slash-separated path descends several levels of the hierarchy in one call, down to
		// each slider's thumb.
		sliderMusicButton = optionsMenu.transform.FindChild("SliderMusic/Background/BarStartPosition/ThumbButton").gameObject;
		sliderSoundButton = optionsMenu.transform.FindChild("SliderSound/Background/BarStartPosition/ThumbButton").gameObject;

		musicSlider = optionsMenu.transform.FindChild("SliderMusic").gameObject.GetComponent<tk2dUIScrollbar>();
		soundSlider = optionsMenu.transform.FindChild("SliderSound").gameObject.GetComponent<tk2dUIScrollbar>();

		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			// The Back button is looked up only in gameplay; in other scenes the field keeps its
			// earlier value.
			button_backFromMainMenu = optionsMenu.transform.Find("Button_Back").gameObject;
		}


		// The zoom checkbox shows IsZoomingConsideredOn() rather than the raw zoomModeIsOn flag.
		checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsZoomingConsideredOn();
		

		
		checkbox_VirtualGamepad.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad;
		// During the tutorial the virtual gamepad checkbox is forced off and locked, which
		// overrides the value set just above; useVirtualGamepad itself is not changed.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn)
		{
			DisallowVirtualGamepad();
		}
		else
		{
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
			{
				// With the virtual gamepad active, the zoom checkbox is greyed out, and in
				// gameplay the layout is recomputed through ScreenOrientationChanged.
				ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetGlobalStuffForVirtualGamepad();
				SetZoomCheckbox_GreyedOutOrNormal(true);
				if (Application.loadedLevel == (int)Scenes.Gameplay_tk2d)
				{
					GameObject aTemp = GameObject.Find("GameplayManager");
					GameplayManager aGameplayManager = aTemp.GetComponent<GameplayManager>();
					aGameplayManager.ScreenOrientationChanged();
				}
			}
		}
		
		checkbox_ForceDividersOfFive.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.forceDividersOfFive;
		checkbox_Gamecontroller.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController;

		SetMenuStuffForRowColHighlight();

		// Keeps the last entry matching the current width and height. For example, if 1920x1080
		// appears at indices 5 and 6 with different refresh rates, the index ends at 6. With no
		// match, the index keeps its previous value, which is 0 at first.
		for (int i = 0; i < screenResolutionsList.Count; i++)
		{
			if (screenResolutionsList[i].width == Screen.width && screenResolutionsList[i].height == Screen.height)
			{
				screenResolutionsArrayIndex = i;
			}
		}
		SetScreenResLabel();

		// Enabling first and then disabling only in gameplay means the credits button is usable
		// again whenever the menu opens in any other scene.
		SetCreditsButtonEnableState(true);
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			SetCreditsButtonEnableState(false);
			
			// Passes the legend's transform and the layer name "tk2dCameraUI", so the gameplay
			// copy of the legend moves onto that layer along with its children.
			MiscUtils.ChangeLayersRecursively(controlsLegendHolder.transform, "tk2dCameraUI");
			
			// if on Gameplay then cloud save/load will be disabled
			if (button_cloudLoad != null && Application.loadedLevelName == "Gameplay_tk2d")
			{
				button_cloudLoad.SetActive(false);
				button_cloudSave.SetActive(false);
				label_cloudInfo.SetActive(false);
			}
		}
		// Cloud buttons are configured only on the main menu; in gameplay they were deactivated
		// above.
		if (button_cloudLoad != null && Application.loadedLevelName == "MainMenu_tk2d")
		{
			SetupCloudButtons();
		}
		
	}

	public void DoThisStuffRightAfterOptionsMenuSlidesOn()
	{
		// Shows the controller legend after the slide-on finishes, and only when a game controller
		// is in use.
		controlsLegendHolder.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController);
	}

	
	public void DoThisStuffRightBeforeOptionsMenuSlidesOff()
	{
		// Hides the legend before the menu slides away; when no controller is in use, the
		// after-slide call has already left it hidden.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController)
		{
			controlsLegendHolder.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Blocks clicks by disabling the tk2dUIItem and signals the state by setting the label's alpha
	/// to 1 or 0.25; the BoxCollider is left as it is.
	/// </summary>
	public void SetCreditsButtonEnableState(bool theEnable)
	{
		button_credits.GetComponent<tk2dUIItem>().enabled = theEnable;
		
		Transform aButtonGraphicsXform = button_credits.transform.Find("ButtonGraphic");
		
		if (theEnable)
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,1);
		}
		else
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
		}
	}

	public void ToggleGamecontrollerCheckbox()
	{
		// On controller-only devices the checkbox snaps back to checked, and the method returns
		// with nothing toggled, saved or played.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.deviceUsesGameControllerExclusively)
		{
			checkbox_Gamecontroller.GetComponent<tk2dUIToggleControl>().IsOn = true;
			return;
		}

		// After the flip, the checkbox mirrors the new value, and the current scene is updated to
		// match before the setting is saved.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController;
		
		checkbox_Gamecontroller.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController;

		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GameObject aTemp;
			
			aTemp = GameObject.Find("GridcelsManager");
			GridcelsManager aGridcelsManager = aTemp.GetComponent<GridcelsManager>();
			// The grid cursor is visible only while a game controller is in use.
			aGridcelsManager.gridcelCursor.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController);
			
			PauseMenuManager aPauseMenuManager = GameObject.Find("PauseMenuManager").GetComponent<PauseMenuManager>();
			GameObject aGameControllerArrow = aPauseMenuManager.transform.Find("GameControllerArrow").gameObject;
			aGameControllerArrow.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController); // either way, reset the arrow
			// Moving with direction NONE and zero offsets puts the pause menu arrow back in its
			// starting place.
			aPauseMenuManager.MoveGameControllerArrow(GameplayCommonStuff.InputMoveDirections.NONE, 0,0);
			
			GameObject aGameplayManager = GameObject.Find("GameplayManager");
			GameplayManager aGameplayManagerScript = aGameplayManager.GetComponent<GameplayManager>();
			// Re-runs the gameplay controller setup after the cursor and arrow have been set.
			aGameplayManagerScript.GameControllerInit();
		}
		else if (Application.loadedLevelName == "MainMenu_tk2d")
		{
			MainMenuManager aMainMenuManager = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();

			// gameControllerArrowHowToPlay is not looked up by the slide-on setup, so it keeps the
			// reference it already had.
			gameControllerArrowHowToPlay.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController); // either way, reset the arrow
			
			aMainMenuManager.MoveGameControllerStick(GameplayCommonStuff.InputMoveDirections.NONE,0,0);
		}
    
		
		// Saved in every scene, after the scene-specific refresh.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseGameController();
    
		// set controls legend active
		if (controlsLegendHolder != null)
		{
			controlsLegendHolder.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController);
		}
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
	}

	/// <summary>
	/// Toggles whether mouse movement is held to the X or Y axis. checkbox_RestrictMouse is not
	/// looked up by the slide-on setup, so it relies on the reference it already had.
	/// </summary>
	public void ToggleRestrictMouseCheckbox()
	{	
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.restrictMouseToXorYAxis = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.restrictMouseToXorYAxis;
		
		checkbox_RestrictMouse.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.restrictMouseToXorYAxis;
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_RestrictMouseToXOrYAxis();
		
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
	}

	/// <summary>
	/// Flips the divider setting; in gameplay the dividers are destroyed before being recreated, so
	/// the grid ends up with a single set that follows the new setting.
	/// </summary>
	public void ToggleForceDividersOfFiveCheckbox()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.forceDividersOfFive = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.forceDividersOfFive;
		
		checkbox_ForceDividersOfFive.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.forceDividersOfFive;
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_ForceDividersOfFive();
		
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GridcelsManager aGridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
			
			aGridcelsManager.DestroyAllDividers();
			aGridcelsManager.Create_Dividers();
		}
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
	}

	/// <summary>
	/// Flips VSync, applies it at once through ChangeToVSync, and then saves it. checkbox_VSync is
	/// not looked up by the slide-on setup.
	/// </summary>
	public void ToggleUseVSyncCheckbox()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVSync = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVSync;
		
		checkbox_VSync.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVSync;
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.ChangeToVSync(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVSync);
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseVSync();
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
	}

	/// <summary>
	/// Cycles through the highlight modes by their integer values. Stepping past HIGHLIGHT_8XN
	/// wraps back to HIGHLIGHT_OFF, so from HIGHLIGHT_8XN the next press gives HIGHLIGHT_OFF. The
	/// label and colours are refreshed before the mode is saved.
	/// </summary>
	public void ToggleUseRowColHighlightMode()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useRowColHighlight++;
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useRowColHighlight > (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_8XN)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useRowColHighlight = (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_OFF;
		}

		SetMenuStuffForRowColHighlight();

		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseRowColHighlight();

		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
    
	}

	/// <summary>
	/// Sets the mode label for the current highlight mode and, only when a GameplayManager exists
	/// (that is, in Gameplay_tk2d), recolours the row/column highlight sprites and the clue
	/// backgrounds. Those four sprite fields are not looked up by the slide-on setup.
	/// </summary>
	public void SetMenuStuffForRowColHighlight()
	{
		GameplayManager aGameplayManager = null;
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			aGameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		}
		
		switch (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useRowColHighlight)
		{
		// Turning highlighting off only changes the label; the sprites keep the colours of the
		// last mode applied.
		case (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_OFF:
			rowColHighlightModeLabel.text = "Highlight Off";
			break;
		case (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_BIG_PAINTING:
			rowColHighlightModeLabel.text = "Use blue highlight\non big paintings";
			
			if (aGameplayManager)	// method is also call from MainMenu
			{
				// Colour components are bytes divided by 255 to give 0..1 floats. The highlights
				// use a low alpha such as 60/255 so they stay see-through, while the clue
				// backgrounds use alpha 1.
				rowHighlight.color = new Color(99.0f/255.0f,172.0f/255.0f,1, 60.0f/255.0f);
				colHighlight.color = new Color(99.0f/255.0f,172.0f/255.0f,1, 60.0f/255.0f);
				
				numcluebackRow.color = new Color(167.0f/255.0f,213.0f/255.0f,1, 255.0f/255.0f);
				numcluebackCol.color = new Color(167.0f/255.0f,213.0f/255.0f,1, 255.0f/255.0f);
				
			}
			break;
		case (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_BIG_PAINTING_ALT:
			rowColHighlightModeLabel.text = "Use pink highlight\non big paintings";
			
			if (aGameplayManager)	// method is also call from MainMenu
			{
				rowHighlight.color = new Color(1.0f,151.0f/255.0f,151.0f/255.0f, 60.0f/255.0f);
				colHighlight.color = new Color(1.0f,151.0f/255.0f,151.0f/255.0f, 60.0f/255.0f);
				
				numcluebackRow.color = new Color(221.0f/255.0f,169.0f/255.0f,176.0f/255.0f, 255.0f/255.0f);
				numcluebackCol.color = new Color(221.0f/255.0f,169.0f/255.0f,176.0f/255.0f, 255.0f/255.0f);

			}
			break;
		case (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_7XN:
			rowColHighlightModeLabel.text = "Use purple highlight\non big paintings";
			
			if (aGameplayManager)	// method is also call from MainMenu
			{
				rowHighlight.color = new Color(108.0f/255.0f,62.0f/255.0f,227.0f/255.0f, 39.0f/255.0f);
				colHighlight.color = new Color(108.0f/255.0f,62.0f/255.0f,227.0f/255.0f, 39.0f/255.0f);
				
				numcluebackRow.color = new Color(188.0f/255.0f,159.0f/255.0f,223.0f/255.0f, 255.0f/255.0f);
				numcluebackCol.color = new Color(188.0f/255.0f,159.0f/255.0f,223.0f/255.0f, 255.0f/255.0f);

			}
			break;
		case (int)GlobalStuffManager.RowColHighlightModes.HIGHLIGHT_8XN:
			rowColHighlightModeLabel.text = "Use orange highlight\non big paintings";
			
			if (aGameplayManager)	// method is also call from MainMenu
			{
				rowHighlight.color = new Color(1.0f,173.0f/255.0f,99.0f/256.0f, 55.0f/255.0f);
				colHighlight.color = new Color(1.0f,173.0f/255.0f,99.0f/256.0f, 55.0f/255.0f);
				
				numcluebackRow.color = new Color(229.0f/255.0f,170.0f/255.0f,117.0f/255.0f, 255.0f/255.0f);
				numcluebackCol.color = new Color(229.0f/255.0f,170.0f/255.0f,117.0f/255.0f, 255.0f/255.0f);

			}
			break;
		}
	}


	/// <summary>
	/// Flips the virtual gamepad setting and saves it. Turning it off forces zoom on and saves
	/// that, then re-enables the zoom checkbox; turning it on greys the checkbox out. In gameplay
	/// the layout is then recomputed and the input state is reset.
	/// </summary>
	public void ToggleUseVirtualGamepadCheckbox()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad;
		
		checkbox_VirtualGamepad.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad;
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_UseVirtualGamepad();
		
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			SetZoomCheckbox(true, false, true);
		}
		
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
		{
			SetZoomCheckbox_GreyedOutOrNormal(true);
		}
		else
		{
			SetZoomCheckbox_GreyedOutOrNormal(false);
		}

		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");

		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GameObject aTemp;

			aTemp = GameObject.Find("GameplayManager");
			GameplayManager aGameplayManager = aTemp.GetComponent<GameplayManager>();

			aGameplayManager.ScreenOrientationChanged();
			
			aTemp = GameObject.Find("GridcelsManager");
			GridcelsManager aGridcelsManager = aTemp.GetComponent<GridcelsManager>();
			
			aGridcelsManager.CurMouseOverGridcel = new Vector2(-9999,-9999);	// To prevent sounds from playing until needed. Initial squares may be targeted if PC
			// The cursor fire type, initial painting type, brush mode and X mode are all set to
			// their NONE values.
			aGridcelsManager.gridcelCursorFirebuttonType = GameplayCommonStuff.GridcelCursorFireButtonType.NONE;
			aGridcelsManager.buttonTypeOfInitialPainting = GameplayCommonStuff.GridcelPaintingButtonType.NONE;
			
			aGameplayManager.brushPaintMode = GameplayCommonStuff.BrushpaintModes.BRUSHPAINTMODE_NONE;	
			aGameplayManager.xPaintMode = GameplayCommonStuff.XpaintModes.XPAINTMODE_NONE;

			aGameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_NONE;
			// Without the virtual gamepad, the brush starts out selected: its sprite shows as
			// selected and its offset animation is disabled, while the X button shows as
			// unselected and gets its animation back.
			if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
			{
				aGameplayManager.sketchingButtonSelected = GameplayCommonStuff.BottomButtonsStates.BUTTON_BRUSH;
				
				aGameplayManager.paintbrushButtonSprite.SetSprite("button_paintbrush_selected");
				aGameplayManager.paintbrushButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = false;

				aGameplayManager.xButtonSprite.SetSprite("button_x_unselected");
				aGameplayManager.xButton.GetComponent<Zalvozo_Tk2d_OffsetAniMessageAtEnd>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Locks the virtual gamepad checkbox in the unchecked state: its UI item and collider are
	/// disabled, its backgrounds drop to half alpha and its label turns grey. The stored
	/// useVirtualGamepad value is not touched.
	/// </summary>
	public void DisallowVirtualGamepad()
	{
		checkbox_VirtualGamepad.GetComponent<tk2dUIToggleControl>().IsOn = false;
		optionsMenu.transform.Find("Checkbox_VirtualGamepad/CheckboxButton").GetComponent<tk2dUIItem>().enabled = false;
		
		optionsMenu.transform.Find("Checkbox_VirtualGamepad/CheckboxButton/Graphics/BackgroundOver").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		optionsMenu.transform.Find("Checkbox_VirtualGamepad/CheckboxButton/Graphics/BackgroundOut").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
		optionsMenu.transform.Find("Checkbox_VirtualGamepad/CheckboxButton").GetComponent<BoxCollider>().enabled = false;
		
		tk2dTextMesh aTempMesh = optionsMenu.transform.Find("Checkbox_VirtualGamepad/Label").GetComponent<tk2dTextMesh>();
		aTempMesh.color = new Color(0.4f,0.4f,0.4f, 1);
	}
	
	public void SetZoomCheckbox_GreyedOutOrNormal(bool doGreyedOut)
	{
		// if doGreyedOut, disable and grey out the checkbox, keeping zoomModeIsOn where it is; otherwise restore the checkbox from the current value
		if (doGreyedOut)
		{
			// SetZoomCheckbox(false, ...) overwrites zoomModeIsOn, so the value is saved here and
			// written back right after. Because that call passes savePrefs false, the temporary
			// false is never persisted.
			bool aTempZoomWasEnabled = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn;
			
			SetZoomCheckbox(false, false, false);

			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn = aTempZoomWasEnabled;
			
			// The box shows unchecked while greyed out, even when zoomModeIsOn was restored to
			// true.
			checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().IsOn = false;
			checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().enabled = false;
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton").GetComponent<tk2dUIItem>().enabled = false;
			
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton/Graphics/BackgroundOver").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton/Graphics/BackgroundOut").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton").GetComponent<BoxCollider>().enabled = false;
			
			tk2dTextMesh aTempMesh = optionsMenu.transform.Find("Checkbox_EnableZoom/Label").GetComponent<tk2dTextMesh>();
			aTempMesh.color = new Color(0.4f,0.4f,0.4f, 1);
		}
		else // make it like tk2dcheckbox, either checked/not based on current value and enabled
		{
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsZoomingConsideredOn())
			{
				checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().IsOn = true;
			}

			// Re-applies the stored zoomModeIsOn without toggling or saving; in gameplay this also
			// refreshes the zoom button and the cameras.
			SetZoomCheckbox(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn, false, false);
			
			checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().enabled = true;
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton").GetComponent<tk2dUIItem>().enabled = true;
			
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton/Graphics/BackgroundOver").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton/Graphics/BackgroundOut").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			optionsMenu.transform.Find("Checkbox_EnableZoom/CheckboxButton").GetComponent<BoxCollider>().enabled = true;
			
			tk2dTextMesh aTempMesh = optionsMenu.transform.Find("Checkbox_EnableZoom/Label").GetComponent<tk2dTextMesh>();
			aTempMesh.color = new Color32(238,241,168,255);
		}
	}

	/// <summary>
	/// The click sound plays first, then zoom is flipped and saved.
	/// </summary>
	public void ToggleEnableZoomCheckbox()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
		
		SetZoomCheckbox(false, true, true);
	}

	/// <summary>
	/// When doToggle is true, offOrOn is ignored and zoomModeIsOn is flipped; otherwise it is set
	/// to offOrOn. For example, (false, true, true) flips and saves, and (true, false, true) forces
	/// zoom on and saves. In gameplay the board is reset to the unzoomed full view, both camera
	/// matrices are updated, and the layout is recomputed, in that order.
	/// </summary>
	public void SetZoomCheckbox(bool offOrOn, bool doToggle, bool savePrefs)
	{
		if (doToggle)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn = !ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn;
		}
		else
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn = offOrOn;
		}
		
		checkbox_EnableZoom.GetComponent<tk2dUIToggleControl>().IsOn = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn;
		
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GameplayCommonStuff.DifficultyLevels aDifficultyLevel = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.difficultyLevel;
			GameObject aTemp = GameObject.Find("GameplayManager");
			GameplayManager aGameplayManager = aTemp.GetComponent<GameplayManager>();
			
			// On the EASY difficulty, the zoom button's visibility is left as it was.
			if (aDifficultyLevel != GameplayCommonStuff.DifficultyLevels.EASY)
			{
				// The zoom button shows or hides with the setting on every difficulty except EASY.
				aGameplayManager.zoomButton.SetActive(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.zoomModeIsOn);
			}
			
			aTemp = GameObject.Find("GridcelsManager");
			GridcelsManager aGridcelsManager = aTemp.GetComponent<GridcelsManager>();
			
			aGridcelsManager.SnapBackToFullScreenNoZoom();
			
			aGameplayManager.mainTk2dCamera.UpdateCameraMatrix();
			aGameplayManager.uiTk2dCamera.UpdateCameraMatrix();
			
			
			aGameplayManager.ScreenOrientationChanged();
			
		}
		
		if (savePrefs)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.Save_PlayerPrefs_ZoomMode();
		}
	}


	public void ScreenResLowerButtonClicked()
	{
		// Clamped at 0, so pressing lower at the first entry does nothing. Only the label changes;
		// nothing is applied until the resolution coroutine runs.
		screenResolutionsArrayIndex = Mathf.Max(screenResolutionsArrayIndex - 1, 0);
		SetScreenResLabel();
	}

	public void ScreenResHigherButtonClicked()
	{
		// Clamped at the last entry; with 4 entries and the index at 3, the index stays at 3.
		screenResolutionsArrayIndex = Mathf.Min(screenResolutionsArrayIndex + 1, screenResolutionsList.Count - 1);
		SetScreenResLabel();
	}

	public void SetScreenResLabel()
	{
		// Shows the entry as width, " x ", height, e.g. "1280 x 720".
		label_screenRes.GetComponent<tk2dTextMesh>().text = screenResolutionsList[screenResolutionsArrayIndex].width + " x " + screenResolutionsList[screenResolutionsArrayIndex].height;
	}

	/// <summary>
	/// Returns without doing anything when the apply button exists and its tk2dUIItem is disabled;
	/// a null apply button does not block the change.
	/// </summary>
	public void StartResolutionChangeCoroutine()
	{
				
		if (button_applyResolution != null && button_applyResolution.GetComponent<tk2dUIItem>().enabled == false)
		{
			return;
		}

		
		StartCoroutine(DoResolutionChange());
	}

	/// <summary>
	/// Sets the chosen resolution, using the fullscreen checkbox for the mode, and hides gameplay
	/// visuals before waiting one frame. It then loads EmptyScene, rescales tk2d, and reloads the
	/// scene that was showing; gameplay is saved first unless the tutorial is running in the
	/// Training Hall. checkbox_Fullscreen is not looked up by the slide-on setup.
	/// </summary>
	public IEnumerator DoResolutionChange()
	{

		
		Resolution aResolution = screenResolutionsList[screenResolutionsArrayIndex];
		bool doFullScreen = checkbox_Fullscreen.GetComponent<tk2dUIToggleControl>().IsOn;
		Screen.SetResolution(aResolution.width, aResolution.height, doFullScreen);
		
		if (Application.loadedLevelName == "Gameplay_tk2d")
		{
			GameObject aTargetObj = GameObject.Find("GameplayManager");
			GameplayManager aGameplayManager = aTargetObj.GetComponent<GameplayManager>();
			aGameplayManager.HideEverythingOnScreen();
		}
		
		// Waits one frame so the new resolution takes effect before any scene is reloaded.
		yield return null;		// give it time to change resolutions
		

		// The scene name is read before EmptyScene is loaded, so the checks below refer to the
		// scene that was showing.
		string aTempLevelName = Application.loadedLevelName;
		Application.LoadLevel("EmptyScene");
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetTk2d_1X2X4X();
		
		if (aTempLevelName == "Gameplay_tk2d")
		{
			bool doSave = true;
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.tutorialIsOn && ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName == "Training Hall")
			{
				doSave = false;
			}
			
			if (doSave)
			{
				GameObject aTargetObj = GameObject.Find("GameplayManager");
				GameplayManager aGameplayManager = aTargetObj.GetComponent<GameplayManager>();
				aGameplayManager.SaveGameplayDataToSaveFile(true);
				
				// This flag is set only when the save actually happened.
				ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reloadedGameplayForResolutionChange = true;
			}
			
			Application.LoadLevel("Gameplay_tk2d");
		}
		else if (aTempLevelName == "MainMenu_tk2d")
		{
			// Any scene other than the two named here is left in EmptyScene after the change.
			Application.LoadLevel("MainMenu_tk2d");
		}
		
	}
	
	/// <summary>
	/// Disabling the collider stops repeat clicks while the fade runs. The flag lets the
	/// destination scene know it was reached from the credits button, and the scene is then loaded
	/// with a fade to white.
	/// </summary>
	public void CreditsButtonClicked()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("buttonA6");
		
		button_credits.GetComponent<BoxCollider>().enabled = false;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.clickedOnCreditsButtonFromMainMenu = true;
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("ChangePlayer_tk2d", 0.25f, 0.35f, new Color(1,1,1,1) );
	}
	

	/// <summary>
	/// Both flags are set to true here, so both cloud buttons are enabled and their labels drawn
	/// fully opaque. The if/else pairs use the same alpha 1 or 0.25 convention as
	/// SetCreditsButtonEnableState.
	/// </summary>
	public void SetupCloudButtons()
	{	
		cloudTextMesh.text = "Continue your game on\nanother device";
		
		bool aIsCloudLoadButtonEnabled = true;

		bool aIsCloudSaveButtonEnabled = true;


		button_cloudLoad.GetComponent<tk2dUIItem>().enabled = aIsCloudLoadButtonEnabled;
		button_cloudSave.GetComponent<tk2dUIItem>().enabled = aIsCloudSaveButtonEnabled;
		
		Transform aButtonGraphicsXform = button_cloudLoad.transform.Find("ButtonGraphic");
		if (aIsCloudLoadButtonEnabled)
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,1);
		}
		else
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
		}
		
		aButtonGraphicsXform = button_cloudSave.transform.Find("ButtonGraphic");
		if (aIsCloudSaveButtonEnabled)
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,1);
		}
		else
		{
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
		}
	}
	
	/// <summary>
	/// The main menu flag is set first, so it is already in place if the method leaves for another
	/// scene. If the cloud save belongs to a named player who is not on this device, the method
	/// switches to the player-selection scene; otherwise it starts a cloud synchronise, locks both
	/// buttons and shows a status message.
	/// </summary>
	public void CloudLoadButtonClicked()
	{
		print("Cloud Load has been clicked.");
		
		if (Application.loadedLevelName == "MainMenu_tk2d")
		{
			MainMenuManager aMainMenuManager = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();
			aMainMenuManager.loadFromCloudButtonWasPressed = true;
			
		}
		
		bool aIsThisPlayerAlreadyOnThisDevice = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.IsThisPlayerAlreadyOnThisDevice(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerSaveOnTheCloud_PlayerName());
		if (!aIsThisPlayerAlreadyOnThisDevice)
		{
			// A null cloud player name skips the scene change and falls through to the
			// synchronise.
			if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerSaveOnTheCloud_PlayerName() != null)
			{
					Application.LoadLevel("ChangePlayer_tk2d");
					return;
			}
		}
		
		NPBinding.CloudServices.Synchronise();
		

		
		button_cloudLoad.GetComponent<tk2dUIItem>().enabled = false;
		
		Transform aButtonGraphicsXform = button_cloudLoad.transform.Find("ButtonGraphic");
		aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
		
		button_cloudSave.GetComponent<tk2dUIItem>().enabled = false;
		
		aButtonGraphicsXform = button_cloudSave.transform.Find("ButtonGraphic");
		aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
		
		
		
		cloudTextMesh.gameObject.SetActive(true);
		cloudTextMesh.text = "Cloud load requested";
		
	}
	
	/// <summary>
	/// Saves the player stats to the cloud and flags the main menu. Both buttons are locked and the
	/// "Saved to cloud" message appears only when GetPlayerSaveOnTheCloud_PlayerName() returns a
	/// non-null name.
	/// </summary>
	public void CloudSaveButtonClicked()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SavePlayerStatsToCloud();
		

		
		if (Application.loadedLevelName == "MainMenu_tk2d")
		{
			MainMenuManager aMainMenuManager = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();
			aMainMenuManager.saveFromCloudButtonWasPressed = true;
			
		}
		
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetPlayerSaveOnTheCloud_PlayerName() != null)
		{
			button_cloudLoad.GetComponent<tk2dUIItem>().enabled = false;
			
			Transform aButtonGraphicsXform = button_cloudLoad.transform.Find("ButtonGraphic");
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);

			button_cloudSave.GetComponent<tk2dUIItem>().enabled = false;
			
			aButtonGraphicsXform = button_cloudSave.transform.Find("ButtonGraphic");
			aButtonGraphicsXform.Find("Label").GetComponent<tk2dTextMesh>().color = new Color(0,0,0,0.25f);
			
			cloudTextMesh.gameObject.SetActive(true);
			cloudTextMesh.text = "Saved to cloud";
		}
		
	}
	

	/// <summary>
	/// Copies the stored music volume onto the slider and shows it as a rounded percentage, e.g.
	/// 0.734 becomes "73%". Unity's object truth test returns early when the slider is null or
	/// destroyed.
	/// </summary>
	public void MusicSlider_UpdateTextAndSliderPosition()
	{ 
		if (!musicSlider)
		{
			return;
		}


		float aMusicVol = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();
		
		musicSlider.Value = aMusicVol;
		
		tk2dTextMesh aTempTextMesh = musicSlider.transform.Find("MusicPercentageLabel").GetComponent<tk2dTextMesh>();
		aTempTextMesh.text = string.Format("{0}%", Mathf.RoundToInt(aMusicVol * 100.0f));	
	}
	
	/// <summary>
	/// Writes the slider value back only when it differs from the stored volume. This makes the
	/// call a no-op when the slider already matches, for example right after the update method
	/// above copied the stored value in.
	/// </summary>
	public void MusicSliderChanged()
	{
		if (!musicSlider)
		{
			return;
		}
		
		
		float aMusicVol = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();
		if (aMusicVol != musicSlider.Value)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetMusicVol(musicSlider.Value);
			
			tk2dTextMesh aTempTextMesh = musicSlider.transform.Find("MusicPercentageLabel").GetComponent<tk2dTextMesh>();
			aTempTextMesh.text = string.Format("{0}%", Mathf.RoundToInt(musicSlider.Value * 100.0f));
		}
	}

	/// <summary>
	/// Same as the music version, using the sound volume and the SoundPercentageLabel child.
	/// </summary>
	public void SoundSlider_UpdateTextAndSliderPosition()
	{ 
		if (!soundSlider)
		{
			return;
		}
		
		float aSoundVol = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetSoundVol();
		
		soundSlider.Value = aSoundVol;
		
		tk2dTextMesh aTempTextMesh = soundSlider.transform.Find("SoundPercentageLabel").GetComponent<tk2dTextMesh>();
		aTempTextMesh.text = string.Format("{0}%", Mathf.RoundToInt(aSoundVol * 100.0f));	
	}

	/// <summary>
	/// Same as MusicSliderChanged, but for the sound volume: an equal value changes nothing, and
	/// any other value is stored and shown as a percentage, e.g. 0.5 becomes "50%".
	/// </summary>
	public void SoundSliderChanged()
	{
		if (!soundSlider)
		{
			return;
		}


		float aMusicVol = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetSoundVol();
		if (aMusicVol != soundSlider.Value)
		{
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetSoundVol(soundSlider.Value);
			
			tk2dTextMesh aTempTextMesh = soundSlider.transform.Find("SoundPercentageLabel").GetComponent<tk2dTextMesh>();
			aTempTextMesh.text = string.Format("{0}%", Mathf.RoundToInt(soundSlider.Value * 100.0f));
		}
	}
}
