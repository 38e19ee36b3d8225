using EFMat;

namespace EFMatCorsi
{
    /// <summary>
    /// Runs the Corsi phases (EFMatCorsiTasks) as a task runner, so the remedial round runs only
    /// after a failed practice.
    /// </summary>
    public class EFMatCorsiTaskController : EFMatGeneralTaskController
    {
        protected EFMatCorsiTaskControllerConfig _config => Config as EFMatCorsiTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new EFMatCorsiTasks
            {
                TaskConfig = _config.taskConfg,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }
    }
}
