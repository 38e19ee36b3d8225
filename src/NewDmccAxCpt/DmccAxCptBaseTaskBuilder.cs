/*
 * Supplies the AX-CPT parts to the generic core task builder through factory overrides. Each Use*
 * method returns a new task, view, trial, sequence controller, responder, logger or accumulator,
 * and view element lookups come from the controller's TaskElements. BaseBuilder adds an infinite
 * sequence algorithm. Dataset, item configurator and item configurator config return null here, so
 * subclasses choose a dataset and install a configurator themselves. The typed properties use "as"
 * casts on the builder's config, view elements and data source, so each yields null when the
 * object is of another type.
 */
using CoreSequence;
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using DmccAxCpt;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt base task builder class.
    /// </summary>
    public class DmccAxCptBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// The task config.
        /// </summary>
        protected DmccAxCptTaskConfig _taskConfig => TaskConfig as DmccAxCptTaskConfig;
        /// <summary>
        /// The view elements.
        /// </summary>
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        /// <summary>
        /// The data source.
        /// </summary>
        protected DmccAxCptDataSource _dataSource => DataSource as DmccAxCptDataSource;
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            
            // Every AX-CPT task starts with the infinite sequence algorithm; the practice builders
            // later add a simple-sequence algorithm config sized to their trial count.
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            
            return builder;
        }
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTask();
        }
        protected override GeneralTaskView UseTaskView()
        {
            return new DmccAxCptTaskView();
        }
        
        
        
        /// <summary>
        /// This is not an override, so the core builder never calls it on its own; the practice
        /// builders call it with the default false, which leaves progress display off.
        /// </summary>
        protected virtual DmccAxCptTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            var config = new DmccAxCptTaskViewConfig();
            config.includeProgess = includeProgess;
            return config;
        }
        protected override ITaskViewElements UseTaskViewElements()
        {
            // This throws if the view elements are not CoreTaskControllerViewElements, because
            // _viewElements is then null.
            return _viewElements.TaskElements;
        }
        
        protected override GeneralTaskTrial UseTrial()
        {
            return new DmccAxCptTaskTrial();
        }
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new DmccAxCptTrialSequenceController();
        }
        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccAxCptStimulusView();
        }
        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }
        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccAxCptResponder();
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccAxCptResponseView();
        }
        
        /// <summary>
        /// The timing config arrives through an "as" cast; a timing config of another type, or the
        /// default null, leaves config.timingConfig null.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            var config = new DmccAxCptResponderConfig();
            config.timingConfig = timingConfig as DmccAxCptTimingConfig;
            return config;
        }
        
        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }
        
        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            // Returns the logging meta carried by this builder's own task config, which the tasks
            // provider sets from ShallowCloneConfig.
            return _taskConfig.LoggingMeta;
        }
        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccAxCptTaskLogger();
        }
        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccAxCptTrialLogger();
        }
        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccAxCptSummaryLogger();
        }
        
        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccAxCptAccumulator();
        }
        
        /// <summary>
        /// The base has no dataset; every AX-CPT builder in this document overrides this to pick
        /// one by key from the data source.
        /// </summary>
        protected virtual DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return null;
        }
        
        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            // Returning null from the generic hook means the item configurator comes only from the
            // explicit SetItemConfigurator call in the assessment BaseBuilder.
            return null;
        }
        
        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            // Like the configurator hook, this returns null; the config is set instead through
            // SetItemConfiguratorConfig with ItemConfiguratorConfig.
            return null;
        }
        
        /// <summary>
        /// Itemconfigurator with key.
        /// </summary>
        /// <param name="stimTypeKey">The stim type key.</param>
        protected virtual DmccAxCptItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            // stimTypeKey is ignored, so each call returns a fresh configurator no matter what key
            // is passed.
            return new DmccAxCptItemConfigurator();
        }
        
        /// <summary>
        /// Itemconfiguratorconfig.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        protected virtual DmccAxCptItemConfiguratorConfig ItemConfiguratorConfig(DmccAxCptDataset dataset)
        {
            // The stimulus set is read from the task config, so the caller must have stored it
            // there first, as the assessment BaseBuilder does.
            var config = new DmccAxCptItemConfiguratorConfig();
            config.stimulusSet = _taskConfig.stimulusSet;
            config.dataset = dataset;
            config.viewElementsProvider = _viewElements.ViewElementsProvider;
            return config;
        }
        
    }
}
