/*
 * Plays the end-of-room celebration and then picks the next scene. StartPhotographersAni shows
 * this object, waits about a second while the crowd sound fades in, and then calls
 * PhotographersAni_phase2. That phase sizes a velvet rope, a guard and three photographers against
 * the UI camera's viewport, tweens them into place, and starts the flash coroutine. The flash
 * coroutine times camera flashes, shutter sounds and photographer bobs, and ends by raising a
 * plaque that names the room over a darkened screen. While the plaque's continue button is
 * showing, Update turns the select action or Space into a click on that button. GoToNextScene
 * disables the button before it loads a scene.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class PhotographersManager : MonoBehaviour {

	/// <summary>
	/// Set in the inspector and used only to fade out the back-wall darkener. The separate
	/// endOfLevelManager field is found by name in Awake and supplies the plaque size and position.
	/// </summary>
	public EndOfLevelStuff endOfLevelStuffManager;
	public GameObject floor;

	public tk2dSprite blackSidePanelLeft;
	public tk2dSprite blackSidePanelRight;
	public tk2dSlicedSprite pictureFrame;
	public tk2dSprite cameraFlash1;
	public tk2dSprite cameraFlash2;
	/// <summary>
	/// The flash tween runs toward alpha 1 on this curve, so the curve sets the alpha over time. A
	/// curve that rises and then falls back to 0 gives a flash that ends invisible.
	/// </summary>
	public AnimationCurve cameraFlashAniCurve;
	public tk2dSprite screenFlashSprite;
	public tk2dSprite screenDarkenSprite;

	/// <summary>
	/// Awake overwrites every field from here to plaqueContinueButton with children found by name,
	/// so inspector values for these are replaced.
	/// </summary>
	public tk2dSprite guard;
	public tk2dTiledSprite velvetRope;
	public tk2dSprite photographerA;
	public tk2dSprite photographerB;
	public tk2dSprite photographerC;
	public tk2dSprite plaque;
	
	public GameObject plaqueContinueButton;
	
	public float tempFloat;
	public float tempFloat2;
	public float tempFloat3;

	GameplayManager gameplayManager;
	EndOfLevelStuff endOfLevelManager;
	PlayerActionsZalvozo playerActionsZalvozo;

	/// <summary>
	/// FindChild returns null for a missing child name, and the GetComponent calls after it then
	/// throw. The child names must match the hierarchy exactly.
	/// </summary>
	void Awake() {
		gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
		endOfLevelManager = GameObject.Find("EndOfLevelStuffManager").GetComponent<EndOfLevelStuff>();
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;

		velvetRope = transform.FindChild("VelvetRope").gameObject.GetComponent<tk2dTiledSprite>();
		guard = transform.FindChild("Guard").gameObject.GetComponent<tk2dSprite>();
		photographerA = transform.FindChild("PhotographerA").GetComponent<tk2dSprite>();
		photographerB = transform.FindChild("PhotographerB").GetComponent<tk2dSprite>();
		photographerC = transform.FindChild("PhotographerC").GetComponent<tk2dSprite>();
		plaque = transform.FindChild("Plaque_mini").GetComponent<tk2dSprite>();
		plaqueContinueButton = plaque.transform.FindChild("Button_Continue").gameObject;
	}

	void OnDestroy() {
		gameplayManager = null;
		endOfLevelStuffManager = null;
		playerActionsZalvozo = null;
	}

	
	void Update() {
		if(!(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.inputsEnabled)) return;
		// The implicit bool check on plaque covers a destroyed sprite. Keys are handled only once
		// the plaque and its button are both active, which happens after DoContinuePlaque.
		if(plaque && plaque.gameObject.activeSelf && plaqueContinueButton.activeSelf) {
			if((playerActionsZalvozo.SelectOrPaint.WasPressed)
				|| (Input.GetKeyDown(KeyCode.Space))) {
				// GoToNextScene disables this item, so presses after the first click do nothing
				// and cannot load a scene twice.
				if(plaqueContinueButton.GetComponent<tk2dUIItem>().enabled){
					plaqueContinueButton.GetComponent<tk2dUIItem>().SimulateClick();
				}
				return;
			}
		}
	}

	/// <summary>
	/// The two delays add up to at least one second before the rig moves in, because DelaySomeTime
	/// can overrun by up to a frame.
	/// </summary>
	public IEnumerator StartPhotographersAni() {
		gameObject.SetActive(true);
		yield return StartCoroutine(DelaySomeTime(0.75f));
		MasterAudio.PlaySound("crowd");
		MasterAudio.FadeSoundGroupToVolume("crowd",1f, 0.2f);
		yield return StartCoroutine(DelaySomeTime(0.25f));
		PhotographersAni_phase2();
	}
	
	public void PhotographersAni_phase2() {
		endOfLevelStuffManager.FadeOutBackWallDarkener();
		
		//the velvet rope sprite fades in, and the guard moves in from off screen, and all the photographers fade and move in 
		float backEndOfHallsHeightInWorldSpace_float = 0;
		// The span is 0.55 of the view height in landscape and 0.45 in portrait. A square screen
		// counts as portrait here. For example, a view 10 world units tall gives 5.5 in landscape
		// and 4.5 in portrait.
		if(Screen.width > Screen.height) {
			//landscape
			backEndOfHallsHeightInWorldSpace_float = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0,0.6f,0)).y - gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0,0.05f,0)).y;
		} else {
			//portrait
			backEndOfHallsHeightInWorldSpace_float = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0,0.5f,0)).y - gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0,0.05f,0)).y;
		}
		
		//velvet rope stuff first
		velvetRope.gameObject.SetActive(true);
		// This is a scale factor, not a height: the target height, 59% of the span, divided by the
		// rope's current world height. A 5.5 span and a rope 2 units tall give 5.5*0.59/2 =
		// 1.6225. It is set as localScale rather than multiplied in, so it gives that height only
		// when the rope starts at unit scale.
		float velvetRopeTargetHeightInWorldSpace_float = backEndOfHallsHeightInWorldSpace_float * 0.59f / velvetRope.renderer.bounds.size.y;
		velvetRope.transform.localScale = new Vector3(velvetRopeTargetHeightInWorldSpace_float, velvetRopeTargetHeightInWorldSpace_float, velvetRopeTargetHeightInWorldSpace_float);
		
		velvetRope.gameObject.SetActive(true);
		// The rope starts fully transparent so the fade below starts from alpha 0.
		velvetRope.color = new Color(1, 1, 1, 0);
		
		//move it offscreen under the picture/camera
		Vector3 velvetRopeOffScreenPosition_v3 = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).x + 4.37f, 0, 0);
		velvetRopeOffScreenPosition_v3.y = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0, 0.17f, 0)).y;
		velvetRopeOffScreenPosition_v3.z = velvetRope.transform.position.z;
		velvetRope.transform.position = velvetRopeOffScreenPosition_v3;
		
		//do color fade
		tk2dTiledSprite velevetRopeSprite = velvetRope.GetComponent<tk2dTiledSprite>();
		Tweener myTween03 = DOTween.To(()=> velevetRopeSprite.color, x=> velevetRopeSprite.color = x, new Color(1,1,1,1), 0.17f).SetEase(Ease.InOutSine);
		myTween03.Play();
		
		//now the guard
		guard.gameObject.SetActive(true);
		
		// This scale makes the guard as tall as the whole span. It is also reused for the
		// photographers, so they get the guard's scale and not one based on their own heights.
		float targetGuardHeight_float = backEndOfHallsHeightInWorldSpace_float / guard.renderer.bounds.size.y;
		guard.transform.localScale = new Vector3(targetGuardHeight_float, targetGuardHeight_float, targetGuardHeight_float);
		// This reads the rope's bounds, so the rope must be scaled and placed first. The guard's y
		// is the rope's bottom plus 3.5% of the rope's height.
		float guardHeightInWorldSpace_float = velvetRope.renderer.bounds.min.y + velvetRope.renderer.bounds.size.y * 0.035f;
		Vector3 guardOffToSideScreenPosition_v3 = new Vector3(blackSidePanelLeft.transform.position.x - guard.renderer.bounds.size.x * 0.5f, guardHeightInWorldSpace_float, guard.transform.position.z);
		guard.transform.position = guardOffToSideScreenPosition_v3;
		// The guard stops left of the picture frame's left edge by 12% of its width. In portrait
		// it is 5%. A square screen keeps the 12% here, unlike the span choice above.
		Vector3 guardTargetPosition_v3 = new Vector3(pictureFrame.renderer.bounds.min.x - guard.renderer.bounds.size.x * 0.12f, guard.transform.position.y, guard.transform.position.z);
		//portrait mode
		if(Screen.height > Screen.width){
			guardTargetPosition_v3 = new Vector3(pictureFrame.renderer.bounds.min.x - guard.renderer.bounds.size.x * 0.05f, guard.transform.position.y, guard.transform.position.z);
		}
		// The guard's move and the photographers' moves all last 0.25s and run in parallel with
		// the rope fade.
		Tweener guardMovePerTween = DOTween.To(()=> guard.transform.position, x=> guard.transform.position = x, guardTargetPosition_v3, 0.25f).SetEase(Ease.InOutSine);
		guardMovePerTween.Play();
		
		
		//now photographers A, B, and C
		photographerA.gameObject.SetActive(true);
		photographerB.gameObject.SetActive(true);
		photographerC.gameObject.SetActive(true);
		photographerA.transform.localScale = new Vector3(targetGuardHeight_float, targetGuardHeight_float, targetGuardHeight_float);
		photographerB.transform.localScale = new Vector3(targetGuardHeight_float, targetGuardHeight_float, targetGuardHeight_float);
		photographerC.transform.localScale = new Vector3(targetGuardHeight_float, targetGuardHeight_float, targetGuardHeight_float);
		
		//1st set the initial positions under the camera aperature
		photographerA.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).x 
			- photographerA.renderer.bounds.size.x * 0.64f,
			gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y 
			- photographerA.renderer.bounds.size.y * 0.52f,
			photographerA.transform.position.z);
		
		// Each photographer starts 52% of its height below the bottom centre, offset sideways by a
		// fraction of its width (-0.64, +0.76 and +0.41). Only y comes from the viewport, so each
		// one rises straight up. A ends at -0.01 of the view, just below the bottom edge. C ends
		// at 0.105 and B at 0.22.
		Vector3 photographerATargetPos_v3 = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, -0.01f, 0));
		photographerATargetPos_v3.x = photographerA.transform.position.x;
		photographerATargetPos_v3.z = photographerA.transform.position.z;
		
		photographerB.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).x 
			+ photographerB.renderer.bounds.size.x * 0.76f,
			gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y 
			- photographerB.renderer.bounds.size.y * 0.52f, 
			photographerB.transform.position.z);
		Vector3 photographerBTargetPos_v3 = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.22f, 0));
		photographerBTargetPos_v3.x = photographerB.transform.position.x;
		photographerBTargetPos_v3.z = photographerB.transform.position.z;
		
		photographerC.transform.position = new Vector3(gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).x 
			+ photographerC.renderer.bounds.size.x * 0.41f,
			gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).y 
			- photographerC.renderer.bounds.size.y * 0.52f, 
			photographerC.transform.position.z);
		Vector3 photographerCTargetPos_v3 = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.105f, 0));
		photographerCTargetPos_v3.x = 	photographerC.transform.position.x;
		photographerCTargetPos_v3.z = 	photographerC.transform.position.z;	
		
		Tweener photAMovTween = DOTween.To(()=> photographerA.transform.position, x=> photographerA.transform.position = x, photographerATargetPos_v3, 0.25f).SetEase(Ease.InOutSine);
		photAMovTween.Play();
		
		Tweener photBMovTween = DOTween.To(()=> photographerB.transform.position, x=> photographerB.transform.position = x, photographerBTargetPos_v3, 0.25f).SetEase(Ease.InOutSine);
		photBMovTween.Play();

		Tweener photCMovTween = DOTween.To(()=> photographerC.transform.position, x=> photographerC.transform.position = x, photographerCTargetPos_v3, 0.25f).SetEase(Ease.InOutSine);
		photCMovTween.Play();
		
		// This starts at once, so the first flash waits on its own 0.25s delay and does not wait
		// for the tweens above.
		StartCoroutine(DoCameraFlashesAndPhotographerBobAndRoomCompletePlaque());
	}

	/// <summary>
	/// The cumulative minimum times are flashes at 0.25, 0.75, 1.5, 1.7 and 2.05s, bobs at 0.85 and
	/// 3.25s, and the plaque at 2.55s.
	/// </summary>
	IEnumerator DoCameraFlashesAndPhotographerBobAndRoomCompletePlaque() {
		cameraFlash1.gameObject.SetActive(true);
		cameraFlash2.gameObject.SetActive(true);
		// Both flash sprites start transparent, so the first tween on each starts from alpha 0.
		cameraFlash1.color = new Color(1,1,1, 0);
		cameraFlash2.color = new Color(1,1,1, 0);
		
		screenFlashSprite.gameObject.SetActive(true);
		screenFlashSprite.color = new Color(1,1,1, 0);
		
		yield return StartCoroutine(DelaySomeTime(0.25f));
		DoCameraFlashAni(cameraFlash1);
		DoScreenFlashAni();
		MasterAudio.PlaySound("camera_flash");
		MasterAudio.PlaySound("camera_shutter");
		yield return StartCoroutine(DelaySomeTime(0.5f));
		DoCameraFlashAni(cameraFlash2);
		DoScreenFlashAni();
		MasterAudio.PlaySound("camera_flash");
		MasterAudio.PlaySound("camera_shutter");
		yield return StartCoroutine(DelaySomeTime(0.1f));
		DoPhotographerCBob();
		yield return StartCoroutine(DelaySomeTime(0.65f));
		DoCameraFlashAni(cameraFlash1);
		DoScreenFlashAni();
		MasterAudio.PlaySound("camera_flash");
		MasterAudio.PlaySound("camera_shutter");
		yield return StartCoroutine(DelaySomeTime(0.2f));
		DoCameraFlashAni(cameraFlash2);
		DoScreenFlashAni();
		MasterAudio.PlaySound("camera_flash");
		MasterAudio.PlaySound("camera_shutter");
		yield return StartCoroutine(DelaySomeTime(0.35f));
		DoCameraFlashAni(cameraFlash1);
		DoScreenFlashAni();
		MasterAudio.PlaySound("camera_flash");
		MasterAudio.PlaySound("camera_shutter");
		// The crowd group fades to silence over 1s, overlapping the plaque's arrival.
		MasterAudio.FadeSoundGroupToVolume("crowd", 0f, 1f);
		
		yield return StartCoroutine(DelaySomeTime(0.5f));
		DoContinuePlaque();
		
		yield return StartCoroutine(DelaySomeTime(0.7f));
		DoPhotographerCBob();
		
		yield return null;
	}

	void DoCameraFlashAni(tk2dSprite theCameraFlashSprite) {
		// DOTween reads the start colour when the tween starts. Each flash therefore begins from
		// whatever alpha the last tween on that sprite left.
		Tweener camFlashTween = DOTween.To(()=> theCameraFlashSprite.color, x=> theCameraFlashSprite.color = x, new Color(1,1,1,1), 0.2f).SetEase(cameraFlashAniCurve);
		camFlashTween.Play();
	}
	
	

	void DoScreenFlashAni() {
		// The alpha is reset before each tween so every screen flash starts from 0 and not from a
		// partly faded value.
		screenFlashSprite.color = new Color(1,1,1, 0);
		Tweener camFlashTween = DOTween.To(()=> screenFlashSprite.color, x=> screenFlashSprite.color = x, new Color(1,1,1, 0.6f), 0.06f).SetEase(Ease.InOutSine);
		// Two yoyo loops go from 0 up to 0.6 and back to 0, taking 0.12s in total.
		camFlashTween.SetLoops(2, LoopType.Yoyo);
		camFlashTween.Play();
		
	}
	
	void DoPhotographerCBob() {
		// The offset is relative: +6 units up in 0.11s. Four yoyo loops end at the starting height
		// after 0.44s, well before the second bob at 3.25s.
		Tweener tempTween = DOTween.To(()=> photographerC.transform.position, x=> photographerC.transform.position = x, new Vector3(0, 6f, 0), 0.11f).SetRelative().SetEase(Ease.InOutSine).SetLoops(4,LoopType.Yoyo);
		tempTween.Play();
	}

	void DoContinuePlaque() {
		plaque.gameObject.SetActive(true);
		tk2dTextMesh titleText_tk2d = plaque.transform.FindChild("TitleLabel").GetComponent<tk2dTextMesh>();
		// The label shows the current room's directory name in quotes, with "is complete!" on the
		// next line.
		titleText_tk2d.text = "\"" + ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.currentRoomDirName + "\"\nis complete!";
		
		//do the plaque scaling
		float plaqueScaleSize_float = endOfLevelManager.plaque.renderer.bounds.size.y / plaque.renderer.bounds.size.y * 0.68f;
		plaque.transform.localScale = new Vector3(plaqueScaleSize_float, plaqueScaleSize_float, plaqueScaleSize_float);
		
		Vector3 plaqueStartPos_v3 = gameplayManager.uiTk2dCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0, 0));
		plaqueStartPos_v3.y -= plaque.renderer.bounds.size.y * 0.52f;
		// z is fixed at -8 for both the start and the target, so the tween moves only in x and y.
		plaqueStartPos_v3.z = -8f;
		plaque.transform.position = plaqueStartPos_v3;
		
		Vector3 plaqueTargetPos_v3 = endOfLevelManager.plaquePosSave;
		plaqueTargetPos_v3.z = -8f;
		
		Tweener moveInPlaqueTween = DOTween.To(()=> plaque.transform.position, x=> plaque.transform.position = x, plaqueTargetPos_v3, 0.35f).SetEase(Ease.InOutSine);
		moveInPlaqueTween.Play();
		
		screenDarkenSprite.gameObject.SetActive(true);
		screenDarkenSprite.color = new Color(0,0,0, 0);
		// The screen darkens to 52% black over the same 0.35s as the plaque's rise.
		Tweener fadeInTween = DOTween.To(()=> screenDarkenSprite.color, x=> screenDarkenSprite.color = x, new Color(0,0,0,0.52f), 0.35f).SetEase(Ease.InOutSine);
		fadeInTween.Play();
	}
	
	/// <summary>
	/// This counts down by scaled frame time, so it stalls while Time.timeScale is 0. A delay of 0
	/// still waits one frame, and a negative delay returns at once. A delay of 0.25 at 60 fps takes
	/// about 16 frames.
	/// </summary>
	public IEnumerator DelaySomeTime(float theDelayTime){
		float timer = theDelayTime;
		while(timer >= 0){
			yield return null;
			timer -= Time.deltaTime;
		}
	}

	public void GoToNextScene() {
		// This is disabled first so that Update's enabled check blocks any further simulated
		// clicks.
		plaqueContinueButton.GetComponent<tk2dUIItem>().enabled = false;
		//in the event we just won achievements
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.justWonAchievementsList.Count > 0) {
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterAchievementScene = "Halls_tk2d";
			gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
			Application.LoadLevel("Achievements_tk2d");
			
		} else if(!ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.HasThePlayerBoughtAnyIAP()) {
			// A player with no purchases goes to UpgradeScene, which is told to return to
			// Halls_tk2d.
			ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.sceneToReturnToAfterUpgradeScene = "Halls_tk2d";
			Application.LoadLevel("UpgradeScene");
			
		} else {
			gameplayManager.DoThisStuffJustBeforeLeavingGameplayScene();
			// Otherwise, cleanup runs first, then the persistent transition goes to Halls_tk2d
			// with a 0.35 value and the main camera's aspect ratio.
			ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.LoadScene_DoTransitionFromGameplayToLevelSelect("Halls_tk2d", 0.35f, Camera.main.aspect);
		}
	}
	
}
