using NewMuri.Core;
using TaskPattern;

namespace NewMNRead
{
    /// <summary>
    /// Builds the MNRead tasks (the tutorial sentence when asked, then the assessment) and runs them
    /// in order; it is done when they are.
    /// </summary>
    public class NewMNReadTaskController : GeneralTaskController
    {
        protected NewMNReadTasks tasksBuilder;

        private NewMNReadTaskControllerConfig _config => Config as NewMNReadTaskControllerConfig;

        protected override void BuildTasks()
        {
            tasksBuilder ??= new NewMNReadTasks
            {
                ViewElements = _config.viewElements?.ReadingElements,
                TaskConfig = _config.taskConfig
            };
            tasksBuilder.BuildTasks();
        }

        protected override bool DoBegin()
        {
            new RemedialTaskRunner { Tasks = tasksBuilder.Tasks }.Run(ControllerDone);
            return false;
        }
    }
}
