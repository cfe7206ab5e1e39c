using UnityEngine;
using DG.Tweening;

/// <summary>
/// Fades the child tk2dSprites (section dividers and checkmarks) in from their alpha to 1. The
/// fields are set after AddComponent, so the fade starts in Start.
/// </summary>

public class FadeInOutMyChildren_tk2dSprite : MonoBehaviour
{
	public float tweenDuration = 1f;
	public Ease theEaseType = Ease.Linear;

	void Start()
	{
		foreach(tk2dSprite s in GetComponentsInChildren<tk2dSprite>()){
			tk2dSprite aSprite = s;
			DOTween.To(()=> aSprite.color, x=> aSprite.color = x, new Color(aSprite.color.r, aSprite.color.g, aSprite.color.b, 1f), tweenDuration)
				.SetEase(theEaseType).SetTarget(this);
		}
	}

	void OnDestroy()
	{
		DOTween.Kill(this);
	}
}
