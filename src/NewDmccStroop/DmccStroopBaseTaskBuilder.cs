/*
 * Supplies the Stroop-specific parts of the generic task pipeline through Use* factory overrides:
 * the task, task view, trial, stimulus and response views, responder, loggers and accumulator.
 * BaseBuilder also sets an infinite-sequence algorithm. The typed accessors cast the framework's
 * TaskConfig, ViewElements and DataSource with as, so each yields null when the assigned object is
 * of another type. Dataset choice and item configuration are left to subclasses: UseDataset
 * returns null here. Derived builders set the item configurator on the builder directly, through
 * ItemConfiguratorWithKey and ItemConfiguratorConfig, rather than through the Use* hooks.
 */
using TaskPattern;
using CoreTP;
using Algorithm;

using NewMuri.Core;

namespace NewDmccStroop
{
    public class DmccStroopBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// Derived builders write dataset, stimulusSet and dataSource through this accessor, and
        /// the provider gives each builder its own cloned config.
        /// </summary>
        protected DmccStroopTaskConfig _taskConfig { get { return TaskConfig as DmccStroopTaskConfig; } }
        protected CoreTaskControllerViewElements _viewElements { get { return ViewElements as CoreTaskControllerViewElements; } }
        protected DmccStroopDataSource _dataSource { get { return DataSource as DmccStroopDataSource; } }

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccStroopTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new DmccStroopTaskView();
        }

        protected virtual DmccStroopTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new DmccStroopTaskViewConfig { includeProgess = includeProgess };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new DmccStroopTaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new DmccStroopStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccStroopResponder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccStroopResponseView();
        }

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            // A timing config of another type, or none at all, leaves timingConfig null.
            return new DmccStroopResponderConfig { timingConfig = timingConfig as DmccStroopTimingConfig };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta() { return _taskConfig.LoggingMeta; }
        protected override ICoreTaskLogger UseTaskLogger() { return new DmccStroopTaskLogger(); }
        protected override GeneralTaskTrialLogger UseTrialLogger() { return new DmccStroopTrialLogger(); }
        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new DmccStroopSummaryLogger(); }
        protected override GeneralTaskAccumulator UseAccumulator() { return new DmccStroopAccumulator(); }
        /// <summary>
        /// Returns null until a subclass picks a dataset key on the data source.
        /// </summary>
        protected virtual DmccStroopDataset UseDataset(DmccStroopDataSource dataSource) { return null; }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        protected virtual DmccStroopItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new DmccStroopItemConfigurator();
        }

        protected virtual DmccStroopItemConfiguratorConfig ItemConfiguratorConfig(DmccStroopDataset dataset)
        {
            // Reads stimulusSet from the task config, so it must be called only after that field
            // is set.
            return new DmccStroopItemConfiguratorConfig { dataset = dataset, stimulusSet = _taskConfig.stimulusSet };
        }
    }
}
