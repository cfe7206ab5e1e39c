// Stand-in for PlayMaker's PlayMakerFSM component (no states run; it only holds its Fsm).
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour {
	Fsm fsm = new Fsm();

	public Fsm Fsm { get { return fsm; } }
}
