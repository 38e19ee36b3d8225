using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// Builds one task from parts its subclass chooses. The provider sets DataSource, a copy of
    /// the TaskConfig, the ViewElements and the BuilderConfig; the subclass's BuildTask starts
    /// from BaseBuilder, which takes the task, the trial sequence controller, the views, the
    /// loggers and the accumulator from the Use* hooks, and adds the algorithm, responder and item
    /// configurator itself. A hook left alone gives no part.
    /// </summary>
    public abstract class BaseTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
        public ITaskBuilderConfig BuilderConfig { get; set; }

        public abstract ITask BuildTask();

        protected virtual GeneralTaskBuilder BaseBuilder()
        {
            return new GeneralTaskBuilder()
                .SetTask(UseTask())
                .SetTaskConfig(TaskConfig)
                .SetTrialSequenceRunner(UseTrialSequenceController())
                .SetStimulusView(UseStimulusView(), UseStimulusViewElements())
                .SetResponseView(UseResponseView(), UseResponseViewElements())
                .SetTrialLogger(UseTrialLogger())
                .SetSummaryLogger(UseSummaryLogger())
                .SetAccumulator(UseAccumulator());
        }

        #region Parts
        protected virtual GeneralTask UseTask() => null;

        protected virtual GeneralTrialSequenceController UseTrialSequenceController() => null;

        protected virtual GeneralTaskView UseStimulusView() => null;

        protected virtual ITaskViewElements UseStimulusViewElements() => null;

        protected virtual GeneralTaskResponseView UseResponseView() => null;

        protected virtual ITaskViewElements UseResponseViewElements() => null;

        protected virtual GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) => null;

        protected virtual GeneralTaskTrialLogger UseTrialLogger() => null;

        protected virtual GeneralTaskSummaryLogger UseSummaryLogger() => null;

        protected virtual GeneralTaskAccumulator UseAccumulator() => null;

        protected virtual ITaskItemConfigurator UseItemConfigurator() => null;

        protected virtual ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig(ITaskDataset dataset = null) => null;
        #endregion

        /// <summary>
        /// Trial indexes 0, 1, 2... until the item configurator runs out of trials.
        /// </summary>
        protected InfiniteSequenceAlgorithm UseInfiniteSequenceAlgorithm()
        {
            return new InfiniteSequenceAlgorithm();
        }
    }
}
