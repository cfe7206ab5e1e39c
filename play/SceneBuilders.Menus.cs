// The launch options, the main menu (with its options, controls and How to Play panels) and the
// empty scene used to reload after a resolution change.
using UnityEngine;

public static partial class SceneBuilders
{
	static void LaunchOptions()
	{
		Camera2d();
		LaunchOptionsSceneManager m = Make<LaunchOptionsSceneManager>("LaunchOptionsSceneManager");
		OptionsMenuScript o = Make<OptionsMenuScript>("LaunchOptionsPlaque");
		m.optionsMenuScript = o;
		m.launchOptionsPlaque = o.optionsMenu = o.gameObject;
		m.buttonPlay = Child(o, "Button_Play", m, "ClickedPlay");
		m.checkbox_restrictMouseToXorY = o.checkbox_RestrictMouse = Checkbox(o, "Checkbox_RestrictMouse", o, "ToggleRestrictMouseCheckbox");
		m.checkbox_fullscreen = o.checkbox_Fullscreen = Checkbox(o, "Checkbox_Fullscreen", null, null);
		m.buttonLeftResolution = o.button_screenResLower = Child(o, "Button_ResolutionLeft", o, "ScreenResLowerButtonClicked");
		m.buttonRightResolution = o.button_screenResHigher = Child(o, "Button_ResolutionRight", o, "ScreenResHigherButtonClicked");
		o.label_screenRes = Label(Child(o, "ResolutionLabel", null, null), "");
		Links(m.buttonPlay, m.checkbox_restrictMouseToXorY, m.checkbox_fullscreen, m.buttonLeftResolution, m.buttonRightResolution);
	}

	static void MainMenu()
	{
		MainMenuManager m = Make<MainMenuManager>("MainMenuManager");
		m.cameraTk2d = Camera2d();
		m.buttonPlay = Button("Button_Play", m, "GoToHalls");
		m.buttonAchievements = Button("Button_Achievements", m, "GoToAchievements");
		m.buttonOptions = Button("Button_Options", m, "OptionsButtonClicked");
		m.buttonHowToPlay = Button("Button_HowToPlay", m, "SlideOnHowToPlay");
		m.buttonChangePlayer = Button("Button_ChangePlayer", m, "GoToChangePlayer");
		m.buttonChangePlayer.AddComponent<tk2dSprite>();
		m.buttonUpgrade = UpgradeButton("Button_Upgrade");
		m.ratePiBStuff = Label(new GameObject("RatePiB"), "Enjoying the game? Please rate it!");
		Child(m.ratePiBStuff.transform, "Button_Rate", m, "RatePiB_ClickedOnRate");
		Child(m.ratePiBStuff.transform, "Button_No", m, "RatePiB_ClickedOnNo");
		m.ratePiBStuff.SetActive(false);

		// How to Play: the main page with a button per section, each section's Page<N>.
		m.howToPlayContainer = new GameObject("HowToPlay");
		m.buttonSlideOffHowToPlay = Button("Button_BackFromHowToPlay", m, "SlideOffHowToPlay");
		m.buttonSubpageForward = Child(m.howToPlayContainer.transform, "Button_PageForward", m, "ClickedOnSubpageForwardButton");
		m.buttonSubpageBackward = Child(m.howToPlayContainer.transform, "Button_PageBackward", m, "ClickedOnSubpageBackwardButton");
		m.howToPlay_mainPage_container = Label(Child(m.howToPlayContainer.transform, "MainPage", null, null), "How to Play");
		m.buttonTheStudio = Child(m.howToPlay_mainPage_container.transform, "Button_TheStudio", m, "ClickedOnButton_TheStudio");
		m.buttonTheGlory = Child(m.howToPlay_mainPage_container.transform, "Button_TheGlory", m, "ClickedOnButton_TheGlory");
		m.buttonPaintingTips = Child(m.howToPlay_mainPage_container.transform, "Button_PaintingTips", m, "ClickedOnButton_PaintingTips");
		m.howToPlay_theStudio_container = Pages(m.howToPlayContainer, "The Studio", 10);
		m.howToPlay_theGlory_container = Pages(m.howToPlayContainer, "The Glory", 2);
		m.howToPlay_paintingTips_container = Pages(m.howToPlayContainer, "Painting Tips", 10);
		m.howToPlayContainer.SetActive(false);

		// The controller arrow of the How to Play, options and controls panels.
		m.gameControllerArrow_howToPlayAndOptions = new GameObject("GameControllerArrow_HowToPlayAndOptions");

		OptionsMenuScript o = Make<OptionsMenuScript>("OptionsMenu_Mobile");
		o.gameObject.AddComponent<tk2dSprite>();
		m.optionsMenuScript = o;
		m.optionsMenu_mobile = o.gameObject;
		o.gameControllerArrowHowToPlay = m.gameControllerArrow_howToPlayAndOptions;
		m.buttonBackFromOptions = o.button_backFromMainMenu = Button("Button_BackFromOptions", m, "SlideOffOptions");
		OptionsPanel(o, m);

		RebindControlsScript r = Make<RebindControlsScript>("RebindControlsScript");
		m.rebindControlsScript = r;
		r.gameControllerArrow = m.gameControllerArrow_howToPlayAndOptions;
		m.buttonBackFromRebindControls = r.button_backToOptions = Button("Button_BackFromControls", m, "SlideOffRebindControlsMenu");
		m.rebindControlsMenu = r.rebindControlsMenu = ControlsPanel(r, m.buttonBackFromRebindControls);
		m.rebindControlsMenu.SetActive(false);
	}

