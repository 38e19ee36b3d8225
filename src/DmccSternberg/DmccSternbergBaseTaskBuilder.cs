using NewMuri.Core;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// Shared base for the Sternberg phase builders: the Sternberg task, stimulus and response
    /// views, responder and loggers on the infinite sequence algorithm. Phase builders choose the
    /// dataset (UseDataset) and set the item configurator in BaseBuilder.
    /// </summary>
    public class DmccSternbergBaseTaskBuilder : CoreTaskBuilder
    {
        protected DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected DmccSternbergDataSource _dataSource => DataSource as DmccSternbergDataSource;

        /// <summary>
        /// Every phase starts on the infinite sequence algorithm; practice and remedial then limit
        /// its length.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccSternbergTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccSternbergStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccSternbergResponder();
        }

        /// <summary>
        /// The cast gives null timing when the timing config is not the Sternberg one, and the
        /// responder then times out after its fallback.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new DmccSternbergResponderConfig
            {
                timingConfig = timingConfig as DmccSternbergTimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccSternbergResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccSternbergTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccSternbergTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccSternbergSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccSternbergAccumulator();
        }

        /// <summary>
        /// The base has no dataset; each phase builder picks one by key.
        /// </summary>
        protected virtual DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// The key is ignored; every call gives a new configurator.
        /// </summary>
        protected virtual DmccSternbergItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccSternbergItemConfigurator();
        }

        /// <summary>
        /// Pairs the dataset with the stimulus set already placed in the task config.
        /// </summary>
        protected virtual DmccSternbergItemConfiguratorConfig ItemConfiguratorConfig(DmccSternbergDataset dataset)
        {
            return new DmccSternbergItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
