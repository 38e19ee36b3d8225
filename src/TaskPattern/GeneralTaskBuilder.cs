/*
 * Gathers task parts through chained setters and joins them in Build, which reads the fields only
 * when it is called, so setters may come in any order and a later call to the same setter replaces
 * the earlier value. Build gives each view its elements and configures the responder, then
 * attaches the views, responder and sequence runner to the trial. It wraps the task view in a new
 * presenter and configures the algorithm, then assigns every part to the task. The builder is
 * never reset, so a second Build rewires any task and trial that were set and reuses them.
 */
namespace TaskPattern
{
    /// <summary>
    /// Collects the parts of one task (task, trial, views, responder or sequence runner, loggers,
    /// item configurator, algorithm and their configs) and wires them together in Build. Parts not
    /// set are left out, except the task, the trial and the algorithm, which default to a plain
    /// GeneralTask, GeneralTaskTrial and InfiniteSequenceAlgorithm.
    /// </summary>
    public class GeneralTaskBuilder
    {
        /// <summary>
        /// When null, each Build makes a new GeneralTask. A task that was set is returned again by
        /// every Build, and its properties are overwritten each time.
        /// </summary>
        private GeneralTask _task;
        private ITaskConfig _taskConfig;
        private GeneralTaskView _taskView;
        private ITaskViewElements _taskViewElements;
        private ITaskViewConfig _taskViewConfig;
        private GeneralTaskTrial _trial;
        private ITaskTrialConfig _trialConfig;
        private GeneralTaskView _stimulusView;
        private ITaskViewElements _stimulusViewElements;
        private GeneralTaskResponseView _responseView;
        private ITaskViewElements _responseViewElements;
        private GeneralTaskResponder _responder;
        private GeneralTaskResponderConfig _responderConfig;
        private ITrialSequenceRunner _sequenceRunner;
        private ITaskTrialLogger _trialLogger;
        private ITaskSummaryLogger _summaryLogger;
        private ITaskAccumulator _accumulator;
        private ITaskItemConfigurator _itemConfigurator;
        private ITaskItemConfiguratorConfig _itemConfiguratorConfig;
        private ITaskAlgorithm _algorithm;
        private ITaskAlgorithmConfig _algorithmConfig;

        public GeneralTaskBuilder SetTask(GeneralTask task)
        {
            _task = task;
            return this;
        }

        public GeneralTaskBuilder SetTaskConfig(ITaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
            return this;
        }

        /// <summary>
        /// The view and its elements are stored as a pair, so a later call with null elements
        /// clears the ones stored before.
        /// </summary>
        public GeneralTaskBuilder SetTaskView(GeneralTaskView taskView, ITaskViewElements taskViewElements)
        {
            _taskView = taskView;
            _taskViewElements = taskViewElements;
            return this;
        }

        public GeneralTaskBuilder SetTaskViewConfig(ITaskViewConfig taskViewConfig)
        {
            _taskViewConfig = taskViewConfig;
            return this;
        }

        public GeneralTaskBuilder SetTrial(GeneralTaskTrial trial)
        {
            _trial = trial;
            return this;
        }

        public GeneralTaskBuilder SetTrialConfig(ITaskTrialConfig trialConfig)
        {
            _trialConfig = trialConfig;
            return this;
        }

        public GeneralTaskBuilder SetStimulusView(GeneralTaskView stimulusView, ITaskViewElements stimulusViewElements)
        {
            _stimulusView = stimulusView;
            _stimulusViewElements = stimulusViewElements;
            return this;
        }

        public GeneralTaskBuilder SetResponseView(GeneralTaskResponseView responseView, ITaskViewElements responseViewElements)
        {
            _responseView = responseView;
            _responseViewElements = responseViewElements;
            return this;
        }

        /// <summary>
        /// The responder is configured in Build with whatever responder config is stored at that
        /// moment, which may be null.
        /// </summary>
        public GeneralTaskBuilder SetResponder(GeneralTaskResponder responder)
        {
            _responder = responder;
            return this;
        }

        public GeneralTaskBuilder SetResponderConfig(GeneralTaskResponderConfig responderConfig)
        {
            _responderConfig = responderConfig;
            return this;
        }

