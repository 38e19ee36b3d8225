/*
 * Runs the UFOV tasks as one controller unit. BuildTasks creates a UfovTasks from the config's
 * task config and view elements, then builds it. When any task or all tasks report done, the
 * controller reports itself done at once.
 */
using EFMat;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Top-level controller for the ufov task.
    /// Provides required EFMat implementations.
    /// </summary>
    public class UfovTaskController : EFMatGeneralTaskController
    {
        protected UfovTaskControllerConfig _config
        {
            get { return Config as UfovTaskControllerConfig; }
        }

        protected UfovTasks _tasks
        {
            get { return Tasks as UfovTasks; }
        }

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void AllTasksDone()
        {
            // Reuses TaskDone with no task, so both paths end the controller the same way.
            TaskDone(null);
        }

        protected override void TaskDone(ITask task)
        {
            // Ends the controller on the first task that reports done; the remaining tasks are not
            // started here.
            ControllerDone();
        }

        protected override void BuildTasks()
        {
            Tasks = CreateTasks();
            Tasks.BuildTasks();
        }

        private UfovTasks CreateTasks()
        {
            return new UfovTasks
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements,
            };
        }
    }
}
