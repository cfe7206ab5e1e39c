/*
 * Checks the ghost intro that follows making a new player. Left alone, the scenes' timelines carry
 * it through parts 1 to 4, and the dialogue's Forward clicks end in the Training Hall. With a game
 * controller, Space skips to part 4, but only on the second press.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The ghost intro after a new player is made.</summary>
public class GhostIntroTests : GameTest
{
	[Fact]
	public void WithoutSkipTheIntroPlaysThroughTheDialogueToTheTrainingHall()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		// The scenes' own timelines lead on.
		List<string> seen = new List<string> { Application.loadedLevelName };
		// Polls once a second for 25 seconds and records a scene name each time it changes, so the
		// list ends up holding the intro parts in the order they loaded.
		for (int i = 0; i < 25; i++)
		{
			Do("wait 1");
			if (seen[seen.Count - 1] != Application.loadedLevelName) seen.Add(Application.loadedLevelName);
		}
		// Keeps the part between the first and second underscores, so GhostIntroMovie_pt1_tk2d
		// gives pt1.
		Assert.Equal(new[] { "pt1", "pt2", "pt3", "pt4" }, seen.ConvertAll(s => s.Split('_')[1]));
		Assert.Contains("Uh, sorry about scaring your paintings away.", Shown());

		// Six Forward clicks, each followed by 3 seconds, reach the line that names the player.
		for (int i = 1; i <= 6; i++) Do("click Button_Forward", "wait 3");
		Assert.Contains("Hey, TOM,", Shown());
		Do("click Button_Forward", "wait 1");
		Assert.Equal("Training Hall", PlayerPrefs.GetString("lastRoomPlayerWasIn"));
		AssertWentTo("Halls_tk2d");
	}

	[Fact]
	public void ControllerSkipAsksTwiceThenLeadsToPart4()
	{
		BootPastLaunchOptions();
		MakePlayer("T", "O", "M");
		Gsm.useGameController = true;
		// The first Space only shows the Skip! prompt and leaves the scene on part 1; the second
		// press leads to part 4.
		Do("key Space");
		Assert.Contains("Label: Skip!", Shown());
		Assert.Equal("GhostIntroMovie_pt1_tk2d", Application.loadedLevelName);
		Do("key Space", "wait 1.5");
		Assert.Equal("GhostIntroMovie_pt4_tk2d", Application.loadedLevelName);
	}
}
