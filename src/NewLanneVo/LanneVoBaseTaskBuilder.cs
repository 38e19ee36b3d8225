/*
 * Maps each CoreTaskBuilder factory hook to its LanneVo counterpart: task, views, trial,
 * responder, loggers and accumulator. BaseBuilder adds the infinite sequence algorithm on top of
 * the core setup. The item configurator hooks of the core builder return null here. Subclasses
 * instead feed the core builder through UseDataset, ItemConfiguratorWithKey and
 * ItemConfiguratorConfig. The three typed properties read the values the tasks provider sets on
 * each builder before BuildTask, so they are only valid after that point.
 */
using Algorithm.ItemSelector;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    public class LanneVoBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// The as casts give null when the assigned object is not of the LanneVo type, and any
        /// later member access then throws.
        /// </summary>
        protected LanneVoTaskConfig _taskConfig { get => TaskConfig as LanneVoTaskConfig; }
        protected CoreTaskControllerViewElements _viewElements { get => ViewElements as CoreTaskControllerViewElements; }
        protected LanneVoDataSource _dataSource { get => DataSource as LanneVoDataSource; }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base .BaseBuilder();
            // Every LanneVo builder starts from the infinite sequence algorithm. The practice
            // builder adds an algorithm config sized to its dataset.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new LanneVoTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new LanneVoTaskView();
        }

        /// <summary>
        /// Progress display is off unless a caller passes true; the practice builder calls it with
        /// the default.
        /// </summary>
        protected virtual LanneVoTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new LanneVoTaskViewConfig
            {
                includeProgess = includeProgess,
            };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            var trial = new LanneVoTaskTrial();
            // Each trial gets the compressed config from the task config, so it must be set on the
            // config before BuildTask.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
        }

        /// <summary>
        /// The as cast leaves timingConfig null if the given timing config is not a
        /// LanneVoTimingConfig.
        /// </summary>
        protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null)
        {
            return new LanneVoTaskTrialConfig
            {
                timingConfig = timingConfig as LanneVoTimingConfig,
            };
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new LanneVoTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new LanneVoStimulusView();

        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder  UseResponder()
        {
            return new LanneVoResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new LanneVoResponseView();
        }

        /// <summary>
        /// Like the trial config, a timing config of another type ends up as null here.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new LanneVoResponderConfig
            {
                timingConfig = timingConfig as LanneVoTimingConfig,
            };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override NewMuri.Core.ICoreTaskLoggingMeta UseLoggingMeta()
        {
            // The logging metadata comes straight from the per-builder task config.
            return _taskConfig.LoggingMeta;
        }

        protected override NewMuri.Core.ICoreTaskLogger UseTaskLogger()
        {
            return new LanneVoTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new LanneVoTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new LanneVoSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new LanneVoAccumulator();
        }

        //==========================================================
        //  <Item Configurator
        //==========================================================
        protected virtual LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            // Base returns no dataset; each concrete builder overrides this with a DatasetWithKey
            // lookup.
            return null;
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            // Returns null here; the item configurator is set in a subclass's BaseBuilder through
            // SetItemConfigurator instead.
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        //==========================================================

        protected virtual LanneVoItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // The stimTypeKey argument is not used here; every call returns a fresh configurator.
            return new LanneVoItemConfigurator();
        }

        /// <summary>
        /// Reads _taskConfig.stimulusSet, so the caller must store the stimulus set before calling
        /// this.
        /// </summary>
        protected virtual LanneVoItemConfiguratorConfig ItemConfiguratorConfig(LanneVoDataset dataset)
        {
            return new LanneVoItemConfiguratorConfig
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }
        //==========================================================
        //  </Item Configurator
        //==========================================================
    }
}
