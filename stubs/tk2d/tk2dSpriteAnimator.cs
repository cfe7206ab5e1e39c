// Stand-in for 2D Toolkit's tk2dSpriteAnimator: keeps which clip plays; no frames advance.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string CurrentClipName { get; private set; }
	public bool Playing { get; private set; }

	public void PlayFromFrame(string name, int frame)
	{
		CurrentClipName = name;
		Playing = true;
	}

	public void Stop() { Playing = false; }
}
