using UnityEngine;
using InControl;

public class FirstLoadedSceneManager : MonoBehaviour
{	
	public GameObject backButtonDummy;
	public GameObject launchErrorPlaque;
	public tk2dTextMesh launchErrorPlaqueLabel;
	private PlayerActionsZalvozo playerActionsZalvozo;
	
	void Awake()
	{
		print("----------FirstLoaded scene");
		// Touches GlobalStuffManager.Inst before its playerActionsZalvozo is read.
		GlobalStuffManager.Inst.DoNothing(); 	
		playerActionsZalvozo = GlobalStuffManager.Inst.playerActionsZalvozo;
	}
	
	void Start()
	{
	    for (int i = 0; i < InputManager.Devices.Count; i++)
	    {
	    	// Only devices whose Name is neither "None" nor "Zalvozo Keyboard Mappings" switch the
	    	// mode; the loop doesn't break, so several controllers call
	    	// SetGameControllerAsInputMode once each.
	    	if (InputManager.Devices[i].Name != "None" && InputManager.Devices[i].Name != "Zalvozo Keyboard Mappings")
	    	{
	    		print("Found a game controller, turning on game controller mode");
	    		ZalvozoDelegatesAndEvents.Inst.SetGameControllerAsInputMode();
	    	}
	    }
		GlobalStuffManager.Inst.GoToSceneAfterFirstLoadedScene();
	}
	
	public void DoDummyButtonPress()
	{
	}
}
