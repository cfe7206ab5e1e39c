// Stand-in for the EMTransition mask transition (no drawing): Play sends OnTransitionStart to its
// object, then OnTransitionComplete once `duration` seconds have run while it is active.
using UnityEngine;

public class EMTransition : MonoBehaviour {
	public float duration = 1f;
	public Texture2D gradationTexture;
	public bool isPlaying;
	float elapsed;

	public void ChangeTransitionGradationTexture(Texture2D texture) {
		gradationTexture = texture;
	}

	public void Play() {
		isPlaying = true;
		elapsed = 0f;
		SendMessage("OnTransitionStart", SendMessageOptions.DontRequireReceiver);
	}

	void Update() {
		if (!isPlaying)
			return;
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			isPlaying = false;
			SendMessage("OnTransitionComplete", SendMessageOptions.DontRequireReceiver);
		}
	}
}
