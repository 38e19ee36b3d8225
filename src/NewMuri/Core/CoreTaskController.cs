using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Runs one stage of a MURI task. Configure (with an ICoreTaskControllerConfig) creates the
    /// tasks provider, hands it the task config and view elements and builds the tasks; Begin runs
    /// them with the task runner and calls back when the runner is done. Subclasses choose the
    /// provider and the runner.
    /// </summary>
    public abstract class CoreTaskController : GeneralTaskController, ICoreTaskController
    {
        protected ITasksProvider TasksProvider { get; private set; }
        protected ITaskRunner TaskRunner { get; private set; }

        protected abstract ITasksProvider CreateTasksProvider();

        protected abstract ITaskRunner CreateTaskRunner();

        protected override void BuildTasks()
        {
            var config = Config as ICoreTaskControllerConfig;

            TasksProvider = CreateTasksProvider();
            TasksProvider.TaskConfig = config?.TaskConfig;
            TasksProvider.ViewElements = config?.ViewElements;
            TasksProvider.BuildTasks();

            TaskRunner = CreateTaskRunner();
            TaskRunner.Tasks = TasksProvider.Tasks;
        }

        /// <summary>
        /// Reports the controller begun, then runs the tasks.
        /// </summary>
        protected override bool DoBegin()
        {
            BeginDone();
            TaskRunner.Run(ControllerDone);
            return true;
        }
    }
}
