// The end of a level in the gameplay scene: the plaques that show the painting's title and
// ribbons (mini; big for a Mystery Masterpiece for glory, with its three awards), the new-hall
// plaque and the photographers, each hidden until the code brings it on, each Continue wired.
using UnityEngine;

public static partial class SceneBuilders
{
	static void EndOfLevel(EndOfLevelStuff e)
	{
		e.plaqueUnlockedNewRoom = Make<tk2dSprite>("plaqueUnlockedNewRoom").gameObject;
		Label(Child(e.plaqueUnlockedNewRoom.transform, "TitleLabel", null, null), "New hall unlocked!");
		Make<tk2dTextMesh>("TitleLabel2", e.plaqueUnlockedNewRoom.transform);
		e.plaqueUnlockedNewRoomContinueButton = Child(e.plaqueUnlockedNewRoom.transform, "Button_Continue", e, "ContinueButtonPressed_FromNewHallPlaque");
		e.plaqueUnlockedNewRoom.SetActive(false);

		e.plaqueMini = Plaque(e, "plaqueMini");
		e.plaqueBig = Plaque(e, "plaqueBig");
		string[] awards = { "BeatTheClockLabel", "Beat the Clock!", "PrecisionPaintingLabel", "Precision Painting!", "XtraAwesomeLabel", "Xtra Awesome!" };
		for (int i = 0; i < awards.Length; i += 2) Label(Child(e.plaqueBig.transform, awards[i], null, null), awards[i + 1]);
		e.noXsLabel = Label(new GameObject("NoXsLabel"), "No X's!");
		e.noXsLabel.SetActive(false);

		// Found by name under the photographers when they first come on.
		e.photographersManager = Make<PhotographersManager>("Photographers");
		GameObject plaque = Make<tk2dSprite>("Plaque_mini", e.photographersManager.transform).gameObject;
		Make<tk2dTextMesh>("TitleLabel", plaque.transform);
		Child(plaque.transform, "Button_Continue", e.photographersManager, "GoToNextScene");
		plaque.SetActive(false);
		e.photographersManager.gameObject.SetActive(false);
	}

	// A plaque with the title, three ribbons and Continue (shown once the ribbons are done).
	static GameObject Plaque(EndOfLevelStuff e, string name)
	{
		GameObject plaque = Make<tk2dSprite>(name).gameObject;
		Make<tk2dTextMesh>("TitleLabel", plaque.transform);
		for (int i = 1; i <= 3; i++) Make<tk2dSprite>("Ribbon" + i, plaque.transform).gameObject.SetActive(false);
		Child(plaque.transform, "Button_Continue", e, "ContinueButtonPressed").SetActive(false);
		plaque.SetActive(false);
		return plaque;
	}
}
