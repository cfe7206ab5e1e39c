// Stand-in for Xffect's EffectLayer (keeps its material and scale values; nothing is emitted).
using UnityEngine;

namespace Xft {
	public class EffectLayer : MonoBehaviour {
		public Material Material = new Material("EffectLayer");
		public float MaxScaleCalue = 1f;
		public float MaxScaleValueY = 1f;

		public void StopSmoothly(float fadeTime) {
		}
	}
}
