using UnityEngine;

// *** attach this to a game object in your very first scene so that it can set up
// *** singletons (and other basic/needful initial stuff, including kicking off
// *** the time-of-day activities if you are using that)

public class FirstThingsFirst_General : MonoBehaviour {
	
	public GameObject masterAudio_prefab;
	public GameObject masterAudio_playlistController_prefab;
	
	// Use this for initialization
	void Awake () {
		// The call is here only to touch Inst from Awake, so the singleton is built as early as
		// possible in the first scene.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.DoNothing();
	}
}
