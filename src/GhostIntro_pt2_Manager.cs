/*
 * Sets up the second intro scene. It touches the persistent global manager in Awake and OnEnable
 * and keeps an empty orientation handler subscribed while enabled. It unloads unused assets when
 * destroyed and allows screen orientation changes on Start.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;


public class GhostIntro_pt2_Manager : MonoBehaviour 
{
	//----sprite renderers
	public SpriteRenderer background1Sprite;	//annoyingGuy
	public SpriteRenderer background2Sprite;	//bgColor
	public SpriteRenderer background3Sprite;	//darkStuff
	
	
	
	void Awake()
	{
		print("----------GhostIntroPt2 scene");
		
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
		
		
		ZalvozoDelegatesAndEvents.onScreenOrientationChange += this.ScreenOrientationChanged;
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
}
