/*
 * Builds the SMET task. BuildTask stores the "default" dataset on the task config first, because
 * the item configurator config and the task read it from there. It then sets the infinite sequence
 * algorithm and the item configurator and builds. The Use* overrides hand the base builder its
 * task, sequence controller, views, loggers and accumulator, and subclasses replace single ones.
 */
using CoreSequence;
using SOM.Core;
using TaskPattern;

namespace SOM.SMET
{
    /// <summary>
    /// Builds the SMET task: its trials from the "default" dataset, one after another until they
    /// run out, each a sequence whose answer comes from the game scene.
    /// </summary>
    public class SMETTaskBuilder : BaseTaskBuilder
    {
        protected SMETTaskConfig _taskConfig => TaskConfig as SMETTaskConfig;
        private SMETTaskControllerViewElements _viewElements => ViewElements as SMETTaskControllerViewElements;

        public override ITask BuildTask()
        {
            // Throws if DataSource is not a SMETTaskDataSource.
            _taskConfig.Dataset = ((SMETTaskDataSource)DataSource).DatasetWithKey("default");

            var builder = BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            builder.SetItemConfigurator(new SMETTaskItemConfigurator());
            builder.SetItemConfiguratorConfig(new SomTaskItemConfiguratorConfig { dataset = _taskConfig.Dataset });
            return builder.Build(BuilderConfig);
        }

        protected override GeneralTask UseTask() => new SMETTask();

        /// <summary>
        /// Overridden by the tutorial builder; the other parts stay the same.
        /// </summary>
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new SMETTrialSequenceController();

        protected override GeneralTaskView UseStimulusView() => new SMETTaskStimulusViewAdapter();

        /// <summary>
        /// Both view-element lookups read the controller's view elements, cast with 'as', so
        /// another type gives null and throws here.
        /// </summary>
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.taskViewElements.stimulusViewElements;

        protected override GeneralTaskResponseView UseResponseView() => new SMETTaskResponseViewAdapter();

        protected override ITaskViewElements UseResponseViewElements() => _viewElements.taskViewElements.responseViewElements;

        protected override GeneralTaskTrialLogger UseTrialLogger() => new SMETTaskTrialLogger(_taskConfig.LoggingMeta);

        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new SMETTaskSummaryLogger(_taskConfig.LoggingMeta);

        protected override GeneralTaskAccumulator UseAccumulator() => new SMETTaskAccumulator();
    }
}
