using NewMuri.Core;
using NewVelveTor;
using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// Shared builder for every old VelveTor phase: the old task, trial, task view and timing, run
    /// by a responder on the old stimulus and response views; subclasses choose the dataset, the
    /// task and the instruction screens.
    /// </summary>
    public class VelveTorBaseTaskBuilder : CoreTaskBuilder
    {
        protected VelveTorTaskConfig _taskConfig
        {
            get => TaskConfig as VelveTorTaskConfig;
        }

        protected VelveTorTaskControllerViewElements _viewElements
        {
            get => ViewElements as VelveTorTaskControllerViewElements;
        }

        protected VelveTorDataSource _dataSource
        {
            get => DataSource as VelveTorDataSource;
        }

        /// <summary>
        /// Every phase starts from the infinite sequence algorithm; practice replaces its config
        /// with a fixed trial count.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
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

        protected virtual VelveTorTaskViewConfig UseTaskViewConfig(bool includeProgess = false)
        {
            return new VelveTorTaskViewConfig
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
            var trial = new VelveTorTaskTrial();
            trial.SetCompressedConfig(_taskConfig.CompressedConfig);
            return trial;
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

        /// <summary>
        /// The responder times out after the old timing's trialTimeoutTime.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new VelveTorResponderConfig
            {
                timingConfig = timingConfig as VelveTorTimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new VelveTorResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta()
        {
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

        /// <summary>
        /// Each phase builder chooses its dataset by key.
        /// </summary>
        protected virtual VelveTorDataset UseDataset(VelveTorDataSource dataSource)
        {
            return null;
        }
    }
}
