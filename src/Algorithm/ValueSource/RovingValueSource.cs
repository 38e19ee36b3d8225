using System;

namespace Algorithm.ValueSource;

using AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// A value drawn anew for each trial, uniformly within MaxDeviation of CenterValue, from the
/// randomizer it is given.
/// </summary>
[PropertyChoiceTitle("Roving", "RovingValueSource")]
[DoubleFieldDisplay("CenterValue", "Center Value", 0)]
[DoubleFieldDisplay("MaxDeviation", "Max Deviation", 0, 0, double.MaxValue)]
public class RovingValueSource : CommonPropertyGroup, IValueSource
{
    private System.Random randomizer;

    [DisplayInputField("CenterValue")]
    public double CenterValue { get; set; }

    [DisplayInputField("MaxDeviation")]
    public double MaxDeviation { get; set; }

    /// <summary>
    /// Gives the group its defaults, so that a default center can then be set over them.
    /// </summary>
    public void BuildPartialPropertyGroup()
    {
        this.InitializeProperties();
    }

    public void SetDefaultCenterValue(double centerValue)
    {
        CenterValue = centerValue;
    }

    public void InitializeRandomizers(Func<System.Random> randomizerGetter)
    {
        randomizer = randomizerGetter();
    }

    public void SetAlgorithm(IAdaptiveDifficultyAlgorithm algorithm) { }

    public void Initialize() { }

    /// <summary>
    /// Without a randomizer (InitializeValueSources not run) the value is the center.
    /// </summary>
    public double Step()
    {
        return randomizer == null ? CenterValue : CenterValue + (2 * randomizer.NextDouble() - 1) * MaxDeviation;
    }
}
