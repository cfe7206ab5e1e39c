/*
 * Runs the fourth intro scene, a dialogue between the ghost and the artist that a forward button
 * moves along. Start forces a garbage collection, starts the "GhostIntroAni_pt4" playlist and
 * allows orientation changes. Each forward click advances a counter and shows the next line in one
 * speaker's bubble through its typewriter script. It also hides the button until
 * UnhideContinueButton shows it again. Step 6 hides both bubbles and plays the sequencer, and
 * ChangeVoiceBubble6_pt2 greets the player by name. Step 7 records the Training Hall as the
 * current room and moves to the halls scene. Space or SelectOrPaint clicks the button while it is
 * shown.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using WellFired;


public class GhostIntro_pt4_Manager : MonoBehaviour
{

	public GameObject buttonForward;

	public GameObject ghost;
	public tk2dTextMesh voiceBubbleLabelGhost;
	public GameObject voiceBubbleGhost;

	public GameObject artist;
	public tk2dTextMesh voiceBubbleLabelArtist;
	public GameObject voiceBubbleArtist;

	public ZalvozoTypewriterEffect_GhostIntro typewriterScriptGhost;
	public ZalvozoTypewriterEffect_GhostIntro typewriterScriptArtist;
	
	/// <summary>
	/// Set true whenever a line starts typing and false when UnhideContinueButton shows the forward
	/// button.
	/// </summary>
	public bool doTypewriter;
	
	public USSequencer theSequence;
	
	/// <summary>
	/// Starts at 0 and is incremented before the switch. The first click runs case 1, the sixth
	/// plays the sequence and the seventh goes to the halls. Later clicks match no case.
	/// </summary>
	private int currentVoiceBubbleText;

	private PlayerActionsZalvozo playerActionsZalvozo;


	void Awake()
	{
		print("----------GhostIntroPt4 scene");
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += this.ScreenOrientationChanged;
	}
	void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onScreenOrientationChange -= this.ScreenOrientationChanged;
	}
		
	void OnDestroy()
	{
		// References are cleared before UnloadUnusedAssets so this component no longer holds them
		// when the unload runs.
		typewriterScriptArtist = null;
		typewriterScriptGhost = null;
		
		theSequence = null;
		
		Resources.UnloadUnusedAssets();
	}

	void ScreenOrientationChanged()
	{
	}
	
	void Start ()
	{
		// A full collection runs on entry to the scene, before the music starts.
		System.GC.Collect();
		
		PlayMusicPancakesLoop();


		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
	}
	
	void Update()
	{
		Update_AlternateButtonInput();
	}
	
	
	//-------------------------------------------------------------------------
	
	public void PlayMusicPancakesLoop()
	{
		PlaylistController playlistController = PlaylistController.Instances[0];
		MasterAudio.StopAllPlaylists();
		MasterAudio.Instance.crossFadeTime = 0;

	    playlistController.StartPlaylist("GhostIntroAni_pt4");

		// The playlist reaches the stored music volume in 0.06 s.
		playlistController.FadeToVolume(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol(), .06f);
	}
	
	
	//-------------------------------------------------------------------------
	
	public void ButtonForwardClicked()
	{
		currentVoiceBubbleText++;
		switch (currentVoiceBubbleText)
		{
			case 0:
			ChangeVoiceBubble0();
			break;
			
			case 1:
			ChangeVoiceBubble1();
			break;
			
			case 2:
			ChangeVoiceBubble2();
			break;
			
			case 3:
			ChangeVoiceBubble3();
			break;
			
			case 4:
			ChangeVoiceBubble4();
			break;
			
			case 5:
			ChangeVoiceBubble5();
			break;
			
			case 6:
			ChangeVoiceBubble6();
			break;
			
			case 7:
			GoToHalls();
			break;
		}
	}
	
	private void ChangeVoiceBubble0()
	{
		voiceBubbleArtist.SetActive(false);
		voiceBubbleGhost.SetActive(true);
		typewriterScriptGhost.SetTextOfTextMesh("Uh, sorry about scaring your paintings away.");
		doTypewriter = true;
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble1()
	{
		// Like the other artist lines, this shows the speaker's bubble, hides the other and hides
		// the forward button until UnhideContinueButton.
		voiceBubbleArtist.SetActive(true);
		typewriterScriptArtist.SetTextOfTextMesh("You ruined my masterpieces!");
		typewriterScriptArtist.Reset();
		doTypewriter = true;
		
		voiceBubbleGhost.SetActive(false);
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble2()
	{
		voiceBubbleArtist.SetActive(true);
		typewriterScriptArtist.SetTextOfTextMesh("The entire gallery\nwas erased!");
		typewriterScriptArtist.Reset();
		doTypewriter = true;
		
		voiceBubbleGhost.SetActive(false);
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble3()
	{
		voiceBubbleArtist.SetActive(false);
		voiceBubbleGhost.SetActive(true);
		typewriterScriptGhost.SetTextOfTextMesh("So just paint them again.");
		typewriterScriptGhost.Reset();
		doTypewriter = true;
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble4()
	{
		voiceBubbleArtist.SetActive(true);
		typewriterScriptArtist.SetTextOfTextMesh("I can't repaint\nthem all!");
		typewriterScriptArtist.Reset();
		doTypewriter = true;
		
		voiceBubbleGhost.SetActive(false);
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble5()
	{
		voiceBubbleArtist.SetActive(true);
		typewriterScriptArtist.SetTextOfTextMesh("I'll need to\ntrain somebody\nto help me...");
		typewriterScriptArtist.Reset();
		doTypewriter = true;
		
		voiceBubbleGhost.SetActive(false);
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble6()
	{
		voiceBubbleArtist.SetActive(false);
		voiceBubbleGhost.SetActive(false);
		
		// Both bubbles are hidden and the USSequencer cutscene plays. The forward button stays
		// hidden here.
		theSequence.Play();
		
		buttonForward.SetActive(false);
	}
	private void ChangeVoiceBubble6_pt2()
	{
		voiceBubbleArtist.SetActive(true);
		// A name of 8 characters or fewer fits on the greeting line, as "Hey, <name>, ". A
		// 9-character or longer name gets its own line after "Hey," and ends with a full stop.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName.Length < 9)
			typewriterScriptArtist.SetTextOfTextMesh("Hey, " + ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName + ", \nyou wanna be\nan artist?");
		else
			typewriterScriptArtist.SetTextOfTextMesh("Hey,\n" + ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName + ".\nYou wanna be\nan artist?");

		// Moves the artist bubble to a fixed spot for this final greeting.
		voiceBubbleArtist.transform.localPosition = new Vector3(1, 106.9f, 0);
		typewriterScriptArtist.Reset();
		doTypewriter = true;
		
		// Rebuilds the text mesh now so its renderer bounds match the new text before they are
		// measured below.
		voiceBubbleLabelArtist.ForceBuild();
		
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerStatsData.playerName.Length >= 9)
		{
			// Only long names are checked. If the label is wider than 70% of the bubble sprite, it
			// shrinks to 0.39. For example, a 200-unit bubble allows 140 units of text.
			if (voiceBubbleLabelArtist.renderer.bounds.size.x > (voiceBubbleArtist.GetComponent<tk2dSprite>()).renderer.bounds.size.x * .7f)	//70 percent
			{
				voiceBubbleLabelArtist.scale = new Vector3(.39f, .39f, .39f);
			}
		}
		
		voiceBubbleGhost.SetActive(false);
		buttonForward.SetActive(false);
		
		// Orientation changes are turned off from this line on.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(false);
	}
	
	private void GoToHalls()
	{
		// Clears the last played painting, sets the current room to "Training Hall" and saves it
		// under the PlayerPrefs key "lastRoomPlayerWasIn".
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.lastPlayedcurPaintingFilename = string.Empty;
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName = "Training Hall";
		PlayerPrefs.SetString("lastRoomPlayerWasIn", "Training Hall");
		
		buttonForward.SetActive(false);
		
		DOTween.KillAll();
		// Kills all tweens before the transition. The camera's aspect ratio is passed to the halls
		// transition.
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGhostIntroToHalls("Halls_tk2d", .35f, Camera.main.aspect);
	}
	
	public void UnhideContinueButton()
	{
		buttonForward.SetActive(true);
		doTypewriter = false;
	}
	
	
	//-------------------------------------------------------------------------
	public void Update_AlternateButtonInput()
	{
		// Input is read only while the forward button is visible and global inputs are enabled.
		// The press is routed through the button's tk2d UI item as a simulated click.
		if (!buttonForward.activeSelf)
			return;
		
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
			return;

		if (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
		{
			buttonForward.GetComponent<tk2dUIItem>().SimulateClick();
		}
	}
}
