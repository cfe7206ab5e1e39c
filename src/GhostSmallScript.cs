/*
 * Relays calls to the menu manager's ghost reset, dropping that reference when destroyed.
 */
using UnityEngine;

public class GhostSmallScript : MonoBehaviour
{
    public MainMenuManager mainMenuManager;
 
    void OnDestroy()
    {
        mainMenuManager = null;
    }

    public void CallResetGhostAniInMainMenuManager()
    {
        mainMenuManager.ResetGhostAni();
    }
}
