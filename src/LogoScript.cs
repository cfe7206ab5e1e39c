/*
 * When its animation finishes, hides this object, then asks the menu manager to reset the logo.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour
{
    public MainMenuManager mainMenuManager;

    void OnDestroy()
    {
        mainMenuManager = null;
    }

    public void AniIsDone()
    {
        gameObject.SetActive(false);
        mainMenuManager.ResetLogoAni();
    }
}
