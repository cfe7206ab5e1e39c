// Stand-in for WellFired uSequencer's USSequencer (records that it played; no timeline runs).
using System;
using UnityEngine;

namespace WellFired {
	public class USSequencer : MonoBehaviour {
		public int playCount;

		public bool IsPlaying { get; private set; }

		public void Play() {
			IsPlaying = true;
			playCount++;
			Console.WriteLine("sequence: " + name);
		}
	}
}
