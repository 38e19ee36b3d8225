namespace Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;

using BGC.Parameters;

/// <summary>
/// The trial-count end of a run, as the SimpleStaircase algorithms offer it.
/// </summary>
[PropertyChoiceTitle("Trial Count", "TrialCountTermination")]
public class TrialCountTermination : TrialCountTerminationBase
{
}
