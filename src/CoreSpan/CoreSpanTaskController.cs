/*
 * Runs the CoreSpan tasks as a task runner. BuildTasks creates a CoreSpanTasks from the controller
 * config's task config and view elements, then builds it. Finishing any task, or all tasks, ends
 * the controller.
 */
using TaskPattern;
using EFMat;

namespace CoreSpan
{
    public class CoreSpanTaskController : EFMatGeneralTaskController
    {
        protected CoreSpanTaskControllerConfig _config => Config as CoreSpanTaskControllerConfig;
        protected CoreSpanTasks _tasks => Tasks as CoreSpanTasks;
        
        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void AllTasksDone()
        {
            TaskDone(null);
        }

        /// <summary>
        /// A single finished task ends the controller. Nothing here starts another task.
        /// </summary>
        protected override void TaskDone(ITask task)
        {
            ControllerDone();
        }
        
        protected override void BuildTasks()
        {
            Tasks = CreateTasks();
            Tasks.BuildTasks();
        }

        private CoreSpanTasks CreateTasks()
        {
            return new CoreSpanTasks
            {
                TaskConfig = _config.taskConfig,
                ViewElements = _config.viewElements
            };
        }
    }
}
