// Stand-in for Xffect's XffectComponent (on/off state only, nothing is emitted).
using System.Collections.Generic;
using UnityEngine;

namespace Xft {
	public class XffectComponent : MonoBehaviour {
		public List<EffectLayer> EflList = new List<EffectLayer>();

		public bool IsPlaying { get; private set; }

		void Awake() {
			EflList = new List<EffectLayer>(GetComponentsInChildren<EffectLayer>(true));
		}

		/// <summary>
		/// Only shows the object and marks it as playing; no layer is restarted, unlike Xffect.
		/// </summary>
		public void Active() {
			gameObject.SetActive(true);
			IsPlaying = true;
		}

		public void DeActive() {
			IsPlaying = false;
			gameObject.SetActive(false);
		}
	}
}
