/*
 * Assembles one MART task by plugging MART-specific pieces into the generic BaseTaskBuilder: the
 * task, trial sequence controller, stimulus and response views with their view elements, trial and
 * summary loggers, accumulator and item configurator. BuildTask first loads the "default" dataset
 * from the data source into the task config. It then sets an infinite sequence algorithm,
 * responder timing and the item configurator on the base builder before building. DataSource,
 * TaskConfig and ViewElements must be assigned before BuildTask is called, as MARTTaskProvider
 * does.
 */
using TaskPattern;
using CoreSequence;

namespace SOM.MART
{
    /// <summary>
    /// MART task builder.
    /// </summary>
    public class MARTTaskBuilder : BaseTaskBuilder
    {
        /// <summary>
        /// These three views cast with as, so a config, view-elements or data-source object of
        /// another type yields null and fails only where it is first used.
        /// </summary>
        protected MARTTaskConfig _taskConfig => TaskConfig as MARTTaskConfig;
        private MARTTaskControllerViewElements _viewElements => ViewElements as MARTTaskControllerViewElements;
        private MARTTaskDataSource _dataSource => DataSource as MARTTaskDataSource;

        // Stage the generic pieces of the TaskController
        public override ITask BuildTask()
        {
            // Stored on the config first because the item configurator config below is built from
            // _taskConfig.Dataset.
            _taskConfig.Dataset = UseDataset(_dataSource);

            var builder = BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            // Null when the config does not implement ITaskTimingConfigSource, and that null is
            // then passed to UseResponderConfig.
            var timingConfig = (TaskConfig as ITaskTimingConfigSource)?.TimingConfig;
            builder.SetResponderConfig(UseResponderConfig(timingConfig));
            builder.SetItemConfigurator(UseItemConfigurator());
            builder.SetItemConfiguratorConfig(UseTaskItemConfiguratorConfig(_taskConfig.Dataset));

            return builder.Build(BuilderConfig);
        }

        protected override GeneralTask UseTask()
        {
            return new MARTTask();
        }

        private MARTTaskDataset UseDataset(MARTTaskDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new MARTTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MARTTaskStimulusViewAdapter();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.taskViewElements.stimulusViewElements;
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MARTTaskResponseViewAdapter();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.taskViewElements.responseViewElements;
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new MARTTaskTrialLogger(_taskConfig.LoggingMeta);
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new MARTTaskSummaryLogger(_taskConfig.LoggingMeta);
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new MARTTaskAccumulator();
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return new MARTTaskItemConfigurator();
        }

        /// <summary>
        /// A missing dataset, or one that is not a MARTTaskDataset, leaves the dataset field null.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig(ITaskDataset dataset = null)
        {
            return new MARTTaskItemConfiguratorConfig()
            {
                dataset = dataset as MARTTaskDataset
            };
        }
    }
}
