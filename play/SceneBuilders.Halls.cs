// The halls, the upgrade screen and the achievements screen.
using UnityEngine;

public static partial class SceneBuilders
{
	// One room per gallery room, left to right, each with the ribbons that unlock it.
	static void Halls()
	{
		Camera2d().gameObject.AddComponent<ScrollCameraHalls>();
		HallsManager m = Make<HallsManager>("HallsManager");
		m.paywallActiveRoomNum = 3;
		m.roomsContainer = new GameObject("Rooms");
		for (int i = 0; i < GlobalStuffManager.roomNames.Length; i++)
		{
			string name = GlobalStuffManager.roomNames[i];
			RoomClass room = Make<RoomClass>(name.Replace(" ", ""), m.roomsContainer.transform);
			room.gameObject.AddComponent<tk2dUIItem>();
			room.transform.localPosition = new Vector3(i * 250f, 0f, 0f);
			room.roomDirName = name;
			room.ribbonLock = GlobalStuffManager.roomUnlockRibbons[i];
			room.lockedTitleLabel = Make<tk2dTextMesh>("LockedTitleLabel", room.transform);
			room.lockedTitleLabel.text = name;
			room.featuringLabel = Make<tk2dTextMesh>("FeaturingLabel", room.transform);
		}
		m.buttonBackToMainMenu = Button("ButtonBackToMainMenu", m, "ButtonBackToMainMenuClicked");
		m.buttonUpgradeScript = UpgradeButton("ButtonUpgrade");
		m.buttonUpgrade = m.buttonUpgradeScript.gameObject;
		Label(new GameObject("TextMesh"), "Upgrade").transform.parent = Make<tk2dSprite>("ButtonGraphic", m.buttonUpgrade.transform).transform;
		m.selectARoomLabel = Label(new GameObject("SelectARoomLabel"), "Select a room");
		m.paywallLabel = Label(new GameObject("PaywallLabel"), "Upgrade to the full game to open this room");
		m.plaqueMysteryMasterpiece = new GameObject("PlaqueMysteryMasterpiece");
		Child(m.plaqueMysteryMasterpiece.transform, "Button_ForGlory", m, "ClickedOnMMForGlory");
		Child(m.plaqueMysteryMasterpiece.transform, "Button_QuickFix", m, "ClickedOnMMQuickFix");
		Child(m.plaqueMysteryMasterpiece.transform, "Button_Cancel", m, "ClickedOnMMCancel");
	}

	static void UpgradeScene()
	{
		Camera2d();
		UpgradeSceneManager m = Make<UpgradeSceneManager>("UpgradeSceneManager");
		m.buttonBack = Button("ButtonBack", m, "ReturnToPreviousScene");
		m.buttonRestorePurchases = Button("ButtonRestorePurchases", m, "ClickedOnRestorePurchases");
		m.buttonBuyFullGame = Button("ButtonBuyFullGame", m, "ClickedOnBuyFullGame");
		m.buyFullGame_priceLabel = Make<tk2dTextMesh>("TextMesh_Price", m.buttonBuyFullGame.transform);
		// The arrow grid: back [0,0], restore [1,0], buy [0,1].
		ArrowGridLinks(m.buttonBack, 1f);
		ArrowGridLinks(m.buttonRestorePurchases, 1f);
		ArrowGridLinks(m.buttonBuyFullGame, 1f);
	}

	// A medal per achievement, named as the code finds it, with its title and its dialogs hidden.
	static void Achievements()
	{
		Camera2d();
		AchievementsManager m = Make<AchievementsManager>("AchievementsManager");
		m.medalsContainer = new GameObject("Medals");
		foreach (string title in GlobalStuffManager.Inst.achievementTitles)
		{
			GameObject medal = Button("Medal_" + title, m, "ClickedOn_" + title);
			medal.transform.parent = m.medalsContainer.transform;
			medal.AddComponent<tk2dSprite>();
			Links(medal);
			Label(new GameObject("TextMesh_Title"), title).transform.parent = medal.transform;
			foreach (string dialog in new[] { "JaggyDialog", "JaggyAchievement", "JaggyAchievementJustWon" })
				Make<tk2dSprite>(dialog, medal.transform).gameObject.SetActive(false);
			// The field of "ICanDoThisBlindfolded" is spelled achievement_ICanDoThatBlindfolded.
			typeof(AchievementsManager).GetField("achievement_" + title.Replace("This", "That")).SetValue(m, medal);
		}
		m.buttonBackToMainMenu = Button("ButtonBackToMainMenu", m, "ButtonBackToMainMenuClicked");
		Links(m.buttonBackToMainMenu);
		m.buttonForward = Button("ButtonForward", m, "ButtonForwardClicked");
		// The timelines. The opening one ends by letting medal clicks in (and deactivating
		// itself); the won one ends in the medal's shake, which goes on by itself to the forward
		// button or the crown; the crown's ends in the credits.
		m.sequenceNormal = Timeline("sequenceNormal", m.transform)
			.At(0.8f, m.Start_VariousStuff)
			.At(1.2f, m.Set_doingCameraZoomInAni_ToFalse);
		m.sequenceWonAchievement = Timeline("sequenceWonAchievement", m.transform)
			.At(0.3f, m.PlayBellForAchievementWonTextAni)
			.At(0.5f, m.StartMusicForWonAchievement)
			.At(1f, m.DoCameraFlashStuff_A)
			.At(1.4f, m.DoCameraFlashStuff_B)
			.At(2f, m.FadeOutCrowdSound)
			.At(2.5f, m.StartShakingWonAchievement);
		m.sequenceCrown = Timeline("sequenceCrown", m.transform)
			.At(2f, m.PlaySoundNowIAmTheMasterpiece)
			.At(4f, m.GoToCreditsAfterCrownAni);
	}

	// The controller arrow's moves from a button of a grid menu, as grid offsets; a move onto an
	// empty cell is undone by the menu.
	static void ArrowGridLinks(GameObject button, float up)
	{
		ZalvozoButtonExtraStuff links = button.AddComponent<ZalvozoButtonExtraStuff>();
		links.linkToButton_up = new Vector2(0f, up);
		links.linkToButton_down = new Vector2(0f, -up);
		links.linkToButton_left = new Vector2(-1f, 0f);
		links.linkToButton_right = new Vector2(1f, 0f);
	}
}
