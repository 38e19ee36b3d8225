using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Builds the letter–number span phases in run order, on one data source: with the tutorial
    /// enabled the tutorial alone; with a task-only type that one phase; otherwise the practice
    /// (and its remedial round) when enabled, then the assessment. Each phase gets its own copy of
    /// the task config.
    /// </summary>
    public class CoreSpanTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public CoreSpanTaskConfig TaskConfig { get; set; }
        public CoreSpanTaskControllerViewElements ViewElements { protected get; set; }
        public CoreSpanDataSource DataSource { get; set; }

        public List<ITask> Tasks => _tasks;
        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();

            if (TaskConfig.enableTutorial)
            {
                Build(new CoreSpanTutorialTaskBuilder());
                return;
            }

            switch (TaskConfig.taskOnlyType)
            {
                case CoreSpanTaskConfig.TaskOnlyType.Practice:
                    Build(new CoreSpanPracticeTaskBuilder());
                    return;
                case CoreSpanTaskConfig.TaskOnlyType.Remedial:
                    Build(new CoreSpanRemedialTaskBuilder());
                    return;
                case CoreSpanTaskConfig.TaskOnlyType.Assessment:
                    Build(new CoreSpanAssessmentTaskBuilder());
                    return;
            }

            if (TaskConfig.enablePractice)
            {
                Build(new CoreSpanPracticeTaskBuilder());
                if (TaskConfig.enableRemedial)
                {
                    Build(new CoreSpanRemedialTaskBuilder());
                }
            }
            Build(new CoreSpanAssessmentTaskBuilder());
        }

        private void Build(CoreSpanBaseTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }

        /// <summary>
        /// The data source creates the datasets of the same phases, from the custom trial strings,
        /// the difficulty algorithm and the sequence type.
        /// </summary>
        private void CreateDataSource()
        {
            DataSource = new CoreSpanDataSource { StimulusSets = ViewElements.stimulusSets };
            DataSource.Configure(new CoreSpanDataSourceConfig
            {
                coreSpanDatasetConfig = new CoreSpanDatasetConfig
                {
                    DifficultyAlgorithm = TaskConfig.difficultyAlgorithm,
                    SequenceType = TaskConfig.sequenceType
                },
                taskOnlyType = TaskConfig.taskOnlyType,
                customTutorialTrials = TaskConfig.customTutorialTrials,
                customPracticeTrials = TaskConfig.customPracticeTrials,
                customRemedialTrials = TaskConfig.customRemedialTrials,
                enableTutorial = TaskConfig.enableTutorial,
                enablePractice = TaskConfig.enablePractice,
                enableRemedial = TaskConfig.enableRemedial
            });
        }
    }
}
