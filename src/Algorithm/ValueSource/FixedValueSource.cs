/*
 * Step returns the configured Value every time, and the randomizer, the algorithm and
 * initialization are ignored, so the setup calls can come in any order.
 */
using System;

namespace Algorithm.ValueSource;

using AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// The same value on every trial.
/// </summary>
[PropertyChoiceTitle("Fixed", "FixedValueSource")]
[DoubleFieldDisplay("Value", "Value", 0)]
public class FixedValueSource : CommonPropertyGroup, IValueSource
{
    [DisplayInputField("Value")]
    public double Value { get; set; }

    public void InitializeRandomizers(Func<System.Random> randomizerGetter) { }

    /// <summary>
    /// The algorithm is not stored.
    /// </summary>
    public void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm) { }

    public void Initialize() { }

    public double Step() => Value;
}
