/*
 * Provides the shared factory methods behind every UFOV task builder. BaseBuilder extends the
 * EFMat builder with an infinite-sequence algorithm. The Use* overrides supply the UFOV task,
 * views, trial, responder, loggers and accumulator. Dataset, view-element and configurator hooks
 * return null here, so subclasses such as the assessment builder must override them and fill the
 * builder in. The typed properties re-expose the inherited configuration through `as` casts.
 */
namespace Ufov
{
    /// <summary>
    /// Base UFOV builder, providing common methods for all UFOV builders.
    /// </summary>
    public class UfovBaseTaskBuilder : EFMat.EFMatTaskBuilder
    {
        /// <summary>
        /// The `as` cast yields null when TaskConfig is not a UfovTaskConfig, and later member
        /// access on it would then throw.
        /// </summary>
        protected UfovTaskConfig _taskConfig
        {
            get { return TaskConfig as UfovTaskConfig; }
        }

        protected UfovTaskControllerViewElements _viewElements
        {
            get { return ViewElements as UfovTaskControllerViewElements; }
        }

        protected UfovDataSource _dataSource
        {
            get { return DataSource as UfovDataSource; }
        }

        protected override TaskPattern.GeneralTaskBuilder BaseBuilder()
        {
            TaskPattern.GeneralTaskBuilder builder = base.BaseBuilder();

            // Subclasses call this first and then add their config and configurator on top.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            
            return builder;
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new UfovTask();
        }

        protected override TaskPattern.GeneralTaskView UseTaskView()
        {
            return new UfovTaskView();
        }

        protected virtual TaskPattern.ITaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new UfovTaskViewConfig();
        }

        /// <summary>
        /// Returns null so that each concrete builder chooses which part of the controller view
        /// elements it uses.
        /// </summary>
        protected override TaskPattern.ITaskViewElements UseTaskViewElements()
        {
            return null;
        }

        protected override TaskPattern.GeneralTaskTrial UseTrial()
        {
            return new UfovTaskTrial();
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            return new UfovStimulusView();
        }

        protected override TaskPattern.ITaskViewElements UseStimulusViewElements()
        {
            return null;
        }

        protected override TaskPattern.GeneralTaskResponder UseResponder()
        {
            return new UfovResponder();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new UfovResponseView();
        }

        /// <summary>
        /// The timing config is cast with `as`, so a timing config of any other type, or the
        /// default null, leaves timingConfig null.
        /// </summary>
        protected override TaskPattern.GeneralTaskResponderConfig UseResponderConfig(TaskPattern.ITaskTimingConfig timingConfig = null)
        {
            return new UfovResponderConfig
            {
                timingConfig = timingConfig as UfovTimingConfig
            };
        }

        protected override TaskPattern.ITaskViewElements UseResponseViewElements()
        {
            return null;
        }

        protected override TaskPattern.GeneralTaskTrialLogger UseTrialLogger()
        {
            return new UfovTrialLogger();
        }

        protected override TaskPattern.GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new UfovSummaryLogger();
        }

        protected override TaskPattern.GeneralTaskAccumulator UseAccumulator()
        {
            return new UfovAccumulator();
        }

        /// <summary>
        /// No dataset is chosen here; each concrete builder picks its dataset key from the data
        /// source.
        /// </summary>
        protected virtual UfovDataset UseDataset(UfovDataSource dataSource)
        {
            return null;
        }

        protected override TaskPattern.ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override TaskPattern.ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        protected virtual UfovItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new UfovItemConfigurator();
        }

        /// <summary>
        /// Copies the per-item settings out of the task config, so the item configurator reads
        /// durations, sizing, button opacities and practice flags from one object. For example, a
        /// fixationDuration source holding 500 reaches items unchanged.
        /// </summary>
        protected virtual UfovItemConfiguratorConfig ItemConfiguratorConfig(UfovDataset dataset, UfovStimulusSet stimulusSet)
        {
            
            return new UfovItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = stimulusSet,
                fixationDuration = _taskConfig.fixationDuration,
                maskDuration = _taskConfig.maskDuration,
                sizingConfig = _taskConfig.sizingConfig,
                enabledButtonOpacity = _taskConfig.enabledButtonOpacity,
                disabledButtonOpacity = _taskConfig.disabledButtonOpacity,
                enableFacePractice = _taskConfig.enableFacePractice,
                enableStarPractice = _taskConfig.enableStarPractice
            };
        }

        /// <summary>
        /// Returns null when the view elements or their stimulus set list are missing, instead of
        /// throwing.
        /// </summary>
        protected virtual UfovStimulusSet UseStimulusSet(string stimulusSetKey)
        {
            if (_viewElements == null)
                return null;
            if (_viewElements.stimulusSets == null)
                return null;
            UfovStimulusSet s = null;
            // A linear search that keeps the first set whose key matches; later sets with the same
            // key are ignored, and null is returned when none match.
            for (int i = 0; i < _viewElements.stimulusSets.Count; i++)
            {
                if (_viewElements.stimulusSets[i].key == stimulusSetKey)
                {
                    s = _viewElements.stimulusSets[i];
                    break;
                }
            }
            return s;
        }
    }
}
