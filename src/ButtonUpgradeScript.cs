/*
 * Places an upgrade button on or off screen by changing only its local z position, based on a
 * purchase value read from SecurePlayerPrefs and on whether the global manager reports its IAP
 * setup as initialized. SetStateAndPosition decides the state and calls
 * MoveUpgradeButtonToOnOrOffScreen, which picks the z value by the name of the loaded scene.
 * GoToUpgradeScene records the current scene in GlobalStuffManager before loading "UpgradeScene",
 * so the global manager must already exist.
 */
using DarkTonic.MasterAudio;
using InControl;
using UnityEngine;

public class ButtonUpgradeScript : MonoBehaviour
{
	public string myState;

	public bool isOnScreen;

	public GameObject anchorTk2dCameraLowerLeft;

	public void GoToUpgradeScene()
	{
		// The current scene name is stored first so that the upgrade scene has a place to return
		// to.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterUpgradeScene = Application.loadedLevelName;
		Application.LoadLevel("UpgradeScene");
	}

	public void SetStateAndPosition()
	{
		// The button is moved off screen before any checks, so it stays hidden if either matching
		// purchase value returns early below.
		MoveUpgradeButtonToOnOrOffScreen(false);
		myState = "none";
		// The second argument is the value used when the key is missing. If the stored string
		// equals either listed case, the method returns early, the button stays off screen, and
		// its tk2dUIItem is not enabled.
		switch (SecurePlayerPrefs.GetString("playerIAP", "4Aa03P3Lm71267PABXze8981kls"))
		{
		case "k7D1394MX50a1001FCa82gs0":
		case "k7D1394MX50a1001FCa82gs4":
			myState = "PurchasedFullGameOrAll4Pts";
			MoveUpgradeButtonToOnOrOffScreen(false);
			return;
		}
		// Only reached when neither value matches: the button becomes clickable and its text is
		// set to opaque black.
		base.gameObject.GetComponent<tk2dUIItem>().enabled = true;
		tk2dTextMesh textMesh = base.gameObject.transform.Find("ButtonGraphic/TextMesh").GetComponent<tk2dTextMesh>();
		textMesh.color = new UnityEngine.Color(0f, 0f, 0f, 1f);
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.iapStuffIsInitialized)
		{
			myState = "NotOKToDoIAP";
		}
		else
		{
			myState = "PurchasesStillAvailable";
		}
		// At this point myState can only be one of the two values set just above, so the button is
		// moved on screen whether or not IAP is initialized.
		if (myState == "PurchasesStillAvailable" || myState == "NotOKToDoIAP")
		{
			MoveUpgradeButtonToOnOrOffScreen(true);
		}
		else if (myState == "PurchasedFullGameOrAll4Pts")
		{
			MoveUpgradeButtonToOnOrOffScreen(false);
		}
	}

	/// <summary>
	/// isOnScreen always records the request, but the position changes only in the three named
	/// scenes. On screen, z is 22 in MainMenu_tk2d and -6.1 in the other two; off screen, z is -500
	/// in all three. In any other scene the transform is left as it is.
	/// </summary>
	public void MoveUpgradeButtonToOnOrOffScreen(bool onScreen)
	{
		isOnScreen = onScreen;
		if (onScreen)
		{
			if (Application.loadedLevelName == "MainMenu_tk2d")
			{
				base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, 22f);
			}
			else if (Application.loadedLevelName == "Halls_tk2d")
			{
				base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -6.1f);
			}
			else if (Application.loadedLevelName == "LevelSelect_tk2d")
			{
				base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -6.1f);
			}
		}
		else if (Application.loadedLevelName == "MainMenu_tk2d")
		{
			base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -500f);
		}
		else if (Application.loadedLevelName == "Halls_tk2d")
		{
			base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -500f);
		}
		else if (Application.loadedLevelName == "LevelSelect_tk2d")
		{
			base.gameObject.transform.localPosition = new UnityEngine.Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -500f);
		}
	}
}
