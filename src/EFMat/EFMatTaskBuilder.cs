using CoreSequence;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Builds one phase (tutorial, practice, remedial, assessment) of an EFMat task. The tasks
    /// builder sets DataSource, a copy of the TaskConfig, the ViewElements and the BuilderConfig;
    /// BuildTask builds from BaseBuilder, which takes every part from the Use* hooks. Subclasses
    /// override the hooks to choose the parts, and BaseBuilder (calling the base first) to set the
    /// algorithm, dataset and item configurator. A hook left alone gives no part. The task intro
    /// hooks name an intro activity for phases that have one; the intro types carry no members, so
    /// nothing is wired from them.
    /// </summary>
    public class EFMatTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
        public ITaskBuilderConfig BuilderConfig { get; set; }

        protected ITaskConfig _taskConfig => TaskConfig;
        protected ITaskViewElements _viewElements => ViewElements;
        protected ITaskDataSource _dataSource => DataSource;

        public virtual GeneralTask BuildTask()
        {
            return BaseBuilder().Build(BuilderConfig);
        }

        protected virtual GeneralTaskBuilder BaseBuilder()
        {
            ITaskTimingConfig timingConfig = (TaskConfig as ITaskTimingConfigSource)?.TimingConfig;

            return new GeneralTaskBuilder()
                .SetTask(UseTask())
                .SetTaskConfig(TaskConfig)
                .SetTaskView(UseTaskView(), UseTaskViewElements())
                .SetTrial(UseTrial())
                .SetStimulusView(UseStimulusView(), UseStimulusViewElements())
                .SetResponseView(UseResponseView(), UseResponseViewElements())
                .SetResponder(UseResponder())
                .SetResponderConfig(UseResponderConfig(timingConfig))
                .SetTrialSequenceRunner(UseTrialSequenceController())
                .SetTrialLogger(UseTrialLogger())
                .SetSummaryLogger(UseSummaryLogger())
                .SetAccumulator(UseAccumulator())
                .SetItemConfigurator(UseItemConfigurator())
                .SetItemConfiguratorConfig(UseTaskItemConfiguratorConfig());
        }

        #region Parts
        protected virtual GeneralTask UseTask() => null;
        protected virtual GeneralTaskView UseTaskView() => null;
        protected virtual ITaskViewElements UseTaskViewElements() => null;
        protected virtual GeneralTaskTrial UseTrial() => null;
        protected virtual GeneralTrialSequenceController UseTrialSequenceController() => null;
        protected virtual GeneralTaskView UseStimulusView() => null;
        protected virtual ITaskViewElements UseStimulusViewElements() => null;
        protected virtual GeneralTaskResponder UseResponder() => null;
        protected virtual GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) => null;
        protected virtual GeneralTaskResponseView UseResponseView() => null;
        protected virtual ITaskViewElements UseResponseViewElements() => null;
        protected virtual GeneralTaskTrialLogger UseTrialLogger() => null;
        protected virtual GeneralTaskSummaryLogger UseSummaryLogger() => null;
        protected virtual GeneralTaskAccumulator UseAccumulator() => null;
        protected virtual ITaskItemConfigurator UseItemConfigurator() => null;
        protected virtual ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() => null;
        protected virtual ITaskActivity UseTaskIntro() => null;
        protected virtual ITaskActivityConfig UseTaskIntroConfig() => null;
        protected virtual ITaskView UseTaskIntroView() => null;
        protected virtual ITaskViewElements UseTaskIntroViewElements() => null;
        #endregion

        /// <summary>
        /// Trial indexes 0, 1, 2... until the item configurator or the dataset runs out.
        /// </summary>
        protected InfiniteSequenceAlgorithm UseInfiniteSequenceAlgorithm()
        {
            return new InfiniteSequenceAlgorithm();
        }
    }
}
