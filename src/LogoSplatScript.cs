/*
 * Hides this object when its animation is done and relays splat-particle requests to the menu
 * manager, which it forgets on destroy.
 */
using UnityEngine;

public class LogoSplatScript : MonoBehaviour
{
    public MainMenuManager mainMenuManager;

    void OnDestroy()
    {
        mainMenuManager = null;
    }

    public void AniIsDone()
    {
        gameObject.SetActive(false);
    }

    public void DoSplatParticlesInMainMenuManager()
    {
        mainMenuManager.DoLogoSplatParticles();
    }
}
