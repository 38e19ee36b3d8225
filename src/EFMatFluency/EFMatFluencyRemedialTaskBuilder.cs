using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds the fluency remedial round on the practice items.
    /// </summary>
    public class EFMatFluencyRemedialTaskBuilder : EFMatFluencyPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() => new EFMatFluencyRemedialTask();
    }
}
