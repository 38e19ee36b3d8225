using System.Collections.Generic;

namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;
using LightJson;

/// <summary>
/// Runs one trial at each level of the Trials list (integers separated by commas), in order, and
/// ends the run after the last; the answers do not matter.
/// </summary>
public abstract class FixedTrialsDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
{
    [DisplayInputField("Trials")]
    public string Trials { get; set; }

    private List<int> levels = new List<int>();
    private int trialIndex;

    /// <summary>
    /// Throws FormatException when Trials holds an entry that is not an integer.
    /// </summary>
    public override void Initialize()
    {
        levels = ParsingUtility.ParseIntList(Trials);
        trialIndex = 0;
        Difficulty = levels.Count > 0 ? levels[0] : 0;
    }

    public override bool SubmitTrialResult(bool correct)
    {
        trialIndex++;
        if (trialIndex >= levels.Count)
        {
            return false;
        }
        Difficulty = levels[trialIndex];
        return true;
    }

    /// <summary>
    /// The list alone sets the levels, so a saved state changes nothing.
    /// </summary>
    protected override void ReadState(JsonObject state)
    {
    }
}
