namespace Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm;

using BGC.Parameters;

/// <summary>
/// The trial-count end of a run, as the OnlineWeighted algorithms offer it.
/// </summary>
[PropertyChoiceTitle("Trial Count", "TrialCountTermination")]
public class TrialCountTermination : TrialCountTerminationBase
{
}
