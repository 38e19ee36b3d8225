using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.IndexSelector;
using SimpleStimulusResponse.PART.StageInfoOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions;
using SimpleStimulusResponse.Task.DataSource.DataAccessor;
using SimpleStimulusResponse.Task.Task;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// Simple stimulus-response task controller config: the views, the task config, termination,
    /// the algorithm and trial selector, the loaded data, and the time limit with its timer.
    /// </summary>
    public class SimpleStimulusResponseTaskControllerConfig : ITaskControllerConfig
    {
        public SimpleStimulusResponseTaskControllerViewElements viewElements;
        public SimpleStimulusResponseTaskConfig taskConfig;
        public ISimpleStimulusResponseTerminationControl terminationControl;
        public IAdaptiveDifficultyAlgorithm adaptiveDifficultyAlgorithm;
        public IIndexSelector trialIndexSelector;
        public ISimpleStimulusResponseTaskDataAccessor taskDataAccessor;
        public bool UsePractice;
        public SimpleStimulusResponseTaskTimeConstraintOptionsBase TimeConstraintOptions;
        public SimpleStimulusResponseTaskInfoViewElements TaskInfoViewElements;
        public AssessmentTimer assessmentTimer;
        public bool Remedial;
    }
}
