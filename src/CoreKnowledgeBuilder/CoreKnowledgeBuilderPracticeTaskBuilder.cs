using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The practice phase: one round of the stage's practice questions at the starting level, with
    /// feedback after each answer; enough errors send the participant to the remedial round.
    /// </summary>
    public class CoreKnowledgeBuilderPracticeTaskBuilder : CoreKnowledgeBuilderBaseTaskBuilder
    {
        protected override CoreKnowledgeBuilderDataset UseDataset()
        {
            return new CoreKnowledgeBuilderDataset(_taskConfig.data, 1, _taskConfig.practiceQuestions,
                _taskConfig.startingLevel, _taskConfig.passThreshold, _taskConfig.failThreshold);
        }

        protected override GeneralTask UseTask() => new CoreKnowledgeBuilderPracticeTask();
        protected override GeneralTaskView UseStimulusView() => new CoreKnowledgeBuilderPracticeStimulusView();
    }
}
