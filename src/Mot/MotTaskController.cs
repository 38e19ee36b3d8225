using EFMat;

namespace Mot
{
    /// <summary>
    /// Runs the multiple-object-tracking phases (MotTasks) as a task runner, so the remedial round
    /// runs only after a failed practice.
    /// </summary>
    public class MotTaskController : EFMatGeneralTaskController
    {
        protected MotTaskControllerConfig _config => Config as MotTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new MotTasks
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }
    }
}
