using SOM.Progression.Dummy;

namespace Stimuli
{
    /// <summary>
    /// Runs the ADHD progression's dummy stage: a controller that finishes one frame after it
    /// begins, handing control back to the progression.
    /// </summary>
    public class AdhdProgressionDummyTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected override TaskPattern.ITaskController CreateController()
        {
            return new SOMProgressionDummyTaskController();
        }
    }
}
