namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;
using LightJson;

/// <summary>
/// Keeps a running accuracy, each trial weighing the old value by Beta and the new answer (1 or 0)
/// by 1 - Beta. Above MaxAccuracyCutoff the level goes one up and the accuracy restarts at
/// StartingRatio; below MinAccuracyCutoff it goes one down and restarts at FallbackRatio; always
/// within MinimumDifficulty and MaximumDifficulty. It never ends a run by itself.
/// </summary>
public abstract class OnlineWeightedAccuracyAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("StartingDifficulty")]
    public int StartingDifficulty { get; set; }

    [DisplayInputField("MinimumDifficulty")]
    public int MinimumDifficulty { get; set; }

    [DisplayInputField("MaximumDifficulty")]
    public int MaximumDifficulty { get; set; }

    [DisplayInputField("MinAccuracyCutoff")]
    public double MinAccuracyCutoff { get; set; }

    [DisplayInputField("MaxAccuracyCutoff")]
    public double MaxAccuracyCutoff { get; set; }

    [DisplayInputField("StartingRatio")]
    public double StartingRatio { get; set; }

    [DisplayInputField("FallbackRatio")]
    public double FallbackRatio { get; set; }

    [DisplayInputField("Beta")]
    public double Beta { get; set; }

    /// <summary>
    /// The running accuracy.
    /// </summary>
    public double Accuracy { get; private set; }

    /// <summary>
    /// The accuracy a run starts with.
    /// </summary>
    protected virtual double StartEstimate => StartingRatio;

    /// <summary>
    /// The accuracy restarts at this after a step up.
    /// </summary>
    protected virtual double EstimateAfterProgression => StartingRatio;

    public override void Initialize()
    {
        Difficulty = Clamp(StartingDifficulty, MinimumDifficulty, MaximumDifficulty);
        Accuracy = StartEstimate;
    }

    public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
    {
        Initialize();
        Difficulty = Clamp(input.StartingDifficulty, MinimumDifficulty, MaximumDifficulty);
    }

    public override bool SubmitTrialResult(bool correct)
    {
        Accuracy = Beta * Accuracy + (1 - Beta) * (correct ? 1 : 0);
        if (Accuracy > MaxAccuracyCutoff && Difficulty < MaximumDifficulty)
        {
            Difficulty++;
            Accuracy = EstimateAfterProgression;
        }
        else if (Accuracy < MinAccuracyCutoff && Difficulty > MinimumDifficulty)
        {
            Difficulty--;
            Accuracy = FallbackRatio;
        }
        return true;
    }

    protected override void WriteState(JsonObject state)
    {
        base.WriteState(state);
        state["Accuracy"] = Accuracy;
    }

    protected override void ReadState(JsonObject state)
    {
        base.ReadState(state);
        Accuracy = ReadNumber(state, "Accuracy", Accuracy);
    }
}
