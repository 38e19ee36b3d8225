/*
 * Prepares every IValueSource found under a property group root: each one gets its randomizers,
 * then the adaptive algorithm, then its own Initialize call, in that order.
 */
using System;

namespace Algorithm.ValueSource
{
    using AdaptiveDifficultyAlgorithm;

    using BGC.Parameters;

    public static class ValueSourceExtensions
    {
        public static void InitializeValueSources(this IPropertyGroup root, IAdaptiveDifficultyAlgorithm algorithm, Func<System.Random> randomizerGetter)
        {
            foreach (var valueSource in root.GetAll<IValueSource>())
            {
                valueSource.InitializeRandomizers(randomizerGetter);
                valueSource.SetAlgorithm(algorithm);
                valueSource.Initialize();
            }
        }

        public static void InitializeValueSources(this IPropertyGroup root, IAdaptiveDifficultyAlgorithm algorithm)
        {
            // Default getter: each call creates a new System.Random seeded from
            // CustomRandom.Next().
            root.InitializeValueSources(algorithm, () => { return new System.Random(BGC.Mathematics.CustomRandom.Next()); });
        }
    }
}
