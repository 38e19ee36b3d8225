using NewMuri.Core;
using NewMuriHub;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Shared base for the Back2 phase builders: the Back2 task, the hub's task view, the Back2
    /// stimulus and response views, responder and loggers on the infinite sequence algorithm. Phase
    /// builders choose the dataset (UseDataset) and set the item configurator in BaseBuilder.
    /// </summary>
    public class Back2BaseTaskBuilder : CoreTaskBuilder
    {
        protected Back2TaskConfig _taskConfig => TaskConfig as Back2TaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected Back2DataSource _dataSource => DataSource as Back2DataSource;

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
            return new Back2Task();
        }

        /// <summary>
        /// The hub's task view: it shows the task screen's container while the phase runs.
        /// </summary>
        protected override GeneralTaskView UseTaskView()
        {
            return new MuriHubTaskView();
        }

        protected virtual ITaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new MuriHubTaskViewConfig
            {
                includeProgess = includeProgess
            };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new Back2StimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new Back2Responder();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new Back2ResponderConfig
            {
                timingConfig = timingConfig as Back2TimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new Back2ResponseView();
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
            return new Back2TaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new Back2TrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new Back2SummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new Back2Accumulator();
        }

        /// <summary>
        /// The base has no dataset; each phase builder picks one by key.
        /// </summary>
        protected virtual Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// The key is ignored; every call gives a new configurator.
        /// </summary>
        protected virtual Back2ItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new Back2ItemConfigurator();
        }

        /// <summary>
        /// Pairs the dataset with the stimulus set already placed in the task config.
        /// </summary>
        protected virtual Back2ItemConfiguratorConfig ItemConfiguratorConfig(Back2Dataset dataset)
        {
            return new Back2ItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
