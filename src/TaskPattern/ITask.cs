using System;

namespace TaskPattern
{
    /// <summary>
    /// A task that can be run once: it calls back when it has finished and then reports its output.
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// Starts the task; <paramref name="taskDone"/> is called once, when the task has finished or
        /// was aborted.
        /// </summary>
        void Begin(Action<ITask> taskDone);

        /// <summary>
        /// The output of the finished task, or null if it has none.
        /// </summary>
        ITaskOutput TaskOutput();
    }
}
