using CoreSequence;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// Builds one GoNoGo round from the shared data source: the task screen, the response view and
    /// responder, the item configurator on the round's dataset, the trial and summary loggers and
    /// the accumulator. Round builders choose the task class and the dataset; a tutorial builder
    /// hands the trials to a sequence controller instead of the responder.
    /// </summary>
    public class GoNoGoTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public GoNoGoTaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
        public GoNoGoTaskBuilderConfig BuilderConfig { get; set; }

        protected GoNoGoTaskControllerViewElements _viewElements => ViewElements as GoNoGoTaskControllerViewElements;
        protected GoNoGoTaskDataSource _dataSource => DataSource as GoNoGoTaskDataSource;

        public ITask BuildTask()
        {
            GoNoGoTaskViewElements taskViewElements = _viewElements.TaskViewElements;
            return new GeneralTaskBuilder()
                .SetTask(UseTask())
                .SetTaskConfig(TaskConfig)
                .SetTaskView(new GoNoGoTaskView(), taskViewElements)
                .SetTrial(new GoNoGoTaskTrial())
                .SetResponseView(new GoNoGoTaskResponseView(), taskViewElements.responseViewElements)
                .SetResponder(new GoNoGoTaskResponder())
                .SetResponderConfig(new GoNoGoTaskResponderConfig())
                .SetTrialSequenceRunner(UseTrialSequenceController())
                .SetTrialLogger(new GoNoGoTaskTrialLogger(BuilderConfig.StageInfo, BuilderConfig.AssessmentInfo, BuilderConfig.ScriptContext))
                .SetSummaryLogger(new GoNoGoTaskSummaryLogger(BuilderConfig.StageInfo, BuilderConfig.AssessmentInfo, BuilderConfig.ScriptContext, TaskConfig))
                .SetAccumulator(new GoNoGoTaskAccumulator())
                .SetItemConfigurator(new GoNoGoTaskItemConfigurator())
                .SetItemConfiguratorConfig(new GoNoGoTaskItemConfiguratorConfig { Dataset = _dataSource.DatasetWithKey(UseDatasetKey()) })
                .Build(BuilderConfig);
        }

        protected virtual GeneralTask UseTask()
        {
            return new GoNoGoTask();
        }

        protected virtual string UseDatasetKey()
        {
            return "assessment";
        }

        /// <summary>
        /// None: the responder takes the trial's responses.
        /// </summary>
        protected virtual GeneralTrialSequenceController UseTrialSequenceController()
        {
            return null;
        }
    }
}
