using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using TaskCore;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// What the UFOV data source needs to make its datasets: which rounds run, the assessment's
    /// difficulty algorithm and presentation duration source, the number of spokes and the foci.
    /// </summary>
    public class UfovDataSourceConfig : ITaskDataSourceConfig
    {
        public bool enablePractice;
        public bool enableRemedial;
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public IDifficultyAlgorithmAdditionalTermination difficultyAlgorithmAdditionalTermination;
        public IValueSource presentationDuration;
        public int numSpokes;
        public string[] foci;
        public UfovTaskConfig.TaskOnlyType taskOnlyType;
    }
}
