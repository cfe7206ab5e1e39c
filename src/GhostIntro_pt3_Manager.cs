/*
 * Runs the third intro scene. Awake starts endless back-and-forth stab tweens on each spike.
 * StartShakingEyebrowsAndMouth records the face parts' rest positions and starts a coroutine that
 * jitters them around those positions. FadeOutIntroMusic and Load_pt4 silence the playlist and
 * fade to black into the fourth intro scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;


public class GhostIntro_pt3_Manager : MonoBehaviour 
{
	//----sprite renderers
	public SpriteRenderer background1Sprite;	//annoyingGuy
	public SpriteRenderer background2Sprite;	//bgColor
	public SpriteRenderer background3Sprite;	//darkStuff
	
	public SpriteRenderer background4Sprite;	//spikes
	
	public GameObject eyebrowLeft;
	public GameObject eyebrowRight;
	public GameObject mouth;
	public GameObject spikes;
	/// <summary>
	/// Rest positions captured in StartShakingEyebrowsAndMouth. Each shake offsets from these, so
	/// the jitter never drifts.
	/// </summary>
	private Vector3 eyebrowLeftOriginalLocalPos;
	private Vector3 eyebrowRightOriginalLocalPos;
	private Vector3 mouthOriginalLocalPos;
	
	void Awake()
	{
		print("----------GhostIntroPt3 scene");
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
		
		
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += this.ScreenOrientationChanged;
		
		
		
		
		// Each direct child of spikes must hold a grandchild named "stabSpike", which gets its own
		// tween.
		for (int i = 0; i < spikes.transform.childCount; i++)
		{
			Transform spikesChild = spikes.transform.GetChild(i);
			Transform stabSpike = spikesChild.FindChild("stabSpike");
			
			Tweener spikesChildTweener = DOTween.To(  ()=> stabSpike.localPosition, 
														x=>	{stabSpike.localPosition = x ;}, 
														
														new Vector3(30, 0, 0), .17f);
			// SetRelative makes the 30-unit x value an offset from the spike's current position,
			// not an absolute target.
			spikesChildTweener.SetRelative();
			
			// Even-indexed spikes start one 0.17 s leg late, so neighbours move in opposite phase.
			// When spike 1 finishes extending, spike 0 begins.
			if (i % 2 == 0)
				spikesChildTweener.SetDelay(.17f);
			
			// -1 loops with Yoyo moves each spike out and back forever, until DOTween.KillAll in
			// Load_pt4.
			spikesChildTweener.SetLoops(-1, LoopType.Yoyo);
			spikesChildTweener.SetEase(Ease.Linear);
			spikesChildTweener.Play();
		}
	}
	void OnDisable()
	{
		ZalvozoDelegatesAndEvents.onScreenOrientationChange -= this.ScreenOrientationChanged;
	}
	
	void OnDestroy()
	{
		Resources.UnloadUnusedAssets();
	}

	void ScreenOrientationChanged()
	{
	}
	
	void OnEnable()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
	}
	
	void Start ()
	{
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.SetAllowingOfScreenOrientationChange(true);
	}
	
	public void StartShakingEyebrowsAndMouth()
	{
		eyebrowLeftOriginalLocalPos = eyebrowLeft.transform.localPosition;
		eyebrowRightOriginalLocalPos = eyebrowRight.transform.localPosition;
		mouthOriginalLocalPos = mouth.transform.localPosition;
		
		StartCoroutine(ShakeEyebrowsAndMouth());
	}
	
	public IEnumerator ShakeEyebrowsAndMouth()
	{
		while (true)
		{
			// The float cast keeps 1/40 from being integer division, which would give 0. The timer
			// sums frame times, so at 60 fps (about 0.0167 s per frame) a shake lands every second
			// frame, about 30 per second.
			float delayTime = (float)1/40;
			float timer = 0;
			while (timer < delayTime)
			{
				yield return 0;
				timer += Time.deltaTime;
			}
			
			DoActualShake();
		}
	}
	public void DoActualShake()
	{
		// Each part gets an independent random x and y offset in [-2.3, 2.3] from its stored rest
		// position, and z is unchanged.
		float shakePower = 2.3f;
		eyebrowLeft.transform.localPosition = eyebrowLeftOriginalLocalPos + new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0);
		eyebrowRight.transform.localPosition = eyebrowRightOriginalLocalPos + new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0);
		mouth.transform.localPosition = mouthOriginalLocalPos + new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0);
	}
	
	
	
	public void FadeOutIntroMusic()
	{
		MasterAudio.FadePlaylistToVolume(0, .85f);
		// Zero crossfade makes later playlist changes switch without blending.
		MasterAudio.Instance.crossFadeTime = 0;
	}
	
	public void Load_pt4()
	{
		// Kills the endless spike tweens and any others before the scene changes.
		DOTween.KillAll();
		
		ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_FadeToColorAni("GhostIntroMovie_pt4_tk2d", .35f, .35f, new Color(0,0,0,1));
	}
}
