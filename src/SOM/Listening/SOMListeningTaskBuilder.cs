/*
 * The Listening task is built with the shared base builder: the dataset is loaded, a sequence
 * algorithm and item configurator are chosen, and the SOM views, loggers and accumulator are
 * plugged in. BuildTask must run after DataSource, TaskConfig and ViewElements are set.
 */
using CoreSequence;
using SOM.Core;
using SOM.SMET;
using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// Builds the Listening task: its trials from the "default" dataset, each a sequence whose
    /// answer (Continue) comes from the game scene through the SOM response view.
    /// </summary>
    public class SOMListeningTaskBuilder : BaseTaskBuilder
    {
        /// <summary>
        /// Through "as", a config of another type gives null, and BuildTask then throws on its
        /// first use.
        /// </summary>
        protected SOMListeningTaskConfig _taskConfig => TaskConfig as SOMListeningTaskConfig;
        private SOMListeningTaskControllerViewElements _viewElements => ViewElements as SOMListeningTaskControllerViewElements;

        public override ITask BuildTask()
        {
            // Stored on the task config so the item configurator and the task read the same
            // dataset.
            _taskConfig.Dataset = ((SOMListeningTaskDataSource)DataSource).DatasetWithKey("default");

            var builder = BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            builder.SetItemConfigurator(new SOMListeningTaskItemConfigurator());
            builder.SetItemConfiguratorConfig(new SomTaskItemConfiguratorConfig { dataset = _taskConfig.Dataset });
            return builder.Build(BuilderConfig);
        }

        protected override GeneralTask UseTask() => new SOMListeningTask();

        protected override GeneralTrialSequenceController UseTrialSequenceController() => new SOMListeningTrialSequenceController();

        protected override GeneralTaskView UseStimulusView() => new SOMListeningTaskStimulusViewAdapter();

        /// <summary>
        /// Both views take their elements from the one Listening view-elements object.
        /// </summary>
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.taskViewElements.stimulusViewElements;

        protected override GeneralTaskResponseView UseResponseView() => new SMETTaskResponseViewAdapter();

        protected override ITaskViewElements UseResponseViewElements() => _viewElements.taskViewElements.responseViewElements;

        protected override GeneralTaskTrialLogger UseTrialLogger() => new SOMListeningTaskTrialLogger(_taskConfig.LoggingMeta);

        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new SOMListeningTaskSummaryLogger(_taskConfig.LoggingMeta);

        protected override GeneralTaskAccumulator UseAccumulator() => new SOMListeningTaskAccumulator();
    }
}
