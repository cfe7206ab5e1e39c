using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pulses the alpha of the child sprites (the current-section indicator's sides). Others rewind,
/// restart or pause theSequence and may tween theAlpha themselves.
/// </summary>

public class FadeInOutMyChildren : MonoBehaviour
{
	public Sequence theSequence;
	public float theAlpha = 1f;

	void Awake()
	{
		theSequence = DOTween.Sequence();
		theSequence.Append(DOTween.To(()=> theAlpha, x=> theAlpha = x, 0.2f, 0.6f).SetEase(Ease.InOutSine));
		theSequence.SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Play();
	}

	void LateUpdate()
	{
		foreach(SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>()){
			sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, theAlpha);
		}
	}

	void OnDestroy()
	{
		theSequence.Kill();
	}
}
