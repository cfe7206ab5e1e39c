/*
 * Runs the first intro scene. Start builds a paused half-second tween that fades the skip button's
 * graphic to transparent. It also restarts the music on the "GhostIntroAni_pt1" playlist at the
 * stored music volume and allows orientation changes. Each frame, Space or the SelectOrPaint
 * action clicks the skip button while it is shown. DoSkip fades the music over 0.3 s, hides the
 * button, and 0.3 s later kills all tweens and fades to black into the fourth intro scene.
 * FadeOutIntroMusic and PlayMusicPancakes control the playlist and the button fade.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;


public class GhostIntro_pt1_Manager : MonoBehaviour
{
	public GameObject skipButton;
	public GameObject skipButtonLabel;
	
	//----sprite renderers
	public SpriteRenderer background1Sprite;	//bgColor
	public SpriteRenderer background2Sprite;	//darkStuff
	public SpriteRenderer background3Sprite;	//announcementBoard
	public SpriteRenderer background4Sprite;	//blackBars
	
	/// <summary>
	/// Cached in Awake from the persistent global manager and read every frame by
	/// Update_AlternateButtonInput.
	/// </summary>
	private PlayerActionsZalvozo playerActionsZalvozo;
	
	/// <summary>
	/// Built once in Start and left paused. FadeOutSkipButton plays it, and on completion
	/// FadeOutSkipButton_pt2 deactivates the button.
	/// </summary>
	private Tween fadeSkipButtonTween;
	
	
	
	void Awake()
	{
		print("----------GhostIntroPt1 scene");
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		
		// Paired with the removal in OnDisable so the global event does not keep calling a
		// disabled manager.
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += this.ScreenOrientationChanged;
	}
	void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onScreenOrientationChange -= this.ScreenOrientationChanged;
	}
	
	void ScreenOrientationChanged()
	{
	}

	void OnEnable()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
	}
	void OnDestroy()
	{
		Resources.UnloadUnusedAssets();
	}
	
	
	
	void Start ()
	{
		//----skip button stuff
		tk2dSlicedSprite buttonGraphic = skipButton.transform.Find("ButtonGraphic").GetComponent<tk2dSlicedSprite>();

		// The getter and setter lambdas drive the tk2d sprite colour from its current value to
		// white with alpha 0 over 0.5 s.
		fadeSkipButtonTween = DOTween.To(  ()=> buttonGraphic.color, 
													x=>	{buttonGraphic.color = x ;}, 
													
													new Color(1,1,1,0) , .5f);
		fadeSkipButtonTween.OnComplete(FadeOutSkipButton_pt2);
		// DOTween starts new tweens automatically by default. Rewind returns this one to its start
		// and pauses it, so the button stays visible until FadeOutSkipButton.
		fadeSkipButtonTween.Rewind();
		
		
		//-------sound---
		PlaylistController playlistController = PlaylistController.Instances[0];
		MasterAudio.StopPlaylist();
		// The crossfade time is set before StartPlaylist so the switch to this scene's playlist
		// uses 0.95 s.
		MasterAudio.Instance.crossFadeTime = .95f;
		playlistController.StartPlaylist("GhostIntroAni_pt1");
		
		playlistController.PlaylistVolume = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol();
		
		
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
	}
	
	void Update()
	{
		Update_AlternateButtonInput();
	}
	
	//-------------------------------------------------------------------------
	public void FadeOutIntroMusic()
	{
		// Fades the music to zero over 2.2 s and starts the skip button fade at the same moment.
		MasterAudio.FadePlaylistToVolume(0, 2.2f);
		
		FadeOutSkipButton();
	}
	
	
	public void PlaySFXGhostUpThroughFloor()
	{
		MasterAudio.PlaySound("ghost_up_through_floor_2");
	}
	
	public void PlayMusicPancakes()
	{
		MasterAudio.StopAllPlaylists();
		MasterAudio.Instance.crossFadeTime = 0;
		// A duration of 0 restores the stored music volume at once, and TriggerNextPlaylistClip
		// then advances the playlist.
		MasterAudio.FadePlaylistToVolume(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.GetMusicVol(), 0);
		MasterAudio.TriggerNextPlaylistClip();
	}

	//-------------------------------------------------------------------------
	
	public void FadeOutSkipButton()
	{
		fadeSkipButtonTween.Play();
	}
	public void FadeOutSkipButton_pt2()
	{
		skipButton.SetActive(false);
	}
	public void DoSkip()
	{
		// Once the button is hidden, further presses, including one during the 0.3 s wait, do
		// nothing.
		if (!skipButton.activeSelf)
			return;
		
		// With a game controller, the first press only turns the label "Skip" into "Skip!" and
		// moves it. The second press finds text other than "Skip" and goes on to skip.
		if (ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController
			&& skipButtonLabel.GetComponent<tk2dTextMesh>().text == "Skip")
		{
			skipButtonLabel.GetComponent<tk2dTextMesh>().text = "Skip!";
			skipButtonLabel.transform.localPosition = new Vector3(-42.8f, 9.911676f, -.1f);
			return;
		}
		
		MasterAudio.FadePlaylistToVolume(0, .3f);
		MasterAudio.Instance.crossFadeTime = 0;
		
		// The scene load waits the same 0.3 s as the music fade. Hiding the button right away
		// stops DoSkip and the alternate input from firing again.
		Invoke("DoSkip_pt2", .3f);
		skipButton.SetActive(false);
	}
	public void DoSkip_pt2()
	{
		DOTween.KillAll();
		
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("GhostIntroMovie_pt4_tk2d", .35f, .35f, new Color(0,0,0,1));
	}
	
	public void Update_AlternateButtonInput()
	{
		if (!skipButton.activeSelf)
			return;
		if (!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)
			return;
		
		if (playerActionsZalvozo.SelectOrPaint.WasPressed || Input.GetKeyDown(KeyCode.Space))
		{
			// The key or controller press goes through the same tk2d UI item as a touch.
			skipButton.GetComponent<tk2dUIItem>().SimulateClick();
		}
	}
}
