// The tutorial's part of the gameplay scene: its graphics, shared with the gameplay manager, hold
// the voice bubble with the typed text and the continue button, hidden until the text is typed.
// No FSM is current until one is chosen by title; the FSMs themselves are placeholders.
using UnityEngine;

public static partial class SceneBuilders
{
	static void Tutorial(GameplayManager gm, TutorialManager tutorial)
	{
		gm.tutorialGraphics = tutorial.tutorialGraphics = new GameObject("TutorialGraphics");
		tutorial.voiceBubble = Make<tk2dSprite>("VoiceBubble", tutorial.tutorialGraphics.transform).gameObject;
		tutorial.textLabel.transform.parent = tutorial.voiceBubble.transform;
		tutorial.buttonContinue = Child(tutorial.voiceBubble.transform, "Button_Continue", tutorial, "GoToNextStateWithClickSound");
		tutorial.buttonContinue.SetActive(false);
		tutorial.tutorial_current = Empty(new GameObject("None").AddComponent<PlayMakerFSM>());
	}
}
