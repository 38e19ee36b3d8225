/*
 * Assembles a match-to-sample phase for the core builder: BaseBuilder stores the data source and
 * the subclass's dataset on the phase's config, then lets the core builder run and gives it the
 * infinite sequence algorithm and a fresh task view config. The Use overrides hand in the
 * match-to-sample task, trial, views, loggers and accumulator, with all view elements read from
 * the scene's TaskElements. The item configurator gets the dataset and timing from that same
 * config, so it sees whatever BaseBuilder stored there.
 */
using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Shared builder of the match-to-sample phases: the task, views, loggers and accumulator over
    /// the infinite sequence algorithm; each phase names its dataset (UseDataset) and may swap the
    /// trial sequence or the response view.
    /// </summary>
    public abstract class MatchToSampleBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// TaskConfig must be a MatchToSampleTaskConfig; any other type gives null here, and
        /// BaseBuilder then fails on its first line.
        /// </summary>
        protected MatchToSampleTaskConfig _taskConfig => TaskConfig as MatchToSampleTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;

        protected abstract MatchToSampleDataset UseDataset(MatchToSampleDataSource dataSource);

        /// <summary>
        /// The phase's dataset is put on its copy of the task config before the builder takes it.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.dataSource = DataSource as MatchToSampleDataSource;
            // The data source is stored first because UseDataset reads it; an unknown dataset key
            // is logged by DatasetWithKey and comes back as null.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            builder.SetTaskViewConfig(new MatchToSampleTaskViewConfig());
            return builder;
        }

        protected override GeneralTask UseTask() => new MatchToSampleTask();
        protected override GeneralTaskView UseTaskView() => new MatchToSampleTaskView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.TaskElements;
        protected override GeneralTaskTrial UseTrial() => new MatchToSampleTaskTrial();
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new MatchToSampleTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => new MatchToSampleStimulusView();
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.TaskElements.StimulusViewElements;
        protected override GeneralTaskResponseView UseResponseView() => new MatchToSampleResponseView();
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.TaskElements.ResponseViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new MatchToSampleTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new MatchToSampleSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new MatchToSampleAccumulator();
        protected override ITaskItemConfigurator UseItemConfigurator() => new MatchToSampleItemConfigurator();

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            // A timing config of any other type becomes null through the as cast.
            return new MatchToSampleItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                timingConfig = _taskConfig.TimingConfig as MatchToSampleTimingConfig
            };
        }
    }
}
