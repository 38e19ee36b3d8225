using EFMat;

namespace EFMatNumberLine
{
    /// <summary>
    /// Runs the number-line phases (EFMatNumberLineTasks) as a task runner, so the remedial round
    /// runs only after a failed practice.
    /// </summary>
    public class EFMatNumberLineTaskController : EFMatGeneralTaskController
    {
        protected EFMatNumberLineTaskControllerConfig _config => Config as EFMatNumberLineTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new EFMatNumberLineTasks
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }
    }
}
