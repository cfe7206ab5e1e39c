using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets a fresh data and resources folder and the game booted on them, with
/// standard output captured.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Directory.CreateTempSubdirectory("gallery-data").FullName;
	protected readonly string resourcesPath = Directory.CreateTempSubdirectory("gallery-res").FullName;
	readonly TextWriter stdout = Console.Out;
	protected StringWriter output = new StringWriter();

	protected GameTest() { Console.SetOut(output); }

	/// <summary>Starts the game as the start does, on this test's folders.</summary>
	protected void Boot() { Player.Boot(dataPath, resourcesPath); }

	/// <summary>A start that has done the launch options once.</summary>
	protected void BootPastLaunchOptions()
	{
		Boot();
		PlayerPrefs.SetInt("launchOptionsSceneDone", 1);
		Boot();
	}

	/// <summary>Clicks a new player's name on the change-player screen's keyboard, then Done.</summary>
	protected void MakePlayer(params string[] letters)
	{
		foreach (string l in letters) Do("click KeyboardButton-" + l);
		Do("click KeyboardButton-Done", "wait 1.5");
	}

	/// <summary>The game went to SCENE, or asked for it while it is not in the build yet.</summary>
	protected void AssertWentTo(string scene)
	{
		if (Application.loadedLevelName != scene)
			Assert.Contains("Scene '" + scene + "' is not in this build yet.", output.ToString());
	}

	protected void Do(params string[] commands) { foreach (string c in commands) Player.Command(c); }

	protected string Shown() { return string.Join("\n", Player.Show()); }

	protected GlobalStuffManager Gsm { get { return GlobalStuffManager.Inst; } }

	public void Dispose()
	{
		Console.SetOut(stdout);
		Assert.Empty(Engine.Errors);
		Directory.Delete(dataPath, true);
		Directory.Delete(resourcesPath, true);
	}
}
