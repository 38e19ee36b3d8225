/*
 * Builds a quiz phase by supplying the quiz-specific task, views, responder, loggers, accumulator
 * and item configurator to the Core builder. The phase's dataset is made first and stored on the
 * task config, where the algorithm config and item configurator config both read it. Subclasses
 * change the phase by overriding UseDataset or the task and view factories.
 */
using NewMuri.Core;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// Shared builder of the quiz phases: the quiz task, its screen, the question and answer views
    /// on the shared quiz screen, the timed responder, loggers and accumulator, over a dataset of
    /// the phase's rounds (UseDataset).
    /// </summary>
    public class CoreKnowledgeBuilderBaseTaskBuilder : CoreTaskBuilder
    {
        /// <summary>
        /// These 'as' casts give null when the config or view elements are of another type, so
        /// every member below assumes the quiz types were supplied.
        /// </summary>
        protected CoreKnowledgeBuilderTaskConfig _taskConfig => TaskConfig as CoreKnowledgeBuilderTaskConfig;
        protected CoreKnowledgeBuilderTaskControllerViewElements _viewElements => ViewElements as CoreKnowledgeBuilderTaskControllerViewElements;

        /// <summary>
        /// The scored phase: its rounds from the stage's starting level.
        /// </summary>
        protected virtual CoreKnowledgeBuilderDataset UseDataset()
        {
            // Rounds, questions per round and starting level come straight from the stage config.
            return new CoreKnowledgeBuilderDataset(_taskConfig.data, _taskConfig.rounds, _taskConfig.questionsPerRound,
                _taskConfig.startingLevel, _taskConfig.passThreshold, _taskConfig.failThreshold);
        }

        /// <summary>
        /// The phase runs exactly its rounds' questions.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Stored before the base builder runs, so any later call to
            // UseTaskItemConfiguratorConfig hands the item configurator this phase's dataset and
            // not a stale or null one.
            _taskConfig.dataset = UseDataset();
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(new SimpleSequenceAlgorithm());
            // The trial count is rounds times questions per round, e.g. 3 rounds of 5 questions
            // gives 15 trials.
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Rounds * _taskConfig.dataset.QuestionsPerRound));
            return builder;
        }

        protected override GeneralTask UseTask() => new CoreKnowledgeBuilderTask();
        protected override GeneralTaskView UseTaskView() => new CoreKnowledgeBuilderTaskView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.taskViewElements;
        protected override GeneralTaskTrial UseTrial() => new GeneralTaskTrial();
        protected override GeneralTaskView UseStimulusView() => new CoreKnowledgeBuilderStimulusView();
        /// <summary>
        /// The stimulus and response views share the one quiz screen's elements.
        /// </summary>
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.taskViewElements.quizViewElements;
        protected override GeneralTaskResponseView UseResponseView() => new CoreKnowledgeBuilderResponseView();
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.taskViewElements.quizViewElements;
        protected override GeneralTaskResponder UseResponder() => new CoreKnowledgeBuilderResponder();

        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            // A timing config of another type becomes null here.
            return new CoreKnowledgeBuilderResponderConfig { timingConfig = timingConfig as CoreKnowledgeBuilderTimingConfig };
        }

        protected override GeneralTaskTrialLogger UseTrialLogger() => new CoreKnowledgeBuilderTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new CoreKnowledgeBuilderSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new CoreKnowledgeBuilderAccumulator();
        protected override ITaskItemConfigurator UseItemConfigurator() => new CoreKnowledgeBuilderItemConfigurator();

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return new CoreKnowledgeBuilderItemConfiguratorConfig { dataset = _taskConfig.dataset, stimulusSet = _taskConfig.stimulusSet };
        }
    }
}