	/// <summary>The options panel's controls, found by name under it, wired to their methods;
	/// CONTROLS gets the Controls button.</summary>
	static void OptionsPanel(OptionsMenuScript o, Component controls)
	{
		Links(o.button_backFromMainMenu,
			Slider(o, "SliderMusic", "MusicSliderChanged"), Slider(o, "SliderSound", "SoundSliderChanged"),
			Checkbox(o, "Checkbox_VirtualGamepad", o, "ToggleUseVirtualGamepadCheckbox"),
			Checkbox(o, "Checkbox_EnableZoom", o, "ToggleEnableZoomCheckbox"), Child(o, "Button_Credits", o, "CreditsButtonClicked"),
			Checkbox(o, "Checkbox_DividersOfFive", o, "ToggleForceDividersOfFiveCheckbox"),
			Child(o, "Button_ToggleHighlight", o, "ToggleUseRowColHighlightMode"),
			Child(o, "Button_Controls", controls, "RebindControlsButtonClicked"),
			Child(o, "Button_CloudLoad", o, "CloudLoadButtonClicked"), Child(o, "Button_CloudSave", o, "CloudSaveButtonClicked"));
		Checkbox(o, "Checkbox_EnableGameController", o, "ToggleGamecontrollerCheckbox");
		ResolutionButtons(o, o);
	}

	/// <summary>The resolution's lower and higher buttons with its label, Apply and the
	/// fullscreen checkbox, under PANEL, wired to O.</summary>
	static void ResolutionButtons(OptionsMenuScript o, Component panel)
	{
		o.button_screenResLower = Child(panel, "Button_ScreenResLower", o, "ScreenResLowerButtonClicked");
		o.button_screenResHigher = Child(panel, "Button_ScreenResHigher", o, "ScreenResHigherButtonClicked");
		o.label_screenRes = Label(Child(panel, "ResolutionLabel", null, null), "");
		o.button_applyResolution = Child(panel, "Button_ApplyResolution", o, "StartResolutionChangeCoroutine");
		o.checkbox_Fullscreen = Checkbox(panel, "Checkbox_Fullscreen", null, null);
	}

