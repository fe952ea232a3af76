/*
 * Enabling the panel plays its clip, if one is set, and stops the music; disabling it stops the
 * current sound.
 */
using UnityEngine;
using MiniFramework;

public class UIPanelAudio : MonoBehaviour
{
    public AudioClip aClip;
    void OnEnable()
    {
        if (aClip != null)
        {
            MonoSingleton<AudioManager>.Instance.PlaySound(aClip,true);
        }
        MonoSingleton<AudioManager>.Instance.StopMusic();
    }
    void OnDisable()
    {
        // Skips stopping when no AudioManager instance exists or no clip was played.
        if (MonoSingleton<AudioManager>.SimpleInstance != null && aClip != null)
        {
            MonoSingleton<AudioManager>.Instance.StopCurSound();
        }
    }
}
