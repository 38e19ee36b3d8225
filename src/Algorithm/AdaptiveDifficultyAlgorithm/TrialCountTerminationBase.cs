namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// Ends an algorithm's run after TrialCount trials; a stage may override the count with its own.
/// </summary>
[IntFieldDisplay("TrialCount", "Trial Count", 20, 1, int.MaxValue, "")]
public abstract class TrialCountTerminationBase : CommonPropertyGroup
{
    [DisplayInputField("TrialCount")]
    public int TrialCount { get; set; }

    public void SetTrialCountOverride(int trialCount)
    {
        TrialCount = trialCount;
    }

    /// <summary>
    /// Whether the run ends after this many trials.
    /// </summary>
    public bool IsDone(int trials) => trials >= TrialCount;
}
