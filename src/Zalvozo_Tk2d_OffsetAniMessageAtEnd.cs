/*
 * Animates a tk2d UI press and then calls a method by name. A press can play a sound and slides
 * the object by onDownOffsetAmt. It then slides back and, one frame later, sends
 * sendMessageOnDownMethodName to sendMessageTarget. movingState and internalTweenInProgress stop a
 * new press from starting while a tween runs.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

// *** this useful class activates a simple animation on press (down), then upon return
// *** to start, a message is sent (on method you specify in code), so you can take 
// *** action. this is best used with cases where you want to tween a button
// *** (or just apply offset)

public class Zalvozo_Tk2d_OffsetAniMessageAtEnd : tk2dUIBaseItemControl {
	
	public Vector3 onDownOffsetAmt = new Vector3 (0f, -2f, 0f);
	/// <summary>
	/// Each phase, down and up, lasts this long, so 0.06 gives about 0.12 seconds in all.
	/// </summary>
	public float tweenDurationWholeAni = 0.06f; //tween speed
	
	public GameObject sendMessageTarget;
	public string sendMessageOnDownMethodName = string.Empty;
	
	public AudioClip soundToPlayOnDown;
	
	private Vector3 onUpMove;
	private Vector3 tweenTargetMove = Vector3.one;
	private Vector3 tweenStartingMove = Vector3.one;
	
	private bool internalTweenInProgress;
	
	private enum FABOFFSETANISTATES {
		None,
		MovingDown,
		MovingUp,
	}
	private FABOFFSETANISTATES movingState = FABOFFSETANISTATES.None;
	
	private float tweenTimeElapsed;
	
	private void Awake() {
		onUpMove = this.transform.localPosition;
	}
	
	private void OnEnable() {
		uiItem.OnDownUIItem += DoTheTrigger;
		
		// Resets the state so presses work again after deactivation cut a tween short.
		internalTweenInProgress = false;
		tweenTimeElapsed = 0f;
		movingState = FABOFFSETANISTATES.None;
	}
	
	private void OnDestroy() {
		this.sendMessageTarget = null;
		this.soundToPlayOnDown = null;
	}
	
	private void OnDisable() {
		uiItem.OnDownUIItem -= DoTheTrigger;
	}
	
	private void DoTheTrigger (tk2dUIItem downUIItem) {
		if (movingState != FABOFFSETANISTATES.None) { return; }

		// The rest position is taken again on each press, so a move made between presses is kept.
		onUpMove = this.transform.localPosition;
		
		if (soundToPlayOnDown != null) {
			MasterAudio.PlaySound ("buttonA6");
		}
		
		if (tweenDurationWholeAni <= 0f) {
			this.transform.localPosition = onUpMove + onDownOffsetAmt;
			
			if (sendMessageTarget != null && sendMessageOnDownMethodName.Length > 0) {
				StartCoroutine (DoMessageSend_AfterWaitingOneFrame()); // one frame delay overcomes changed-on-same-frame issue
			}
			
		} else {
			this.transform.localPosition = onUpMove;
			tweenTargetMove = onUpMove + onDownOffsetAmt;
			tweenStartingMove = this.transform.localPosition;
			
			if (!internalTweenInProgress) {
				movingState = FABOFFSETANISTATES.MovingDown;
				StartCoroutine (MoveTween());
				internalTweenInProgress = true;
			}
		}
	}
	
	private void GoBackUp () {
		if (tweenDurationWholeAni <= 0f) {
			this.transform.localPosition = onUpMove;

		} else {
			tweenTargetMove = onUpMove;
			tweenStartingMove = this.transform.localPosition;
			
			if (!internalTweenInProgress) {
				movingState = FABOFFSETANISTATES.MovingUp;
				StartCoroutine (MoveTween());
				internalTweenInProgress = true;
			}
		}
	}
	
	
	private IEnumerator MoveTween () {
		tweenTimeElapsed = 0f;
		
		while (tweenTimeElapsed < tweenDurationWholeAni) {
    		// At 0.03 into 0.06 the object is halfway, which is 1 unit down with the default
    		// offset.
    		this.transform.localPosition = Vector3.Lerp (tweenStartingMove, tweenTargetMove, tweenTimeElapsed / tweenDurationWholeAni);
			yield return null;
			
			// Time is added after the yield, so the first frame shows the start position.
			tweenTimeElapsed += tk2dUITime.deltaTime;
		}
		
		if (movingState == FABOFFSETANISTATES.MovingDown) {
			internalTweenInProgress = false;
			// The down phase doesn't snap to its target. The up tween starts from wherever the
			// object stopped.
			GoBackUp ();
		} else {
			this.transform.localPosition = tweenTargetMove;
			internalTweenInProgress = false;
			movingState = FABOFFSETANISTATES.None;

			if (sendMessageTarget != null && sendMessageOnDownMethodName.Length > 0) {
				StartCoroutine (DoMessageSend_AfterWaitingOneFrame()); // one frame delay overcomes changed-on-same-frame issue
			}
		}
	}
	
	
	private IEnumerator DoMessageSend_AfterWaitingOneFrame () {
		yield return null;
		// RequireReceiver makes Unity report an error if the target lacks the method.
		sendMessageTarget.SendMessage (sendMessageOnDownMethodName, this, SendMessageOptions.RequireReceiver);
	}
}
