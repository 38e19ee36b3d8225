namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;

/// <summary>
/// The standard progression with the pass rule turned round: a level is passed with at most
/// MaximumErrorsToAdvance errors.
/// </summary>
public abstract class StandardDifficultyProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionAlgorithm
{
    [DisplayInputField("MaximumErrorsToAdvance")]
    public int MaximumErrorsToAdvance { get; set; }

    protected override bool? LevelOutcome(int correct, int errors, int remaining)
    {
        if (errors > MaximumErrorsToAdvance)
        {
            return false;
        }
        return errors + remaining <= MaximumErrorsToAdvance ? true : null;
    }
}
