using EFMat;

namespace EFMatPasat
{
    /// <summary>
    /// Builds the PASAT phases in run order: practice (if enabled), remedial (if enabled, after
    /// practice) and the assessment; a task-only choice builds just the practice, the practice
    /// and remedial, or the assessment.
    /// </summary>
    public class EFMatPasatTasks : EFMatPhaseTasks<EFMatPasatTaskConfig, EFMatPasatTaskControllerViewElements>
    {
        protected override bool EnablePractice => TaskConfig.enablePractice;
        protected override bool EnableRemedial => TaskConfig.enableRemedial;
        protected override bool TaskOnlyNone => TaskConfig.taskOnlyType == EFMatPasatTaskConfig.TaskOnlyType.None;
        protected override bool TaskOnlyPracticeAndRemedial => TaskConfig.taskOnlyType == EFMatPasatTaskConfig.TaskOnlyType.PracticeAndRemedial;
        protected override bool TaskOnlyAssessment => TaskConfig.taskOnlyType == EFMatPasatTaskConfig.TaskOnlyType.Assessment;

        protected override EFMatPhaseTask NewTask() => new EFMatPasatTask();
        protected override EFMatPhaseTask NewRemedialTask() => new EFMatPasatRemedialTask();
        protected override EFMatTaskBuilder NewBuilder(EFMatPhaseTask task) => new EFMatPasatTaskBuilder { task = (EFMatPasatTask)task };
    }
}
