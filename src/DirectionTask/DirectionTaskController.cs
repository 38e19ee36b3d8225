using NewMuri.Core;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Builds the direction tasks (its own, or those a bootstrapper gives it) and runs them in
    /// order, the remedial one only after a failed practice; it is done when they are.
    /// </summary>
    public class DirectionTaskController : GeneralTaskController
    {
        /// <summary>
        /// The tasks the gamified bootstrapper has the controller build instead of its own.
        /// </summary>
        public GeneralTaskTasks tasksBuilder;

        private DirectionTaskControllerConfig _config => Config as DirectionTaskControllerConfig;

        protected override void BuildTasks()
        {
            tasksBuilder ??= new DirectionTaskTasks
            {
                ViewElements = _config.viewElements,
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
