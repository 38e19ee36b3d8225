using NewMuri.Core;
using TaskPattern;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    /// <summary>
    /// Shared builder of the old AX-CPT phases: the cue-probe task on the infinite sequence
    /// algorithm, its mind-wandering trial, the timeline stimulus view, the two-answer response view
    /// and responder, and the "DmccAxCpt" loggers. Subclasses choose the dataset by key, the task
    /// type and the tutorial keys, and set the item configurator in BaseBuilder.
    /// </summary>
    public class DmccAxCptBaseTaskBuilder : CoreTaskBuilder
    {
        protected DmccAxCptTaskConfig _taskConfig => TaskConfig as DmccAxCptTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected DmccAxCptDataSource _dataSource => DataSource as DmccAxCptDataSource;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new DmccAxCptTaskView();
        }

        protected virtual DmccAxCptTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccAxCptTaskViewConfig() { includeProgess = includeProgess };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new DmccAxCptTaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccAxCptStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccAxCptResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccAxCptResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccAxCptTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccAxCptTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccAxCptSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccAxCptAccumulator();
        }

        /// <summary>
        /// No dataset here; each phase chooses one by key.
        /// </summary>
        protected virtual DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return null;
        }

        protected virtual DmccAxCptItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccAxCptItemConfigurator();
        }

        /// <summary>
        /// The item configurator reads the dataset, the phase's stimulus set and the scene's trial
        /// element views (the mind-wandering question).
        /// </summary>
        protected virtual DmccAxCptItemConfiguratorConfig ItemConfiguratorConfig(DmccAxCptDataset dataset)
        {
            return new DmccAxCptItemConfiguratorConfig()
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
                viewElementsProvider = _viewElements.ViewElementsProvider
            };
        }
    }
}
