/*
 * Wraps the simple staircase with a trial counter. The base algorithm moves the level on each
 * result, but its return value is ignored, so only the trial-count rule ends the run. Initialize
 * resets the counter with the base state.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase;
using BGC.Parameters;

namespace CoreNBack
{
    /// <summary>
    /// The staircase, ended by its trial-count rule.
    /// </summary>
    [PropertyChoiceTitle("Simple Staircase", "CoreNBackSimpleStaircase")]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 15, 1, int.MaxValue)]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue)]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue)]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue)]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue)]
    public class CoreNBackSimpleStaircaseAlgorithm : SimpleStaircaseDifficultyAlgorithm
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
            // The base's return value is discarded, unlike the other n-back algorithm wrappers.
            base.SubmitTrialResult(correct);
            // For example, if IsDone(20) is true, the twentieth submission returns false and the
            // task stops asking for trials.
            return !TerminationRule.IsDone(++trials);
        }
    }
}
