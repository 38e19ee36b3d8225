using EFMat;

namespace Mot
{
    /// <summary>
    /// Builds the MOT phases in run order: practice (if enabled), remedial (if enabled, after
    /// practice) and the assessment; a task-only choice builds just the practice, the practice
    /// and remedial, or the assessment.
    /// </summary>
    public class MotTasks : EFMatPhaseTasks<MotTaskConfig, MotTaskControllerViewElements>
    {
        protected override bool EnablePractice => TaskConfig.enablePractice;
        protected override bool EnableRemedial => TaskConfig.enableRemedial;
        protected override bool TaskOnlyNone => TaskConfig.taskOnlyType == MotTaskConfig.TaskOnlyType.None;
        protected override bool TaskOnlyPracticeAndRemedial => TaskConfig.taskOnlyType == MotTaskConfig.TaskOnlyType.PracticeAndRemedial;
        protected override bool TaskOnlyAssessment => TaskConfig.taskOnlyType == MotTaskConfig.TaskOnlyType.Assessment;

        protected override EFMatPhaseTask NewTask() => new MotTask();
        protected override EFMatPhaseTask NewRemedialTask() => new MotRemedialTask();
        protected override EFMatTaskBuilder NewBuilder(EFMatPhaseTask task) => new MotTaskBuilder { task = (MotTask)task };
    }
}
