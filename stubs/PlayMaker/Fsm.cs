// Stand-in for HutongGames.PlayMaker.Fsm (keeps and prints the events sent to it; no states run).
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker {
	public class Fsm {
		public List<string> sentEvents = new List<string>();

		public void Event(string eventName) {
			sentEvents.Add(eventName);
			Console.WriteLine("fsm event: " + eventName);
		}
	}
}
