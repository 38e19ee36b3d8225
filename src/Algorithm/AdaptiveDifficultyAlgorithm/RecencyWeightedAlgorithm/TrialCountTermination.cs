namespace Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm;

using BGC.Parameters;

/// <summary>
/// The trial-count end of a run, as the RecencyWeighted algorithms offer it.
/// </summary>
[PropertyChoiceTitle("Trial Count", "TrialCountTermination")]
public class TrialCountTermination : TrialCountTerminationBase
{
}
