// Stand-in for UnityEngine.AudioSource: what it would play, and whether it is playing.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip is not null;
        public void Stop() => isPlaying = false;
    }
}
