using CoreTP;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Builds one task (one phase: tutorial, practice, remedial, assessment...) of a MURI task. The
    /// tasks provider sets DataSource, a copy of the TaskConfig, the ViewElements and the
    /// BuilderConfig; BuildTask then builds from BaseBuilder, which takes every part from the Use*
    /// hooks, and hands a CoreTask its task logger (with the logging meta and the built loggers) and
    /// its instruction screens. Subclasses override the hooks to choose the parts and override
    /// BaseBuilder (calling the base first) to set the algorithm, the dataset and the item
    /// configurator. A hook left alone gives no part; the responder and the trial config get the
    /// task config's timing.
    /// </summary>
    public class CoreTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
        public ITaskBuilderConfig BuilderConfig { get; set; }

        public GeneralTask BuildTask()
        {
            CoreGeneralTaskBuilder builder = BaseBuilder();
            GeneralTask task = builder.Build(BuilderConfig);

            ICoreTaskLogger taskLogger = UseTaskLogger()?.SetLoggingMeta(UseLoggingMeta());
            if (taskLogger != null)
            {
                taskLogger.TrialLogger = task.TrialLogger;
                taskLogger.TaskSummaryLogger = task.TaskSummaryLogger;
                taskLogger.TaskAccumulator = task.TaskAccumulator;
            }

            if (task is CoreTask coreTask)
            {
                coreTask.TaskLogger = taskLogger;
                coreTask.Tros = builder.Tros;
            }

            return task;
        }

        protected virtual CoreGeneralTaskBuilder BaseBuilder()
        {
            ITaskTimingConfig timingConfig = (TaskConfig as ITaskTimingConfigSource)?.TimingConfig;

            var builder = new CoreGeneralTaskBuilder();
            builder.SetTask(UseTask());
            builder.SetTaskConfig(TaskConfig);
            builder.SetTaskView(UseTaskView(), UseTaskViewElements());
            builder.SetTrial(UseTrial());
            builder.SetTrialConfig(UseTrialConfig(timingConfig));
            builder.SetStimulusView(UseStimulusView(), UseStimulusViewElements());
            builder.SetResponseView(UseResponseView(), UseResponseViewElements());
            builder.SetResponder(UseResponder());
            builder.SetResponderConfig(UseResponderConfig(timingConfig));
            builder.SetTrialSequenceRunner(UseTrialSequenceController());
            builder.SetTrialLogger(UseTrialLogger());
            builder.SetSummaryLogger(UseSummaryLogger());
            builder.SetAccumulator(UseAccumulator());
            builder.SetItemConfigurator(UseItemConfigurator());
            builder.SetItemConfiguratorConfig(UseTaskItemConfiguratorConfig());
            builder.SetCoreTaskTros(UseCoreTaskTros(), UseCoreTaskTrosConfig(), UseCoreTaskTrosViewElements());
            return builder;
        }

        #region Parts
        protected virtual GeneralTask UseTask()
        {
            return null;
        }

        protected virtual GeneralTaskView UseTaskView()
        {
            return null;
        }

        protected virtual ITaskViewElements UseTaskViewElements()
        {
            return null;
        }

        protected virtual GeneralTaskTrial UseTrial()
        {
            return null;
        }

        protected virtual GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null)
        {
            return null;
        }

        /// <summary>
        /// A trial sequence runner runs the trial instead of the responder.
        /// </summary>
        protected virtual ITrialSequenceRunner UseTrialSequenceController()
        {
            return null;
        }

        protected virtual GeneralTaskView UseStimulusView()
        {
            return null;
        }

        protected virtual ITaskViewElements UseStimulusViewElements()
        {
            return null;
        }

        protected virtual GeneralTaskResponder UseResponder()
        {
            return null;
        }

        protected virtual GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return null;
        }

        protected virtual GeneralTaskResponseView UseResponseView()
        {
            return null;
        }

        protected virtual ITaskViewElements UseResponseViewElements()
        {
            return null;
        }

        /// <summary>
        /// The keyboard input config of the response view, made from the scene's keyboard input
        /// (old builders wrap a NewGeneralTaskResponseKeyboardInput in its config). The built parts
        /// read their keyboard config from the task config, so the base passes it through unused.
        /// </summary>
        protected virtual ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null)
        {
            return keyboardConfig;
        }

        protected virtual ICoreTaskLoggingMeta UseLoggingMeta()
        {
            return (TaskConfig as ICoreTaskLoggingMetaSource)?.LoggingMeta;
        }

        protected virtual ICoreTaskLogger UseTaskLogger()
        {
            return null;
        }

        protected virtual GeneralTaskTrialLogger UseTrialLogger()
        {
            return null;
        }

        protected virtual GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return null;
        }

        protected virtual GeneralTaskAccumulator UseAccumulator()
        {
            return null;
        }

        protected virtual ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected virtual ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        /// <summary>
        /// The instruction screens shown before the trials; null shows none.
        /// </summary>
        protected virtual ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected virtual ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }

        /// <summary>
        /// The scene elements the instruction screens are shown in: the controller view elements'
        /// TrosViewElements.
        /// </summary>
        protected virtual ICoreTroActivityViewElements UseCoreTaskTrosViewElements()
        {
            return (ViewElements as CoreTaskControllerViewElements)?.TrosViewElements;
        }
        #endregion

        #region Algorithms
        /// <summary>
        /// Trial indexes 0, 1, 2... until the item configurator runs out of trials.
        /// </summary>
        protected InfiniteSequenceAlgorithm UseInfiniteSequenceAlgorithm()
        {
            return new InfiniteSequenceAlgorithm();
        }

        /// <summary>
        /// Stops the sequence algorithm after <paramref name="sequenceLength"/> trials.
        /// </summary>
        protected SimpleSequenceAlgorithmConfig UseSimpleSequenceAlgorithmConfig(int sequenceLength)
        {
            return new SimpleSequenceAlgorithmConfig(sequenceLength);
        }
        #endregion
    }
}
