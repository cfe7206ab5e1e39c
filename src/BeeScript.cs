/*
 * Relays calls to the menu manager's bee reset, dropping that reference when destroyed.
 */
using UnityEngine;

public class BeeScript : MonoBehaviour
{
    public MainMenuManager mainMenuManager;

    void OnDestroy()
    {
        mainMenuManager = null;
    }

    public void CallResetBeeAniInMainMenuManager()
    {
        mainMenuManager.ResetBeeAni();
    }
}
