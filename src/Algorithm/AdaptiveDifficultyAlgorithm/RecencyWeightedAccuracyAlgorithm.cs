namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// The online-weighted accuracy rule with its own restart values: the run starts at InitialRatio
/// and a step up restarts the accuracy at ProgressionRatio.
/// </summary>
public abstract class RecencyWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm
{
    [DisplayInputField("InitialRatio")]
    public double InitialRatio { get; set; }

    [DisplayInputField("ProgressionRatio")]
    public double ProgressionRatio { get; set; }

    protected override double StartEstimate => InitialRatio;

    protected override double EstimateAfterProgression => ProgressionRatio;
}
