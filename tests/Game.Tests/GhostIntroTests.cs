using UnityEngine;
using Xunit;

/// <summary>J04: the ghost intro after a new player is made.</summary>
public class GhostIntroTests : GameTest
{
	[Fact]
	public void SkipThenDialogueLeadsToTheTrainingHall()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Assert.Equal("GhostIntroMovie_pt1_tk2d", Application.loadedLevelName);
		Do("click Button_Skip", "wait 1.5");
		Assert.Equal("GhostIntroMovie_pt4_tk2d", Application.loadedLevelName);

		Do("click Button_Forward", "wait 2");
		Assert.Contains("You ruined my masterpieces!", Shown());
		for (int i = 2; i <= 6; i++) Do("click Button_Forward", "wait 2");
		Assert.Contains("sequence: theSequence", output.ToString());
		// The timeline's event shows the greeting and its typing brings the button back.
		Do("click GhostIntro_pt4_Manager ChangeVoiceBubble6_pt2", "wait 2");
		Assert.Contains("Hey, TOM,", Shown());
		Do("click Button_Forward", "wait 1");
		Assert.Equal("Training Hall", PlayerPrefs.GetString("lastRoomPlayerWasIn"));
		Assert.Equal("Training Hall", Gsm.currentRoomDirName);
		AssertWentTo("Halls_tk2d");
	}

	[Fact]
	public void ControllerSkipAsksTwiceAndPart3LeadsToPart4()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.useGameController = true;
		Do("key Space");
		Assert.Contains("Label: Skip!", Shown());
		Assert.Equal("GhostIntroMovie_pt1_tk2d", Application.loadedLevelName);
		Do("key Space", "wait 1.5");
		Assert.Equal("GhostIntroMovie_pt4_tk2d", Application.loadedLevelName);

		Do("load GhostIntroMovie_pt3_tk2d", "click GhostIntro_pt3_Manager Load_pt4", "wait 1");
		Assert.Equal("GhostIntroMovie_pt4_tk2d", Application.loadedLevelName);
	}
}
