/*
 * Plays the sound named in the Inspector through MasterAudio at volume 0.25.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class PlaySound : MonoBehaviour
{
    public string soundName;

    public void PlayTheSound()
    {
        MasterAudio.PlaySound(soundName, 0.25f);
    }
}
