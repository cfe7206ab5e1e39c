// Stand-in for WellFired uSequencer's USSequencer: a timeline that runs the events its scene gave
// it (a time in seconds and what it calls) on the frame clock once played; one that plays on start
// does so when the scene starts; deactivating or destroying its object stops it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace WellFired {
	public class USSequencer : MonoBehaviour {
		public bool playOnStart;
		readonly List<KeyValuePair<float, Action>> events = new List<KeyValuePair<float, Action>>();

		/// <summary>The timeline's next event: CALL at TIME seconds after Play (added in time order).</summary>
		public USSequencer At(float time, Action call) {
			events.Add(new KeyValuePair<float, Action>(time, call));
			return this;
		}

		void Start() {
			if (playOnStart) Play();
		}

		public void Play() {
			Console.WriteLine("sequence: " + name);
			StartCoroutine(Run());
		}

		IEnumerator Run() {
			float clock = 0f;
			foreach (KeyValuePair<float, Action> e in events.ToArray()) {
				if (e.Key > clock) {
					yield return new WaitForSeconds(e.Key - clock);
					clock = e.Key;
				}
				e.Value();
			}
		}
	}
}
