using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a sentence (voice) task: its algorithm, feedback time and sentence masking.
    /// </summary>
    public interface ISentenceTaskParameters
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();

        double FeedbackDuration { get; }

        bool MaskSentences { get; }

        double InterTrialInterval { get; }
    }
}
