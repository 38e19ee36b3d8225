namespace EFMatCorsi
{
    /// <summary>
    /// Builds the Corsi assessment, as the task-only assessment does.
    /// </summary>
    public class EFMatCorsiAssessmentTaskBuilder : EFMatCorsiTaskOnlyTaskBuilder
    {
    }
}
