// Stand-in for MiniFramework's AudioManager: a sound source and a music source, volume and vibration kept in PlayerPrefs.
using UnityEngine;

namespace MiniFramework
{
    public class AudioManager : MonoSingleton<AudioManager>
    {
        public AudioClip[] clips = new AudioClip[0];
        public float totalVolume = 1;
        public int isShake = 1;
        private AudioSource sound;
        private AudioSource music;

        protected override void Awake()
        {
            base.Awake();
            sound = gameObject.AddComponent<AudioSource>();
            music = gameObject.AddComponent<AudioSource>();
            isShake = PlayerPrefs.GetInt("isShake", 1);
            SetTotalVolume(PlayerPrefs.GetFloat("totalVolume", 1));
        }

        public void PlaySound(AudioClip clip, bool loop)
        {
            sound.clip = clip;
            sound.loop = loop;
            sound.Play();
        }

        public void PlayMusic(AudioClip clip)
        {
            music.clip = clip;
            music.loop = true;
            music.Play();
        }

        public void StopMusic() => music.Stop();

        public void StopCurSound() => sound.Stop();

        public void SetTotalVolume(float v)
        {
            totalVolume = v;
            sound.volume = v;
            music.volume = v;
            PlayerPrefs.SetFloat("totalVolume", v);
        }

        public void SetShake(int v)
        {
            isShake = v;
            PlayerPrefs.SetInt("isShake", v);
        }
    }
}
