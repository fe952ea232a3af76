// Stand-in for UnityEngine.Random: one seeded generator for the whole world.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        /// <summary>
        /// Excludes 1, unlike Unity's Random.value, which includes it.
        /// </summary>
        public static float value => (float)generator.NextDouble();
    }
}
