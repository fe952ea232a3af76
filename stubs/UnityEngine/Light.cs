// Stand-in for UnityEngine.Light: its range, kept for a look.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public float range = 10;
    }
}
