// The level select: the room's picture frames (made by the manager from its frame prefab), the
// plaques that choose a painting and its difficulty, the artist's bubble, the side toggles.
using UnityEngine;

public static partial class SceneBuilders
{
	/// <summary>
	/// Builds the level select's objects and wires each button to a LevelSelectManager method by
	/// name.
	/// </summary>
	static void LevelSelect()
	{
		tk2dCamera cam = Camera2d();
		cam.gameObject.AddComponent<ScrollCamera>();
		Make<GeneralStuff>("GeneralStuff");
		Make<RoomCharacters>("RoomCharacters");
		LevelSelectManager m = Make<LevelSelectManager>("LevelSelectManager");
		// The Camera is taken from the same object that carries the tk2dCamera and ScrollCamera.
		m.mainCamera = cam.GetComponent<Camera>();
		// Before any frame is chosen, the chosen frame is an object named None passed through
		// Empty, not null.
		m.currentlyChosenPictureframe = Empty(Make<PictureframeClass>("None"));

		// The mask transitions shown when the scene is entered from the halls or from gameplay.
		EMTransition Transition(string name)
		{
			EMTransition t = Make<EMTransition>(name);
			t.gameObject.AddComponent<MeshRenderer>();
			// Each transition reports its completion to the manager's object, and it stays
			// inactive until a scene entry brings it on.
			t.gameObject.AddComponent<TransitionStartAndCompleteStuff>().gameObjToCallOnTransitionComplete = m.gameObject;
			t.gameObject.SetActive(false);
			return t;
		}
		m.emTransition_fromHall = Transition("emTransition_fromHall");
		m.emTransition_fromGameplay = Transition("emTransition_fromGameplay");

		m.buttonBackToHalls = Button("Button_BackToHalls", m, "GoToHallScene");
		m.buttonUpgrade = UpgradeButton("Button_Upgrade");

		m.plaque_chosenPainting = Make<tk2dSprite>("plaque_chosenPainting").gameObject;
		Label(Child(m.plaque_chosenPainting.transform, "Button_Paint", m, "ClickedOnPaintButton"), "Paint");
		m.buttonBackFromPlaquePaint = Button("Button_BackFromPaint", m, "ReturnToNormalScrollingFromFocusedPainting");

		m.plaque_chooseDifficulty = Make<tk2dSprite>("plaque_chooseDifficulty").gameObject;
		foreach (string b in new[] { "Normal1", "Normal2", "Normal3", "Pro1", "Pro2", "Master" })
		{
			// TrimEnd strips trailing 1, 2 or 3, so "Normal2" becomes "Normal", "Pro1" becomes
			// "Pro" and "Master" is unchanged. The three Normal buttons therefore share
			// ClickedOnDifficulty_Normal and the label "Normal".
			string level = b.TrimEnd('1', '2', '3');
			Label(Child(m.plaque_chooseDifficulty.transform, "Button_" + b, m, "ClickedOnDifficulty_" + level), level);
		}
		m.plaque_chooseDifficulty.SetActive(false);
		m.buttonBackFromPlaqueChooseDifficulty = Button("Button_BackFromDifficulty", m, "GoFromChooseDifficultyBackToChosenPainting");

		m.helpingHandStuffHolder = new GameObject("HelpingHand");
		m.buttonHelpingHand = Child(m.helpingHandStuffHolder.transform, "Button_HelpingHand", m, "HelpingHandButtonPressed");
		// The label under the button starts as "Off", and the field keeps its tk2dTextMesh rather
		// than the object.
		m.helpingHandButtonLabel = Label(Child(m.buttonHelpingHand.transform, "Label", null, null), "Off").GetComponent<tk2dTextMesh>();
		m.plaque_helpingHandExplained = Make<tk2dSprite>("plaque_helpingHandExplained").gameObject;
		Child(m.plaque_helpingHandExplained.transform, "Button_Ok", m, "HelpingHandExplained_OkPressed");
		m.plaque_helpingHandExplained.SetActive(false);

		// The Training Hall's tutorial checkbox is the on/off button itself.
		m.tutorialOnOffStuffHolder = new GameObject("TutorialOnOff");
		// One object fills both fields, and the toggle control added to it next makes it the
		// checkbox.
		m.checkbox_Tutorial = m.buttonTutorialOnOff = Child(m.tutorialOnOffStuffHolder.transform, "Button_TutorialOnOff", m, "ToggleTutorialOnOff");
		m.checkbox_Tutorial.AddComponent<tk2dUIToggleControl>();

		// The sticky note put on the painting saved from the pause menu, and the plaque it brings on.
		m.saveStickyNoteSprite = Label(new GameObject("SaveStickyNote"), "Saved game");
		m.saveStickyNoteSprite.SetActive(false);
		// The prompt text goes on the sprite's own object, and the three buttons hang under it as
		// children.
		m.plaqueSavedGame = Label(Make<tk2dSprite>("plaqueSavedGame").gameObject, "Resume your saved painting?");
		Child(m.plaqueSavedGame.transform, "Button_Resume", m, "ResumeSavedStickynoteGame");
		Child(m.plaqueSavedGame.transform, "Button_Cancel", m, "CancelSavedStickynoteGame");
		Child(m.plaqueSavedGame.transform, "Button_StartOver", m, "StartOverStickynoteGame");
		m.plaqueSavedGame.SetActive(false);

		m.voiceBubbleForArtistTalking = new GameObject("VoiceBubbleArtist");
		m.voiceBubbleForArtistTalking_label = Make<tk2dTextMesh>("Label", m.voiceBubbleForArtistTalking.transform);
		// The artist's words are typed out on the bubble's label.
		m.typewriterScriptArtist = m.voiceBubbleForArtistTalking_label.gameObject.AddComponent<ZalvozoTypewriterEffect_LevelSelect>();
		// Continue sends ButtonForwardClicked. Both it and the bubble start hidden, so each one
		// must be turned on for the button to show.
		m.voiceBubbleForArtistTalking_button = Label(Child(m.voiceBubbleForArtistTalking.transform, "Button_Continue", m, "ButtonForwardClicked"), "Continue");
		m.voiceBubbleForArtistTalking_button.SetActive(false);
		m.voiceBubbleForArtistTalking.SetActive(false);
	}
}
