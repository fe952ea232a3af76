// Stand-in for UnityEngine.Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
}
