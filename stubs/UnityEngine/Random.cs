// Stand-in for UnityEngine.Random (Unity engine): a seeded System.Random behind Unity's static API.
namespace UnityEngine
{
    /// <summary>Global pseudo-random source; int ranges exclude the maximum, float ranges include it.</summary>
    public static class Random
    {
        private static System.Random rng = new System.Random();

        /// <summary>Reseeds the generator so the following sequence is repeatable.</summary>
        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>A value in [0, 1], both ends included.</summary>
        public static float value => (float)(rng.Next(0, 16777217) / 16777216.0);

        /// <summary>A value in [min, max) for ints; returns min when max &lt;= min.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);

        /// <summary>A value in [min, max], both ends included.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * value;
    }
}
