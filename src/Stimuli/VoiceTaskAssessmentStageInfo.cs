using BGC.Parameters;
using BGC.Parameters.Algorithms;
using Stimuli.BKBSentences;
using TaskPattern.Algorithm.AdaptiveScan;

namespace Stimuli
{
    /// <summary>
    /// A voice stage an assessment runs: the voice settings with the adaptive algorithm and the
    /// kind of task the battery runner starts it as.
    /// </summary>
    public abstract class VoiceTaskAssessmentStageInfo : VoiceTaskStageInfo, ISentenceTaskParameters, ITaskConfiguration
    {
        [AppendSelection(typeof(AdaptiveScanAlgorithmGtp))]
        public IBinaryOutcomeAlgorithm Algorithm { get; set; }

        protected abstract TaskType TaskType { get; }

        TaskType ITaskConfiguration.GetTaskType() => TaskType;

        IAlgorithm ITaskConfiguration.GetAlgorithm() => Algorithm;

        IBinaryOutcomeAlgorithm ISentenceTaskParameters.GetAlgorithm() => Algorithm;
    }
}
