/*
 * Supplies the shared parts of each MuriMulti task: the task, view, trial, responder, logger and
 * accumulator types, and the element groups taken from the controller's view elements. Its
 * BaseBuilder adds an infinite sequence algorithm on top of CoreTaskBuilder's base steps. The
 * three typed properties re-cast the builder's untyped TaskConfig, ViewElements and DataSource on
 * every access. Hooks returning null, such as UseDataset and the item configurator ones, leave
 * those parts to subclasses.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewMuriMulti;
using JALVOTIA.Core;

namespace MuriMulti
{
    public class MuriMultiBaseTaskBuilder : CoreTaskBuilder
    {
        
        /// <summary>
        /// Uses 'as', so a property is null rather than throwing when the assigned object has
        /// another type; the failure then comes at the first member access.
        /// </summary>
        protected MuriMultiTaskConfig _taskConfig => TaskConfig as MuriMultiTaskConfig;

        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;

        protected MuriMultiDataSource _dataSource => DataSource as MuriMultiDataSource;

        // BASE BUILDER - CoreGeneralTaskBuilder
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // Subclasses may add an algorithm config afterwards, as the practice builders do.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new MuriMultiTask();
        }
        
        // GeneralTaskView
        protected override GeneralTaskView UseTaskView()
        {
            return new MuriMultiTaskView();
        }
        
        protected virtual MuriMultiTaskViewConfig UseTaskViewConfig(bool includeProgess=false)
        {
            return new MuriMultiTaskViewConfig{includeProgess=includeProgess};
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            // Task, stimulus and response element groups all come from the same TaskElements
            // object.
            return _viewElements.TaskElements;
        }

        // GeneralTaskTrial
        protected override GeneralTaskTrial UseTrial()
        {
            return new MuriMultiTaskTrial();
        }

        // GeneralTaskView
        protected override GeneralTaskView UseStimulusView() 
        {
            return new MuriMultiStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements() 
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        // GeneralTaskResponder
        protected override GeneralTaskResponder UseResponder()
        {
            return new MuriMultiResponder();
        }

        

        // GeneralTaskResponseView
        protected override GeneralTaskResponseView UseResponseView() 
        {
            return new MuriMultiResponseView();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) 
        {
            // A timing config of another type becomes null through the 'as' cast rather than
            // failing here.
            return new MuriMultiResponderConfig{
                timingConfig = timingConfig as MuriMultiTimingConfig}; 
        }

         

        // KEYBOARD - INPUT SYSTEM
        protected override ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null)
        {
            // A keyboard config of another type likewise becomes a null keyboardInputObject.
            var keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput;
            return new NewGeneralTaskResponseKeyboardInputConfig{keyboardInputObject = keyboardInputObject};
        }

        protected override ITaskViewElements UseResponseViewElements() 
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }


        // LOGGING

        protected override ICoreTaskLoggingMeta UseLoggingMeta() 
        {
            // Each builder reads this from its own shallow copy of the config, which still refers
            // to the same meta object.
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new MuriMultiTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger() 
        {
            return new MuriMultiTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new MuriMultiSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new MuriMultiAccumulator();
        }

        # region 

        /// <summary>
        /// Returns null here; each subclass overrides it to choose a dataset key.
        /// </summary>
        protected virtual MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return null;
        }

        # endregion

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            // The assessment builder installs the configurator and its config directly in
            // BaseBuilder, through ItemConfiguratorWithKey and ItemConfiguratorConfig.
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() {
            return null;
        }

        protected virtual MuriMultiItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // Ignores stimTypeKey and returns a fresh configurator on each call.
            return new MuriMultiItemConfigurator();
        }

        protected virtual MuriMultiItemConfiguratorConfig ItemConfiguratorConfig(MuriMultiDataset dataset)
        {
            // Reads _taskConfig.stimulusSet, so that field must be set before this call.
            MuriMultiItemConfiguratorConfig config = new MuriMultiItemConfiguratorConfig
            {
                dataset=dataset,
                stimulusSet = _taskConfig.stimulusSet
            };
            return config;
        }

    }
}
