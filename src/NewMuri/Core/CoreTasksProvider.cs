using System.Collections.Generic;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the tasks providers: BuildTasks fills _tasks (a new list each time), typically by
    /// creating one shared data source and building one task per enabled phase.
    /// </summary>
    public abstract class CoreTasksProvider : ITasksProvider
    {
        protected List<ITask> _tasks;

        public List<ITask> Tasks => _tasks;
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }

        public abstract void BuildTasks();
    }
}
