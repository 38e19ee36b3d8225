using System.Collections.Generic;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Builds, from the task config and the scene's view elements, the list of tasks (phases) a
    /// controller runs, in run order.
    /// </summary>
    public interface ITasksProvider
    {
        ITaskConfig TaskConfig { get; set; }
        ITaskViewElements ViewElements { get; set; }
        List<ITask> Tasks { get; }

        void BuildTasks();
    }
}
