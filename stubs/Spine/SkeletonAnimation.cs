// Stand-in for Spine's SkeletonAnimation (state only, no skeleton is loaded or drawn).
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour {
	public SkeletonDataAsset skeletonDataAsset;
	public Spine.AnimationState state = new Spine.AnimationState();

	// Rebuilds from the data asset: a fresh animation state, so earlier listeners are dropped.
	public void Reset() {
		state = new Spine.AnimationState();
	}
}
