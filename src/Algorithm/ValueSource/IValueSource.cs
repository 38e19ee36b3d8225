using System;

namespace Algorithm.ValueSource;

using AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// A task setting whose value may change from trial to trial. InitializeValueSources hands it a
/// randomizer and the difficulty algorithm, then initializes it; each Step gives the value for the
/// next trial.
/// </summary>
public interface IValueSource : IPropertyGroup
{
    void InitializeRandomizers(Func<System.Random> randomizerGetter);

    void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm);

    void Initialize();

    double Step();
}
