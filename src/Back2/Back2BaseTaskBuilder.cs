/*
 * Supplies the parts shared by the Back2 task builders. Each Use... override is a factory the core
 * builder calls to get a new task, view, trial, responder, loggers and accumulator. The view
 * element lookups hand out sub-elements of the controller's TaskElements. BaseBuilder adds an
 * infinite sequence algorithm. The dataset, item configurator and item configurator config hooks
 * return null or plain objects here. The assessment builder attaches the configurator and its
 * config directly on the builder instead.
 */
using DG.Tweening;
using UnityEngine;
using NewMuri.Core;
using TaskPattern;
using NewBack2;
using Back2TaskView = NewMuriHub.MuriHubTaskView;
using Back2TaskViewConfig = NewMuriHub.MuriHubTaskViewConfig;
using Back2TaskTrial = NewMuriHub.MuriHubTaskTrial;

namespace Back2 {
    public class Back2BaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// Typed views of the base builder's TaskConfig, ViewElements and DataSource; the as casts
        /// give null, rather than throwing, when the assigned object is of another type.
        /// </summary>
        protected Back2TaskConfig                   _taskConfig { get { return TaskConfig as Back2TaskConfig; }}
        protected CoreTaskControllerViewElements    _viewElements { get { return ViewElements as CoreTaskControllerViewElements; } }
        protected Back2DataSource                   _dataSource { get { return DataSource as Back2DataSource; }}

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder b = base.BaseBuilder();
            b.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new Back2Task();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new Back2TaskView();
        }

        /// <summary>
        /// The practice builder calls this with no argument, so the progress flag stays false
        /// there.
        /// </summary>
        protected virtual Back2TaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new Back2TaskViewConfig() {
                includeProgess = includeProgess
            };
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return _viewElements.TaskElements;
        }
        protected override GeneralTaskTrial UseTrial()
        {
            return new Back2TaskTrial();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new Back2StimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new Back2Responder();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new Back2ResponseView();
        }

        /// <summary>
        /// The as cast leaves timingConfig null when none is passed or when the one passed is not a
        /// Back2TimingConfig.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new Back2ResponderConfig() {
                timingConfig          = timingConfig as  Back2TimingConfig
            };
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return  _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new Back2TaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new Back2TrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new Back2SummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new Back2Accumulator();
        }

        /// <summary>
        /// Returns null here; subclass overrides pick a named dataset from the data source.
        /// </summary>
        protected virtual Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// Both hooks return null because the assessment builder sets the item configurator and its
        /// config directly in BaseBuilder.
        /// </summary>
        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        protected virtual Back2ItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new Back2ItemConfigurator();
        }

        /// <summary>
        /// Pairs the given dataset with the stimulus set already stored in the task config, so the
        /// caller must set _taskConfig.stimulusSet first.
        /// </summary>
        protected virtual Back2ItemConfiguratorConfig ItemConfiguratorConfig(Back2Dataset dataset)
        {
            return new Back2ItemConfiguratorConfig() {
                dataset             = dataset,
                stimulusSet         = _taskConfig.stimulusSet
            };
        }
    }
}
