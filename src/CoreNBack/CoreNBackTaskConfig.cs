using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using CoreSessionTimer;
using EFMat;
using LightJson;
using TaskPattern;

namespace CoreNBack
{
    /// <summary>
    /// Everything the n-back task runs with: which phases run, the stimulus set and counts (trials,
    /// targets, lures, set size), the timing, the difficulty algorithm with its saved state, fixed
    /// trial lists for practice, remedial and tutorial, the difficulty-change rule, display options
    /// and the session timer.
    /// </summary>
    public class CoreNBackTaskConfig : ITaskConfig
    {
        /// <summary>
        /// The one phase a stage runs alone, or None for every enabled phase.
        /// </summary>
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public EFMatLoggingMeta LoggingMeta;
        public TaskOnlyType taskOnlyType;
        public bool tutorialMode;
        public bool enablePractice;
        public bool enableRemedial;
        public string stimulusSetKey;
        public CoreNBackDatasetItem.StimType stimType;
        public int numTrials;
        public int numTargets;
        public int numLures;
        public int numItemsInStimSet;
        public CoreNBackTimingConfig TimingConfig;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public JsonValue serializedAlgorithmState;
        public List<int> fixedPracticeTrials;
        public List<int> fixedRemedialTrials;
        public List<int> fixedTutorialTrials;
        public CoreNBackDifficultyChange DifficultyChange;
        public double StimSizeScale;
        public bool ShowAssessmentFeedback;
        public bool showFeedbackSquare;
        public ISessionTimedTaskProperties SessionTimedTaskProperties;
        public bool ShowSessionDebugInfo;
    }
}
