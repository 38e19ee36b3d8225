/*
 * Supplies the LanneVo parts of a core task build. Most Use... overrides return a new LanneVo
 * instance (task, views, responder, trial, loggers, accumulator) or pass along view elements and
 * configs already held by the builder. BaseBuilder adds an infinite-sequence algorithm to the core
 * build. The three underscore properties recast TaskConfig, ViewElements and DataSource on every
 * read, so they only work after the tasks provider has assigned those. The dataset and
 * item-configurator hooks return null or plain defaults here, and the subclasses supply the real
 * ones.
 */
using NewMuri.Core;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using CoreTP;
using NewMuri;
using NewLanneVo;
using JALVOTIA.Core;

namespace LanneVo
{
    public class LanneVoBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// The `as` cast gives null when TaskConfig is some other config type.
        /// </summary>
        protected LanneVoTaskConfig _taskConfig { get { return TaskConfig as LanneVoTaskConfig; } }
        protected CoreTaskControllerViewElements _viewElements { get { return ViewElements as CoreTaskControllerViewElements; } }
        protected LanneVoDataSource _dataSource { get { return DataSource as LanneVoDataSource; } }

        // ----------------------------------------------------------------------
        // ITaskBuilderSource
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // Every LanneVo build starts from this algorithm. The practice builder only adds an
            // algorithm config sized to its dataset.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask() { return new LanneVoTask(); }
        protected override GeneralTaskView UseTaskView() { return new LanneVoTaskView(); }
        /// <summary>
        /// With the default argument, progress stays off; the practice builder calls it that way.
        /// </summary>
        protected virtual LanneVoTaskViewConfig UseTaskViewConfig(bool includeProgess = false) { return new LanneVoTaskViewConfig { includeProgess = includeProgess }; }
        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.TaskElements; }
        protected override GeneralTaskTrial UseTrial()
        {
            LanneVoTaskTrial trial = new LanneVoTaskTrial();
            // Each trial gets the compressed config from the task config this builder was given.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
        }

        // The folder holds no task: NewLanneVo's task runs each trial through its trial sequence.
        protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null) { return new LanneVoTaskTrialConfig { timingConfig = timingConfig as LanneVoTimingConfig }; }
        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController() { return new LanneVoTrialSequenceController(); }
        protected override GeneralTaskView UseStimulusView() { return new LanneVoStimulusView(); }
        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.TaskElements.StimulusViewElements; }
        protected override GeneralTaskResponder UseResponder() { return new LanneVoResponder(); }
        protected override GeneralTaskResponseView UseResponseView() { return new LanneVoResponseView(); }
        /// <summary>
        /// The timing config is cast with `as`, so a non-LanneVo timing config arrives as null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) {
            return new LanneVoResponderConfig { timingConfig = timingConfig as LanneVoTimingConfig };
        }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.TaskElements.ResponseViewElements; }
        protected override ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null)
        {
            // Wraps the passed keyboard config as the input object of a new keyboard input config
            // rather than returning it directly.
            return new NewGeneralTaskResponseKeyboardInputConfig { keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput };
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta() { return _taskConfig.LoggingMeta; }
        protected override ICoreTaskLogger UseTaskLogger() { return new LanneVoTaskLogger(); }
        protected override GeneralTaskTrialLogger UseTrialLogger() { return new LanneVoTrialLogger(); }
        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new LanneVoSummaryLogger(); }
        protected override GeneralTaskAccumulator UseAccumulator() { return new LanneVoAccumulator(); }

        // -----------------------------------------------------------------------
        // Concrete classes should implement this
        protected virtual LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return null; }
        // ITaskBuilderSource
        // ----------------------------------------------------------------------

        // ----------------------------------------------------------------------
        // ItemConfigurator
        protected override ITaskItemConfigurator UseItemConfigurator() { return null; }
        /// <summary>
        /// The generic item-configurator hooks return null. The assessment builder installs the
        /// configurator itself through ItemConfiguratorWithKey and ItemConfiguratorConfig.
        /// </summary>
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() { return null; }
        /// <summary>
        /// stimTypeKey is not used here; every key yields a new default configurator.
        /// </summary>
        protected virtual LanneVoItemConfigurator ItemConfiguratorWithKey(string stimTypeKey) { return new LanneVoItemConfigurator(); }
        protected virtual LanneVoItemConfiguratorConfig ItemConfiguratorConfig(LanneVoDataset dataset)
        {
            // Reads _taskConfig.stimulusSet, so the stimulus set must be assigned before this is
            // called, as the assessment builder does.
            return new LanneVoItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }
        // ItemConfigurator
        // ----------------------------------------------------------------------
    }
}
