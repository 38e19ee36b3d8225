using EFMat;

namespace EFMatPasat
{
    /// <summary>
    /// Runs the PASAT phases (EFMatPasatTasks) as a task runner, so the remedial round runs only
    /// after a failed practice.
    /// </summary>
    public class EFMatPasatTaskController : EFMatGeneralTaskController
    {
        protected EFMatPasatTaskControllerConfig _config => Config as EFMatPasatTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new EFMatPasatTasks
            {
                TaskConfig = _config.taskConfg,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }
    }
}
