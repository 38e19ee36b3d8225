namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;
using LightJson;

/// <summary>
/// Every trial is at FixedDifficulty; it never ends a run by itself.
/// </summary>
public abstract class FixedDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("FixedDifficulty")]
    public int FixedDifficulty { get; set; }

    public override void Initialize()
    {
        Difficulty = FixedDifficulty;
    }

    public override bool SubmitTrialResult(bool correct) => true;

    /// <summary>
    /// The setting alone sets the level, so a saved state changes nothing.
    /// </summary>
    protected override void ReadState(JsonObject state)
    {
    }
}
