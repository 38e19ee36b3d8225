/*
 * Supplies the factory hooks every DalbeVia task builder inherits, returning the DalbeVia task,
 * views, responder, loggers, accumulator and trial objects. Its three properties cast the
 * builder's TaskConfig, ViewElements and DataSource with 'as' on each read, giving null for any
 * other type. BaseBuilder adds an infinite sequence algorithm to the core setup, and subclasses
 * layer stage settings on top. Task, stimulus and response view elements all come from the single
 * TaskElements tree. The generic item-configurator hooks return null; the typed
 * ItemConfiguratorWithKey and ItemConfiguratorConfig are the ones the assessment builder passes to
 * the builder.
 */
using TaskPattern;
using UnityEngine;

using NewMuri.Core;
using CoreTP;
using JALVOTIA.Core;

namespace DalbeVia
{
    public class DalbeViaBaseTaskBuilder : CoreTaskBuilder
    {
        // Prop wrappers
        protected DalbeViaTaskConfig _taskConfig => TaskConfig as DalbeViaTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected DalbeViaDataSource _dataSource => DataSource as DalbeViaDataSource;

        // Task Builder Overrides
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            // An infinite sequence is the default; the practice and remedial builders additionally
            // set a simple sequence config bounded by their trial count.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());

            return builder;
        }
        protected override GeneralTask UseTask()
        {
            return new DalbeViaTask();
        }
        protected override GeneralTaskView UseTaskView()
        {
            return new DalbeViaTaskView();
        }
        /// <summary>
        /// Progress display is off unless a caller passes true.
        /// </summary>
        protected virtual DalbeViaTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DalbeViaTaskViewConfig()
            {
                includeProgess = includeProgess
            };
        }
        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }


        protected override GeneralTaskTrial UseTrial()
        {
            var trial = new DalbeViaTaskTrial();
            // Each trial gets the compressed config from the task config, so every trial from this
            // builder reads the same source.
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DalbeViaStimulusView();
        }
        /// <summary>
        /// The incoming config is cast with 'as', so anything that is not a
        /// NewGeneralTaskResponseKeyboardInput leaves keyboardInputObject null.
        /// </summary>
        protected override ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null)
        {
            return new NewGeneralTaskResponseKeyboardInputConfig()
            {
                keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput,
            };
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }
        protected override GeneralTaskResponder UseResponder()
        {
            return new DalbeViaResponder();
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DalbeViaResponseView();
        }
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            // Likewise the timing config becomes null unless it is a DalbeViaTimingConfig.
            return new DalbeViaResponderConfig()
            {
                timingConfig = timingConfig as DalbeViaTimingConfig
            };
        }
        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            // Logging meta is taken from the task config rather than created here.
            return _taskConfig.LoggingMeta;
        }
        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DalbeViaTaskLogger();
        }
        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DalbeViaTrialLogger();
        }
        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DalbeViaSummaryLogger();
        }
        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DalbeViaAccumulator();
        }
        /// <summary>
        /// Returns null; concrete builders override it to choose a dataset key.
        /// </summary>
        protected virtual DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            return default;
        }
        /// <summary>
        /// These generic hooks return null; DalbeVia builders pass the typed configurator and
        /// config below to SetItemConfigurator and SetItemConfiguratorConfig instead.
        /// </summary>
        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return default;
        }
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return default;
        }
        /// <summary>
        /// The key is not read here; every call returns a fresh configurator.
        /// </summary>
        protected virtual DalbeViaItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DalbeViaItemConfigurator();
        }
        /// <summary>
        /// Pairs the dataset with the stimulus set already on the task config, so
        /// _taskConfig.stimulusSet must be set before this runs.
        /// </summary>
        protected virtual DalbeViaItemConfiguratorConfig ItemConfiguratorConfig(DalbeViaDataset dataset)
        {
            return new DalbeViaItemConfiguratorConfig()
            {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
        }
    }
}
