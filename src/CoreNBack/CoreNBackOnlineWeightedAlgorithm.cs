/*
 * Wraps the online weighted accuracy algorithm with a trial counter. Each result goes to the base
 * algorithm first and then counts one trial. The run continues only while the base says to
 * continue and the trial-count rule is not yet done. Initialize resets the counter along with the
 * base state.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAlgorithm;
using BGC.Parameters;

namespace CoreNBack
{
    /// <summary>
    /// The online weighted accuracy algorithm, which also ends when its own rule says, or by its
    /// trial-count rule.
    /// </summary>
    [PropertyChoiceTitle("Online Weighted", "CoreNBackOnlineWeighted")]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 15, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CoreNBackOnlineWeightedAlgorithm : OnlineWeightedAccuracyAlgorithm
    {
        /// <summary>
        /// Must be set before the first SubmitTrialResult, which calls IsDone on it.
        /// </summary>
        [PropertyGroupTitle("Termination Rule")]
        [AppendSelection(typeof(TrialCountTermination))]
        public TrialCountTermination TerminationRule { get; set; }

        private int trials;

        public override void Initialize()
        {
            base.Initialize();
            trials = 0;
        }

        public override bool SubmitTrialResult(bool correct)
        {
            // The non-short-circuit & makes the counter advance even when the base already returns
            // false. For example, base true with IsDone(10) true returns false on the tenth trial.
            return base.SubmitTrialResult(correct) & !TerminationRule.IsDone(++trials);
        }
    }
}
