/*
 * Wraps the recency weighted accuracy algorithm with a trial counter. The base algorithm sees each
 * result first, and the run continues only while the base continues and the trial-count rule is
 * not done. Initialize resets the counter with the base state. The current accuracy is readable
 * through CurrentAccuracy, and an output field and its display key are exposed for the stage.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAlgorithm;
using BGC.Parameters;

namespace CoreNBack
{
    /// <summary>
    /// The recency weighted accuracy algorithm, which also ends by its trial-count rule; its
    /// accuracy is an output of the stage.
    /// </summary>
    [PropertyChoiceTitle("Recency Weighted", "CoreNBackRecencyWeighted")]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 15, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("InitialRatio", "InitialRatio", 0.75, 0, 1)]
    [DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CoreNBackRecencyWeightedAlgorithm : RecencyWeightedAccuracyAlgorithm
    {
        /// <summary>
        /// Must be set before the first SubmitTrialResult, which calls IsDone on it.
        /// </summary>
        [PropertyGroupTitle("Termination Rule")]
        [AppendSelection(typeof(TrialCountTermination))]
        public TrialCountTermination TerminationRule { get; set; }

        /// <summary>
        /// Marked as a stage output under the "AccuracyOut" key.
        /// </summary>
        [OutputField("AccuracyOut")]
        public double AccuracyOut { get; set; }

        /// <summary>
        /// Holds the key under which AccuracyOut is displayed.
        /// </summary>
        [DisplayOutputFieldKey("AccuracyOut")]
        public string AccuracyOutKey { get; set; }

        /// <summary>
        /// Reads the base algorithm's Accuracy at call time.
        /// </summary>
        public double CurrentAccuracy => Accuracy;

        private int trials;

        public override void Initialize()
        {
            base.Initialize();
            trials = 0;
        }

        public override bool SubmitTrialResult(bool correct)
        {
            // Uses & rather than && so the trial counter advances on every call. For example,
            // IsDone(15) true ends the run on the fifteenth trial whatever the base returns.
            return base.SubmitTrialResult(correct) & !TerminationRule.IsDone(++trials);
        }
    }
}