	/// <summary>The controls panel: Defaults and a change button per binding shown.</summary>
	static GameObject ControlsPanel(RebindControlsScript r, GameObject back)
	{
		GameObject panel = new GameObject("RebindControlsMenu");
		panel.AddComponent<tk2dSlicedSprite>();
		string[] buttons = {
			"Button_Defaults", "ResetToDefaultsPressed",
			"MarkupModeStuff/Button_ChangeAlt1", "ChangeControlPressed_ToggleMarksMode",
			"TogglePaintXStuff/Button_ChangeAlt1", "ChangeControlPressed_TogglePaintOrX",
			"ChangeSectionStuff/Button_ChangeAlt1", "ChangeControlPressed_ChangeSectionAlt1",
			"ChangeSectionStuff/Button_ChangeAlt2", "ChangeControlPressed_ChangeSectionAlt2",
			"MoveFasterStuff/Button_ChangeAlt1", "ChangeControlPressed_MoveFasterAlt1",
			"MoveFasterStuff/Button_ChangeAlt2", "ChangeControlPressed_MoveFasterAlt2",
			"MoveStuff/Button_Up", "ChangeControlPressed_Up",
			"MoveStuff/Button_Down", "ChangeControlPressed_Down",
			"MoveStuff/Button_Left", "ChangeControlPressed_Left",
			"MoveStuff/Button_Right", "ChangeControlPressed_Right",
			"BackStuff/Button_ChangeAlt1", "ChangeControlPressed_BackAlt1",
			"BackStuff/Button_ChangeAlt2", "ChangeControlPressed_BackAlt2",
			"XStuff/Button_ChangeAlt1", "ChangeControlPressed_XAlt1",
			"XStuff/Button_ChangeAlt2", "ChangeControlPressed_XAlt2",
			"PaintSelectStuff/Button_ChangeAlt1", "ChangeControlPressed_SelectOrPaintAlt1",
			"PaintSelectStuff/Button_ChangeAlt2", "ChangeControlPressed_SelectOrPaintAlt2" };
		GameObject[] cells = new GameObject[buttons.Length / 2 + 1];
		cells[0] = back;
		for (int i = 0; i < buttons.Length; i += 2) cells[i / 2 + 1] = Child(panel.transform, buttons[i], r, buttons[i + 1]);
		Links(cells);
		return panel;
	}

	/// <summary>A section of How to Play: Page1..COUNT, each saying where it is.</summary>
	static GameObject Pages(GameObject howToPlay, string section, int count)
	{
		GameObject container = Child(howToPlay.transform, section, null, null);
		for (int i = 1; i <= count; i++) Label(Child(container.transform, "Page" + i, null, null), section + ", page " + i);
		container.SetActive(false);
		return container;
	}

	/// <summary>The object at PATH under PARENT, made where missing; with a METHOD, a button
	/// wired to send it to TARGET.</summary>
	static GameObject Child(Transform parent, string path, Component target, string method)
	{
		foreach (string name in path.Split('/'))
		{
			Transform next = null;
			for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).name == name) next = parent.GetChild(i);
			if (next == null)
			{
				next = new GameObject(name).transform;
				next.parent = parent;
			}
			parent = next;
		}
		if (method != null) Wire(parent.gameObject, target, method);
		return parent.gameObject;
	}

	static GameObject Child(Component parent, string name, Component target, string method)
	{
		return Child(parent.transform, name, target, method);
	}

	static tk2dUIItem Wire(GameObject obj, Component target, string method)
	{
		obj.AddComponent<BoxCollider>();
		tk2dUIItem item = obj.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target.gameObject;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	/// <summary>A checkbox: a toggle that flips when its CheckboxButton is clicked and sends
	/// METHOD to TARGET.</summary>
	static GameObject Checkbox(Component parent, string name, Component target, string method)
	{
		GameObject obj = Child(parent, name, null, null);
		tk2dUIToggleControl toggle = obj.AddComponent<tk2dUIToggleControl>();
		if (target != null) toggle.sendMessageTarget = target.gameObject;
		toggle.SendMessageOnToggleMethodName = method;
		toggle.uiItem = Wire(Child(obj.transform, "CheckboxButton", null, null), toggle, null);
		return obj;
	}

	/// <summary>A slider that sends METHOD to its OptionsMenuScript when moved; returns its
	/// thumb, the controller arrow's stop.</summary>
	static GameObject Slider(OptionsMenuScript o, string name, string method)
	{
		tk2dUIScrollbar slider = Child(o, name, null, null).AddComponent<tk2dUIScrollbar>();
		slider.sendMessageTarget = o.gameObject;
		slider.SendMessageOnScrollMethodName = method;
		return Child(slider, "Background/BarStartPosition/ThumbButton", null, null);
	}

	/// <summary>Controller-arrow links of a menu's buttons: a step each way on the menu's grid,
	/// where the menu leaves the arrow in place when no button is there.</summary>
	static void Links(params GameObject[] buttons)
	{
		foreach (GameObject b in buttons) ArrowGridLinks(b, -1f);
	}
}
