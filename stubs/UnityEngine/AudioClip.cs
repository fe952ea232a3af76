// Stand-in for UnityEngine.AudioClip: a named sound with nothing to play.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
