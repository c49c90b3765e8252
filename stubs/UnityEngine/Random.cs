// Stand-in for the Unity engine (UnityEngine.Random): System.Random underneath.
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random rng = new System.Random();

        public static float value { get { return (float)rng.NextDouble(); } }

        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        /// <summary>
        /// Never returns max, unlike Unity's inclusive float Range.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)rng.NextDouble() * (max - min);
        }
    }
}
