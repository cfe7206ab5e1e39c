// Stand-in for Spine.AnimationState (keeps the last animation set; never plays, so never raises its events).
namespace Spine {
	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
	public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

	public class AnimationState {
		public float TimeScale = 1f;
		public string AnimationName;
		public bool Loop;
		public event CompleteDelegate Complete;
		public event EventDelegate Event;

		public void SetAnimation(int trackIndex, string animationName, bool loop) {
			AnimationName = animationName;
			Loop = loop;
		}
	}
}
