/*
 * Handles transition messages: on start it loads the captured screen texture into this renderer's
 * material and copies the mask animation time onto the EMTransition as its duration; on completion
 * it clears the transition flag and passes the message on.
 */
using UnityEngine;

public class TransitionStartAndCompleteStuff : MonoBehaviour
{
    public GameObject gameObjToCallOnTransitionComplete;

    void OnTransitionStart()
    {
        AssignTexture();

        EMTransition scaler = gameObject.GetComponent<EMTransition>();
        scaler.duration = ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.maskAniTransitionTimeMax;
    }

    public void AssignTexture()
    {
        renderer.material.SetTexture("_ImgTex", ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.screenCaptureTex2D);
    }

    void OnTransitionComplete()
    {
        ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>.Inst.doingMaskAniTransition = false;

        if (gameObjToCallOnTransitionComplete != null)
        {
            // With SendMessage's default options, Unity logs an error if no component on that
            // object has OnTransitionComplete.
            gameObjToCallOnTransitionComplete.SendMessage("OnTransitionComplete");
        }
    }
}
