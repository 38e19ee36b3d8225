using NewMuri.Core;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Shared base for the multi task's phase builders: the multi task, its task, stimulus and
    /// response views, responder and loggers on the infinite sequence algorithm, with trial
    /// feedback on. Phase builders choose the dataset (UseDataset), set the item configurator in
    /// BaseBuilder, and practice phases turn the feedback off and limit the sequence length.
    /// </summary>
    public class MuriMultiBaseTaskBuilder : CoreTaskBuilder
    {
        protected MuriMultiTaskConfig _taskConfig => TaskConfig as MuriMultiTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected MuriMultiDataSource _dataSource => DataSource as MuriMultiDataSource;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new MuriMultiTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new MuriMultiTaskView();
        }

        protected virtual MuriMultiTaskViewConfig UseTaskViewConfig(bool trialFeedbackEnabled = true)
        {
            return new MuriMultiTaskViewConfig { trialFeedbackEnabled = trialFeedbackEnabled };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriMultiStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new MuriMultiResponder();
        }

        /// <summary>
        /// The responder times out after the timing config's trialTimeoutTime.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new GeneralTaskResponderConfig
            {
                timingConfig = timingConfig as MuriMultiTimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriMultiResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new MuriMultiTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new MuriMultiSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new MuriMultiAccumulator();
        }

        /// <summary>
        /// The base has no dataset; each phase builder picks one by key.
        /// </summary>
        protected virtual MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// The key is ignored; every call gives a new configurator.
        /// </summary>
        protected virtual MuriMultiItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new MuriMultiItemConfigurator();
        }

        /// <summary>
        /// Pairs the dataset with the stimulus set already placed in the task config.
        /// </summary>
        protected virtual MuriMultiItemConfiguratorConfig ItemConfiguratorConfig(MuriMultiDataset dataset)
        {
            return new MuriMultiItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
