/*
 * Settings read by CoreSpanDataSource.CreateDataSets: which datasets to register, and which custom
 * sequences practice, remedial and tutorial use.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanDataSourceConfig : ITaskDataSourceConfig
    {
        public CoreSpanDatasetConfig coreSpanDatasetConfig;
        public CoreSpanTaskConfig.TaskOnlyType taskOnlyType;
        public int numTrials;
        public int sequenceLength;
  

        /// <summary>
        /// Comma-separated sequences. When non-empty, each entry becomes one trial, in order.
        /// </summary>
        public string customPracticeTrials;
        public string customRemedialTrials;
        public string customTutorialTrials;


        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;
    }
}