        /// <summary>
        /// A trial given a sequence runner runs its sequences instead of the responder.
        /// </summary>
        public GeneralTaskBuilder SetTrialSequenceRunner(ITrialSequenceRunner sequenceRunner)
        {
            _sequenceRunner = sequenceRunner;
            return this;
        }

        public GeneralTaskBuilder SetTrialLogger(ITaskTrialLogger trialLogger)
        {
            _trialLogger = trialLogger;
            return this;
        }

        public GeneralTaskBuilder SetSummaryLogger(ITaskSummaryLogger summaryLogger)
        {
            _summaryLogger = summaryLogger;
            return this;
        }

        public GeneralTaskBuilder SetAccumulator(ITaskAccumulator accumulator)
        {
            _accumulator = accumulator;
            return this;
        }

        public GeneralTaskBuilder SetItemConfigurator(ITaskItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
            return this;
        }

        public GeneralTaskBuilder SetItemConfiguratorConfig(ITaskItemConfiguratorConfig itemConfiguratorConfig)
        {
            _itemConfiguratorConfig = itemConfiguratorConfig;
            return this;
        }

        public GeneralTaskBuilder SetAlgorithm(ITaskAlgorithm algorithm)
        {
            _algorithm = algorithm;
            return this;
        }

        public GeneralTaskBuilder SetAlgorithmConfig(ITaskAlgorithmConfig algorithmConfig)
        {
            _algorithmConfig = algorithmConfig;
            return this;
        }

        /// <summary>
        /// Wires the parts into the task and returns it. The item configurator is configured here, so
        /// it can start loading before the task runs. <paramref name="builderConfig"/> is for the
        /// task-specific builders that choose the parts; wiring needs nothing from it.
        /// </summary>
        public virtual GeneralTask Build(ITaskBuilderConfig builderConfig)
        {
            // These defaults mean Build always returns a task holding a trial, even when only the
            // views were set.
            GeneralTask task = _task ?? new GeneralTask();
            GeneralTaskTrial trial = _trial ?? new GeneralTaskTrial();

            // Elements are applied whenever a view is set, even if its elements were never given,
            // before the views are handed to the trial.
            _stimulusView?.SetElements(_stimulusViewElements);
            _responseView?.SetElements(_responseViewElements);
            _responder?.Configure(_responderConfig);

            // All four trial parts are assigned even when null, which clears anything a reused
            // trial held before.
            trial.SetStimulusView(_stimulusView);
            trial.SetResponseView(_responseView);
            trial.SetResponder(_responder);
            trial.SetSequenceRunner(_sequenceRunner);
            // Configure is skipped without a config, so a trial that was set keeps whatever
            // configuration it already has.
            if (_trialConfig != null)
            {
                trial.Configure(_trialConfig);
            }

            // Without a task view, no presenter is assigned; GeneralTask.Begin then starts the
            // first trial directly instead of presenting first.
            if (_taskView != null)
            {
                _taskView.SetElements(_taskViewElements);
                _taskView.SetConfig(_taskViewConfig);
                // A new presenter wraps the task view on every Build.
                task.TaskViewPresenter = new GeneralTaskViewPresenter(_taskView);
            }

            // Configure runs only on a given config, whether the algorithm was set or is the
            // default.
            ITaskAlgorithm algorithm = _algorithm ?? new InfiniteSequenceAlgorithm();
            if (_algorithmConfig != null)
            {
                algorithm.Configure(_algorithmConfig);
            }

            // Unset loggers and the accumulator are assigned as null, so GeneralTask's
            // null-conditional calls skip logging and accumulation for them.
            task.Config = _taskConfig;
            task.Trial = trial;
            task.Algorithm = algorithm;
            // Configure may return a different configurator; if it returns null, the original
            // configurator is kept. With no configurator set, the property stays null and
            // Configure is never called.
            task.ItemConfigurator = _itemConfigurator?.Configure(_itemConfiguratorConfig) ?? _itemConfigurator;
            task.TrialLogger = _trialLogger;
            task.TaskSummaryLogger = _summaryLogger;
            task.TaskAccumulator = _accumulator;

            return task;
        }
    }
}
