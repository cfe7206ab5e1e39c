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
		Make<OptionsMenuScript>("OptionsMenuScriptHolder");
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

		// The pause menu: its plaque's buttons are the controller arrow's stops; the options panel
		// starts hidden.
		PauseMenuManager pause = Make<PauseMenuManager>("PauseMenuManager");
		gm.pauseMenuButton = endOfLevel.pauseMenuButton = pause.pauseButton = Button("Button_Pause", pause, "SlideOnPauseMenu");
		Make<tk2dSprite>("ButtonGraphic", gm.pauseMenuButton.transform);
		pause.pauseMenuPlaque_Mobile = Make<tk2dSprite>("PauseMenuPlaque_Mobile", pause.transform);
		Links(Child(pause.pauseMenuPlaque_Mobile, "Button_resume", pause, "SlideOffPauseMenuToBottom_AndResumeGameplay"),
			Child(pause.pauseMenuPlaque_Mobile, "Button_restart", pause, "RestartButtonClicked"),
			Child(pause.pauseMenuPlaque_Mobile, "Button_options", pause, "OptionsButtonClicked"),
			Child(pause.pauseMenuPlaque_Mobile, "Button_quit", pause, "QuitButtonClicked"));
		pause.optionsMenu_mobile = Make<tk2dSprite>("OptionsMenu_Mobile", pause.transform);
		pause.optionsMenu_mobile.gameObject.SetActive(false);

		// Back brings on the undo panel: Undo, Marks and Back.
		UndoManager undo = Make<UndoManager>("UndoManager");
		undo.buttonsHolder = new GameObject("UndoButtons");
		Child(undo.buttonsHolder.transform, "Button_Undo", undo, "UndoButtonPressed");
		Child(undo.buttonsHolder.transform, "Button_Marks", undo, "MarksButtonPressed");
		Child(undo.buttonsHolder.transform, "Button_Back", undo, "SlideOffUndoManagerButtons");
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

	// For a field the scene left empty: an object that is gone tests equal to null, as a missing one does.
	static T Empty<T>(T obj) where T : Object
	{
		Object.DestroyImmediate(obj);
		return obj;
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
