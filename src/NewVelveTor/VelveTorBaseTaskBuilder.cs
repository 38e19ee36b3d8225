/*
 * Supplies the VelveTor form of each component that CoreTaskBuilder asks for: task, views, trial,
 * trial config, sequence controller, responder, loggers and accumulator, each as a new instance
 * per call. BaseBuilder adds an infinite sequence algorithm on top of the core setup. The dataset,
 * item configurator and its config default to null here and are provided by subclasses such as the
 * assessment builder. The typed accessors read TaskConfig, ViewElements and DataSource with as, so
 * they return null when those hold another type.
 */
using CoreSequence;
using CoreTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorBaseTaskBuilder : CoreTaskBuilder
    {
        protected VelveTorTaskConfig _taskConfig
        {
            get => TaskConfig as VelveTorTaskConfig;
        }

        protected CoreTaskControllerViewElements _viewElements
        {
            get => ViewElements as CoreTaskControllerViewElements;
        }

        protected VelveTorDataSource _dataSource
        {
            get => DataSource as VelveTorDataSource;
        }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // Subclasses call this first and then add to it; the practice builder, for example,
            // later sets an algorithm config sized to its dataset.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new VelveTorTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new VelveTorTaskView();
        }

        /// <summary>
        /// includeProgess is false unless a caller passes true; the practice builder calls this
        /// with no argument.
        /// </summary>
        protected virtual VelveTorTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new VelveTorTaskViewConfig
            {
                includeProgess = includeProgess
            };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            // The task, stimulus and response views all take their elements from
            // _viewElements.TaskElements, so ViewElements must be set before the build.
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            var trial = new VelveTorTaskTrial();
            // Every trial receives the task config's CompressedConfig.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
        }

        protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null)
        {
            // The as cast gives a null timingConfig when the default null is passed or when the
            // value is not a VelveTorTimingConfig.
            return new VelveTorTaskTrialConfig
            {
                timingConfig = timingConfig as VelveTorTimingConfig
            };
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new VelveTorTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            
            return new VelveTorStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new VelveTorResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new VelveTorResponseView();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            // As with the trial config, a timing config of another type becomes null here.
            return new VelveTorResponderConfig
            {
                timingConfig = timingConfig as VelveTorTimingConfig
            };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            // Logging meta is taken from the task config, not created here.
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new VelveTorTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new VelveTorTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new VelveTorSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new VelveTorAccumulator();
        }

        protected virtual VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            // Null here. Subclasses return a dataset by key, and the assessment builder stores
            // that dataset on the task config.
            return null;
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            // Null here. The assessment builder instead sets a configurator on the builder through
            // ItemConfiguratorWithKey.
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        protected virtual VelveTorItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // Returns a new configurator on each call; subclasses may override it.
            return new VelveTorItemConfigurator();
        }

        protected virtual VelveTorItemConfiguratorConfig ItemConfiguratorConfig(VelveTorDataset dataset)
        {
            // Pairs the given dataset with the stimulus set already on the task config, so
            // stimulusSet must be assigned before this is called.
            return new VelveTorItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
