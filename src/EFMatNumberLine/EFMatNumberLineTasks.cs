using EFMat;

namespace EFMatNumberLine
{
    /// <summary>
    /// Builds the number-line phases in run order: practice (if enabled), remedial (if enabled,
    /// after practice) and the assessment; a task-only choice builds just the practice, the
    /// practice and remedial, or the assessment.
    /// </summary>
    public class EFMatNumberLineTasks : EFMatPhaseTasks<EFMatNumberLineTaskConfig, EFMatNumberLineTaskControllerViewElements>
    {
        protected override bool EnablePractice => TaskConfig.enablePractice;
        protected override bool EnableRemedial => TaskConfig.enableRemedial;
        protected override bool TaskOnlyNone => TaskConfig.taskOnlyType == EFMatNumberLineTaskConfig.TaskOnlyType.None;
        protected override bool TaskOnlyPracticeAndRemedial => TaskConfig.taskOnlyType == EFMatNumberLineTaskConfig.TaskOnlyType.PracticeAndRemedial;
        protected override bool TaskOnlyAssessment => TaskConfig.taskOnlyType == EFMatNumberLineTaskConfig.TaskOnlyType.Assessment;

        protected override EFMatPhaseTask NewTask() => new EFMatNumberLineTask();
        protected override EFMatPhaseTask NewRemedialTask() => new EFMatNumberLineRemedialTask();
        protected override EFMatTaskBuilder NewBuilder(EFMatPhaseTask task) => new EFMatNumberLineTaskBuilder { task = (EFMatNumberLineTask)task };
    }
}
