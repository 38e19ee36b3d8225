using BGC.Parameters.Algorithms;

namespace Stimuli.BKBSentences
{
    /// <summary>
    /// The settings of a sentence (voice) task: its algorithm, the feedback time, whether the
    /// sentences are masked, and the wait between trials.
    /// </summary>
    public interface ISentenceTaskParameters
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();

        double FeedbackDuration { get; }

        bool MaskSentences { get; }

        double InterTrialInterval { get; }
    }
}
