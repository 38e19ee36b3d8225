using System;

namespace Algorithm.ValueSource;

using AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// A value that follows the difficulty algorithm: the translation maps the algorithm's current
/// difficulty to the value for the next trial.
/// </summary>
[PropertyChoiceTitle("Algorithm", "AlgorithmValueSource")]
public class AlgorithmValueSource : CommonPropertyGroup, IValueSource
{
    private IAdaptiveDifficultyAlgorithm algorithm;

    [PropertyGroupTitle("Difficulty Translation", "DifficultyTranslation")]
    [AppendSelection(typeof(ScriptedDifficultyTranslation))]
    public IDifficultyTranslation DifficultyTranslation { get; set; }

    public void InitializeRandomizers(Func<System.Random> randomizerGetter) { }

    public void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm)
    {
        this.algorithm = algorithm;
    }

    public void Initialize()
    {
        DifficultyTranslation.Initialize();
    }

    public double Step() => DifficultyTranslation.GetValue(algorithm.Difficulty);
}
