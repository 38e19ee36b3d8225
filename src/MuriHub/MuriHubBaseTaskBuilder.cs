using NewMuri.Core;
using TaskPattern;

namespace MuriHub
{
    /// <summary>
    /// Shared base for the old hub's phase builders: the old hub's task, views, responder and task
    /// logger, on the infinite sequence algorithm and without instruction screens. Phase builders choose the
    /// dataset (UseDataset) and set the item configurator in BaseBuilder.
    /// </summary>
    public class MuriHubBaseTaskBuilder : CoreTaskBuilder
    {
        protected MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected MuriHubDataSource _dataSource => DataSource as MuriHubDataSource;

        /// <summary>
        /// Trials run until the item configurator has no more.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new MuriHubTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new MuriHubTaskView();
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new MuriHubTaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriHubStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new MuriHubResponder();
        }

        /// <summary>
        /// The cast gives null timing when the timing config is not the hub's, and the responder then
        /// times out after its fallback.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new MuriHubResponderConfig
            {
                timingConfig = timingConfig as MuriHubTimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriHubResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new MuriHubTaskLogger();
        }

        /// <summary>
        /// The base has no dataset; each phase builder picks one by key.
        /// </summary>
        protected virtual MuriHubDataset UseDataset(MuriHubDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// The key is ignored; every call gives a new configurator.
        /// </summary>
        protected virtual MuriHubItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new MuriHubItemConfigurator();
        }

        /// <summary>
        /// Pairs the dataset with the stimulus set already placed in the task config.
        /// </summary>
        protected virtual MuriHubItemConfiguratorConfig ItemConfiguratorConfig(MuriHubDataset dataset)
        {
            return new MuriHubItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
