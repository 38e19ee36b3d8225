using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Shared builder of the Chegss phases: the Chegss task, views, loggers and accumulator over
    /// the infinite sequence algorithm; each phase names its dataset (UseDataset) and may swap the
    /// trial sequence or the response view.
    /// </summary>
    public abstract class ChegssBaseTaskBuilder : CoreTaskBuilder
    {
        protected ChegssTaskConfig _taskConfig => TaskConfig as ChegssTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;

        protected abstract ChegssDataset UseDataset(ChegssDataSource dataSource);

        /// <summary>
        /// The phase's dataset is put on its copy of the task config before the builder takes it.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.dataSource = DataSource as ChegssDataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            builder.SetTaskViewConfig(new ChegssTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask() => new ChegssTask();
        protected override GeneralTaskView UseTaskView() => new ChegssTaskView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.TaskElements;
        protected override GeneralTaskTrial UseTrial() => new ChegssTaskTrial();
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new ChegssTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => new ChegssStimulusView();
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.TaskElements.StimulusViewElements;
        protected override GeneralTaskResponseView UseResponseView() => new ChegssResponseView();
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.TaskElements.ResponseViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new ChegssTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new ChegssSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new ChegssAccumulator();
        protected override ITaskItemConfigurator UseItemConfigurator() => new ChegssItemConfigurator();

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return new ChegssItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig
            };
        }
    }
}
