using System.Collections.Generic;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A controller whose phases (put in tasks by BuildTasks) run in order through a
    /// RemedialTaskRunner, so a remedial phase runs only after a failed practice. Its output is the
    /// last phase's; TasksDone follows once every phase has run, and the controller has begun once
    /// the first phase has.
    /// </summary>
    public class RemedialTasksController<TOutput> : GeneralTaskController where TOutput : class, ITaskOutput
    {
        protected readonly List<ITask> tasks = new List<ITask>();
        protected TOutput taskOutput;

        public ITaskOutput TaskOutput()
        {
            return taskOutput;
        }

        protected override bool DoBegin()
        {
            new RemedialTaskRunner { Tasks = tasks }.Run(() =>
            {
                taskOutput = tasks.Count > 0 ? tasks[tasks.Count - 1].TaskOutput() as TOutput : null;
                TasksDone();
            });
            return false;
        }

        /// <summary>
        /// Called once every phase has run; the plain task is done then.
        /// </summary>
        protected virtual void TasksDone()
        {
            ControllerDone();
        }
    }
}
