// What the scene files held: the objects each scene starts with, built on load by the stand-in
// engine. Only what the code finds by name or cannot run without is set here; every other
// wired field gets a blank placeholder from the engine.
using System;
using UnityEngine;

public static partial class SceneBuilders
{
	public static void Register()
	{
		Add("FirstLoadedScene", FirstLoadedScene);
		Add("ChangePlayer_tk2d", ChangePlayer);
		Add("GhostIntroMovie_pt1_tk2d", GhostIntroPt1);
		Add("GhostIntroMovie_pt2_tk2d", GhostIntroPt2);
		Add("GhostIntroMovie_pt3_tk2d", GhostIntroPt3);
		Add("GhostIntroMovie_pt4_tk2d", GhostIntroPt4);
		Add("Halls_tk2d", Halls);
		Add("UpgradeScene", UpgradeScene);
		Add("Achievements_tk2d", Achievements);
		Add("LevelSelect_tk2d", LevelSelect);
		Add("LaunchOptions", LaunchOptions);
		Add("MainMenu_tk2d", MainMenu);
		Add("EmptyScene", () => { });
		Add("Gameplay_tk2d", Gameplay);
	}

	static void Add(string name, Action build)
	{
		Engine.RegisterScene(name, (int)Enum.Parse(typeof(Scenes), name), build);
	}

	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.parent = parent;
		return obj.AddComponent<T>();
	}

	// For a field the scene left empty: an object that is gone tests equal to null, as a missing
	// one does, and the engine leaves a field that holds one as it is.
	static T Empty<T>(T obj) where T : UnityEngine.Object
	{
		Component c = obj as Component;
		UnityEngine.Object.DestroyImmediate(c != null ? c.gameObject : obj);
		return obj;
	}

	static GameObject Label(GameObject obj, string text)
	{
		obj.AddComponent<tk2dTextMesh>().text = text;
		return obj;
	}

	/// <summary>A button wired in the scene to send METHOD to TARGET when clicked.</summary>
	static GameObject Button(string name, Component target, string method)
	{
		GameObject obj = new GameObject(name);
		Wire(obj, target, method);
		return obj;
	}

	/// <summary>The upgrade button, wired to its own GoToUpgradeScene.</summary>
	static ButtonUpgradeScript UpgradeButton(string name)
	{
		ButtonUpgradeScript upgrade = Make<ButtonUpgradeScript>(name);
		Wire(upgrade.gameObject, upgrade, "GoToUpgradeScene");
		return upgrade;
	}

	/// <summary>A uSequencer timeline; the builder gives it its events. Its times are the builders'
	/// own plain choice, not the original scenes'.</summary>
	static WellFired.USSequencer Timeline(string name, Transform parent = null, bool playOnStart = false)
	{
		WellFired.USSequencer sequence = Make<WellFired.USSequencer>(name, parent);
		sequence.playOnStart = playOnStart;
		return sequence;
	}

	static tk2dCamera Camera2d()
	{
		tk2dCamera cam = Make<tk2dCamera>("tk2dCamera");
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<Camera>().orthographic = true;
		return cam;
	}

	static void FirstLoadedScene()
	{
		Make<FirstThingsFirst_General>("FirstThingsFirst");
		Make<FirstLoadedSceneManager>("FirstLoadedSceneManager");
	}

	static void ChangePlayer()
	{
		tk2dCamera cam = Camera2d();
		ChangePlayersManager m = Make<ChangePlayersManager>("ChangePlayersManager");
		m.theTk2dCamera = cam;
		m.choosePlayerTextmesh = Label(new GameObject("ChoosePlayerLabel"), "Choose a player");
		// The six slots, each with its delete button, and the way back.
		for (int i = 1; i <= 6; i++)
		{
			GameObject slot = Button("addPlayerSlot" + i, m, "ClickedOnSlot" + i);
			Child(slot.transform, "SlotSprite/Button_X", m, "ClickedOnDeletePlayerButton" + i);
			Child(slot.transform, "SlotSprite", null, null).AddComponent<tk2dSlicedSprite>();
			typeof(ChangePlayersManager).GetField("addPlayerSlot" + i).SetValue(m, slot);
		}
		m.buttonBackToMainMenu = Button("buttonBackToMainMenu", m, "GoToMainMenu");
		m.pleaseEnterNameTextmesh = Label(new GameObject("PleaseEnterNameLabel"), "Please enter your name");
		m.nameAlreadyInUseLabel = Label(new GameObject("NameAlreadyInUseLabel"), "Name already in use");
		m.nameAlreadyInUseLabel.SetActive(false);
		m.enterNameBox = new GameObject("EnterNameBox");
		m.enterNameInputField = Make<tk2dUITextInput>("EnterNameInputField", m.enterNameBox.transform);
		m.enterNameInputField.sendMessageTarget = m.gameObject;
		m.enterNameInputField.SendMessageOnTextChangeMethodName = "TextOfInputFieldChanged_byPCKeyboardInput";
		// The on-screen keyboard that the controller's arrow walks, row by row.
		m.bigKeyboard = new GameObject("BigKeyboard");
		foreach (string key in "Q W E R T Y U I O P A S D F G H J K L Z X C V B N M Backspace Space Done".Split(' '))
			Links(Child(m.bigKeyboard.transform, "KeyboardButton-" + key, m, "Key_" + key + "_Clicked"));
		m.bigKeyboard.SetActive(false);
		m.plaqueDeletePlayer = Plaque("PlaqueDeletePlayer", m, "DoDeletePlayer_YesFromPlaque", "GoBackToChoosePlayername");
		m.plaqueDeletePlayerLabel = m.plaqueDeletePlayer.transform.Find("Label").GetComponent<tk2dTextMesh>();
		m.plaqueCloudLoadPlayer = Plaque("PlaqueCloudLoadPlayer", m, "AddCloudLoadPlayer_ToEmptySlot", "LoadCloudPlayer_ClickedCancel");
		m.plaqueCloudLoadPlayerLabel = m.plaqueCloudLoadPlayer.transform.Find("Label").GetComponent<tk2dTextMesh>();
		m.creditsLabel = Label(new GameObject("CreditsLabel"), "Credits");
		m.creditsLabel.SetActive(false);
	}

	/// <summary>A hidden plaque with its question label and its Yes and Cancel buttons.</summary>
	static GameObject Plaque(string name, Component target, string yes, string cancel)
	{
		GameObject plaque = Make<tk2dSprite>(name).gameObject;
		Make<tk2dTextMesh>("Label", plaque.transform);
		Child(plaque.transform, "Button_Yes", target, yes);
		Child(plaque.transform, "Button_Cancel", target, cancel);
		plaque.SetActive(false);
		return plaque;
	}

	static void GhostIntroPt1()
	{
		Camera2d();
		GhostIntro_pt1_Manager m = Make<GhostIntro_pt1_Manager>("GhostIntro_pt1_Manager");
		m.skipButton = Button("Button_Skip", m, "DoSkip");
		m.skipButtonLabel = Label(new GameObject("Label"), "Skip");
		m.skipButtonLabel.transform.parent = m.skipButton.transform;
		// The intro music fades (and Skip with it) before the pancakes music, which comes back
		// from the volume that fade left at 0.
		Timeline("Sequence_pt1", null, true)
			.At(1f, m.PlaySFXGhostUpThroughFloor)
			.At(4f, m.FadeOutIntroMusic)
			.At(6.5f, m.PlayMusicPancakes)
			.At(10f, () => Application.LoadLevel("GhostIntroMovie_pt2_tk2d"));
	}

	static void GhostIntroPt2()
	{
		Make<GhostIntro_pt2_Manager>("GhostIntro_pt2_Manager");
		Timeline("Sequence_pt2", null, true).At(4f, () => Application.LoadLevel("GhostIntroMovie_pt3_tk2d"));
	}

	static void GhostIntroPt3()
	{
		GhostIntro_pt3_Manager m = Make<GhostIntro_pt3_Manager>("GhostIntro_pt3_Manager");
		Timeline("Sequence_pt3", null, true)
			.At(0.5f, m.StartShakingEyebrowsAndMouth)
			.At(3f, m.FadeOutIntroMusic)
			.At(4f, m.Load_pt4);
	}

	static void GhostIntroPt4()
	{
		Camera2d();
		GhostIntro_pt4_Manager m = Make<GhostIntro_pt4_Manager>("GhostIntro_pt4_Manager");
		m.buttonForward = Button("Button_Forward", m, "ButtonForwardClicked");
		m.voiceBubbleGhost = Make<tk2dSprite>("VoiceBubbleGhost").gameObject;
		m.voiceBubbleArtist = Make<tk2dSprite>("VoiceBubbleArtist").gameObject;
		m.voiceBubbleLabelGhost = Make<tk2dTextMesh>("Label", m.voiceBubbleGhost.transform);
		m.voiceBubbleLabelArtist = Make<tk2dTextMesh>("Label", m.voiceBubbleArtist.transform);
		m.typewriterScriptGhost = m.voiceBubbleLabelGhost.gameObject.AddComponent<ZalvozoTypewriterEffect_GhostIntro>();
		m.typewriterScriptArtist = m.voiceBubbleLabelArtist.gameObject.AddComponent<ZalvozoTypewriterEffect_GhostIntro>();
		m.voiceBubbleGhost.SetActive(false);
		m.voiceBubbleArtist.SetActive(false);
		// The scene opens on the ghost's first line; the forward button's sixth line plays
		// theSequence, which brings the artist's greeting. Both methods are private, so the
		// events send them as the scene's timeline would.
		Timeline("Sequence_pt4", null, true).At(0f, () => m.gameObject.SendMessage("ChangeVoiceBubble0"));
		m.theSequence = Timeline("theSequence", m.transform).At(1.5f, () => m.gameObject.SendMessage("ChangeVoiceBubble6_pt2"));
	}
}
