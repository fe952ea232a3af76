/*
 * Plays the assigned clip through AudioManager each time the sibling Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using MiniFramework;

public class UIButtonAudio : MonoBehaviour
{
    public AudioClip aClip;
    Button bt;
	void Start ()
    {
        bt = GetComponent<Button>();
        bt.onClick.AddListener(() => { MonoSingleton<AudioManager>.Instance.PlaySound(aClip, false); });
    }
}
