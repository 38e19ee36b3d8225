using BGC.Parameters.Algorithms;
using LightJson;
using NewMuri;
using Stimuli;
using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// Everything the foraging task runs with: the adaptive algorithm, the tutorial, the timing,
    /// the assessment, and the dataset (its id in the scene's dataset assets, or the downloaded
    /// JSON that overrides them).
    /// </summary>
    public class ForagingTaskConfig : ITaskConfig
    {
        public IBinaryOutcomeAlgorithm Algorithm;
        public bool EnableTutorial;
        public ForagingTaskTimingConfig TimingConfig;
        public AssessmentInfo AssessmentInfo;
        public ForagingTaskBuilderConfig BuilderConfig;
        public string DatasetId;
        public JsonValue DatasetSourceJsonOverride;
        public DatasetSourceAssetSet DatasetSourceAssetSet;
    }
}
