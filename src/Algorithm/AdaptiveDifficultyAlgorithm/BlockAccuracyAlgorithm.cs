namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// The standard progression in blocks of TrialsPerBlock trials at each level, a block passing
/// with at least MinimumCorrectToAdvance correct; no level is passed without that.
/// </summary>
public abstract class BlockAccuracyAlgorithm : StandardDifficultyProgressionAlgorithm
{
    [DisplayInputField("TrialsPerBlock")]
    public int TrialsPerBlock { get; set; }

    protected override int LevelTrials => TrialsPerBlock;
}
