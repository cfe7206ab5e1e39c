// The gameplay scene: the managers found by name, the objects several of them share, the
// buttons wired to their methods, and the prefabs (the number clues are found by their tags).
using UnityEngine;

public static partial class SceneBuilders
{
	static void Gameplay()
	{
		GameObject cam = new GameObject("MainTk2dCamera");
		cam.tag = "MainCamera";
		Camera mainCamera = cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		Make<tk2dUIManager>("tk2dUIManager");
		Make<GeneralStuff>("GeneralStuff");

		// The scene's state is normal play: Start's brush selection needs it, and a resumed game
		// (no intro) plays on in it.
		GameplayManager gm = Make<GameplayManager>("GameplayManager");
		gm.gameplayState = GameplayCommonStuff.GameplayStates.GAMEPLAYSTATE_NORMALPLAY;
		GridcelsManager gridcels = Make<GridcelsManager>("GridcelsManager");
		// The painting comes from the one chosen in the level select.
		PaintingManager painting = Make<PaintingManager>("PaintingManager");
		painting.paintingBitmap = Empty(new Texture2D(1, 1));
		NumbercluesManager clues = Make<NumbercluesManager>("NumbercluesManager");
		clues.numberclueColPrefab = Tagged<tk2dTextMesh>("NumberclueCol", "numberclue");
		clues.numberclueRowPrefab = Tagged<tk2dTextMesh>("NumberclueRow", "numberclue");
		clues.numberclueBackColPrefab = Tagged<tk2dSprite>("NumberclueBackCol", "numberclueBackCol");
		clues.numberclueBackRowPrefab = Tagged<tk2dSprite>("NumberclueBackRow", "numberclueBackRow");
		clues.numberclueBackColPrefab.gameObject.AddComponent<NumberclueBack_ExtraStuff>();
		clues.numberclueBackRowPrefab.gameObject.AddComponent<NumberclueBack_ExtraStuff>();
		// No plaque until the end of the level picks one.
		EndOfLevelStuff endOfLevel = Make<EndOfLevelStuff>("EndOfLevelStuffManager");
		endOfLevel.plaque = Empty(new GameObject("None"));
		EndOfLevel(endOfLevel);
		Make<IntroAniManager>("IntroAniManager");
		ParticlesManager particles = Make<ParticlesManager>("ParticlesManager");
		particles.paintblob_xFfectsArray_right = Four<Xft.XffectComponent>("PaintblobRight", particles.transform);
		particles.paintblob_xFfectsArray_upperRight = Four<Xft.XffectComponent>("PaintblobUpperRight", particles.transform);
		particles.paintblob_xFfectsArray_upperLeft = Four<Xft.XffectComponent>("PaintblobUpperLeft", particles.transform);
		particles.paintblob_xFfectsArray_left = Four<Xft.XffectComponent>("PaintblobLeft", particles.transform);
		particles.canvas_paintblobsArray = Four<ParticleSystem>("CanvasPaintblob", particles.transform);
		gm.paintbrushForCanvasSR = Make<SpriteRenderer>("PaintbrushForCanvas", particles.transform);
		particles.paintbrush_forCanvas = gm.paintbrushForCanvasSR.gameObject;
		particles.paintbrush_forCanvas.AddComponent<Animation>();
		OptionsMenuScript options = Make<OptionsMenuScript>("OptionsMenuScriptHolder");
		// The tutorial's text types itself out.
		TutorialManager tutorial = Make<TutorialManager>("TutorialManager");
		tutorial.textLabel = Make<tk2dTextMesh>("TextLabel", tutorial.transform).gameObject;
		tutorial.textLabel.AddComponent<ZalvozoTypewriterEffect>();
		Tutorial(gm, tutorial);

		// The easel, the painting on it and the current-section frame, as the managers share them.
		gm.mainCamera = endOfLevel.mainCamera = mainCamera;
		gm.easel = gridcels.easel = endOfLevel.easel = Make<tk2dSprite>("Easel").gameObject;
		MultisectionChooseSection chooser = gm.easel.AddComponent<MultisectionChooseSection>();
		chooser.mainCamera = mainCamera;
		gm.paintingOnEasel = Make<SpriteRenderer>("PaintingOnEasel", gm.easel.transform);
		painting.paintingOnEasel = chooser.paintingOnEasel = endOfLevel.paintingOnEasel = gm.paintingOnEasel.gameObject;
		Make<SpriteRenderer>("PaintingOnEaselInside", gm.paintingOnEasel.transform);
		painting.currentSectionIndicator = chooser.currentSectionIndicator = Make<FadeInOutMyChildren>("CurrentSectionIndicator", gm.easel.transform).gameObject;

		// The buttons: paint and X send on their press animation; the pause button.
		gm.paintbrushButton = endOfLevel.paintbrushButton = PressButton("Button_Paint", gm, "BrushButtonClicked");
		gm.xButton = endOfLevel.xButton = PressButton("Button_X", gm, "XButtonClicked");
		gm.paintingTitleLabel = endOfLevel.paintingTitleLabel = Make<tk2dTextMesh>("PaintingTitleLabel");
		gm.dimensionsLabel = endOfLevel.dimensionsLabel = Make<tk2dTextMesh>("DimensionsLabel");
		gm.dimensionsLabel.gameObject.AddComponent<tk2dUIItem>();

		// The pause menu: its plaques' buttons are the controller arrow's stops; the plaques but the
		// pause plaque start hidden. The pause button stops play, then slides the menu on.
		UndoManager undo = Make<UndoManager>("UndoManager");
		PauseMenuManager pause = Make<PauseMenuManager>("PauseMenuManager");
		gm.pauseMenuButton = endOfLevel.pauseMenuButton = pause.pauseButton = Button("Button_Pause", undo, "PauseMenuButtonPressed");
		Make<tk2dSprite>("ButtonGraphic", gm.pauseMenuButton.transform);
		pause.gameControllerArrow = Child(pause.transform, "GameControllerArrow", null, null);
		tk2dSprite Plaque(string name, string text, params string[] buttons)
		{
			tk2dSprite plaque = Make<tk2dSprite>(name, pause.transform);
			Label(plaque.gameObject, text);
			GameObject[] cells = new GameObject[buttons.Length / 2];
			for (int i = 0; i < buttons.Length; i += 2) cells[i / 2] = Child(plaque, buttons[i], pause, buttons[i + 1]);
			Links(cells);
			return plaque;
		}
		pause.pauseMenuPlaque_Mobile = Plaque("PauseMenuPlaque_Mobile", "Paused",
			"Button_resume", "SlideOffPauseMenuToBottom_AndResumeGameplay", "Button_restart", "RestartButtonClicked",
			"Button_options", "OptionsButtonClicked", "Button_quit", "QuitButtonClicked");
		pause.restartMenuPlaque = Plaque("RestartMenuPlaque", "Restart this section or the whole painting?",
			"Button_currentSection", "RestartMenu_currentSectionClicked", "Button_wholePainting", "RestartMenu_wholePaintingClicked",
			"Button_cancel", "RestartMenu_cancelClicked");
		pause.quitMenuPlaque = Plaque("QuitMenuPlaque", "Save your painting before quitting?",
			"Button_yes", "QuitMenu_yesClicked", "Button_no", "QuitMenu_noClicked", "Button_cancel", "QuitMenu_cancelButtonClicked");
		pause.quitMenuOverwritePlaque = Plaque("QuitMenuOverwritePlaque", "Save over your other saved painting?",
			"Button_yes", "QuitMenuOverwrite_yesButtonClicked", "Button_cancel", "QuitMenuOverwrite_cancelButtonClicked");
		Make<tk2dTextMesh>("ExisitngSaveTitleLabel", pause.quitMenuOverwritePlaque.transform);
		pause.optionsMenu_mobile = Plaque("OptionsMenu_Mobile", "Options",
			"Button_Back", "OptionsMenu_backButtonClicked", "Button_Controls", "RebindControlsButtonClicked");
		ResolutionButtons(options, pause.optionsMenu_mobile);
		RebindControlsScript rebind = pause.rebindControlsScript = Make<RebindControlsScript>("RebindControlsScript", pause.transform);
		rebind.gameControllerArrow = pause.gameControllerArrow;
		GameObject controlsBack = rebind.button_backToOptions = Button("Button_Back", pause, "RebindControlsMenu_backButtonClicked");
		rebind.rebindControlsMenu = ControlsPanel(rebind, controlsBack);
		rebind.rebindControlsMenu.transform.parent = pause.transform;
		controlsBack.transform.parent = rebind.rebindControlsMenu.transform;
		pause.rebindControlsMenu = rebind.rebindControlsMenu.GetComponent<tk2dSlicedSprite>();
		foreach (Component hidden in new Component[] { pause.restartMenuPlaque, pause.quitMenuPlaque, pause.quitMenuOverwritePlaque, pause.optionsMenu_mobile, pause.rebindControlsMenu })
			hidden.gameObject.SetActive(false);

		// Back brings on the undo panel: Undo, Marks and Back.
		undo.buttonsHolder = new GameObject("UndoButtons");
		Child(undo.buttonsHolder.transform, "Button_Undo", undo, "UndoButtonPressed");
		Child(undo.buttonsHolder.transform, "Button_Marks", undo, "MarksButtonPressed");
		Child(undo.buttonsHolder.transform, "Button_Back", undo, "SlideOffUndoManagerButtons");
		PaintingParts(gm);
	}

	// A button that sends METHOD to TARGET once its press animation ends, with its graphic.
	static GameObject PressButton(string name, Component target, string method)
	{
		Zalvozo_Tk2d_OffsetAniMessageAtEnd press = Make<Zalvozo_Tk2d_OffsetAniMessageAtEnd>(name);
		press.sendMessageTarget = target.gameObject;
		press.sendMessageOnDownMethodName = method;
		Make<tk2dSprite>("ButtonGraphic", press.transform);
		return press.gameObject;
	}

	// The four effects of a kind the particles manager picks from.
	static T[] Four<T>(string name, Transform parent) where T : Component
	{
		T[] four = new T[4];
		for (int i = 0; i < 4; i++) four[i] = Make<T>(name + i, parent);
		return four;
	}

	static T Tagged<T>(string name, string tag) where T : Component
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		return prefab.AddComponent<T>();
	}
}
