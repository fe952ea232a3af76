// Stand-in for UnityEngine.Time: fixed frames of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }
}
