using System;
using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Runs the tasks in list order, each begun when the one before has finished. A remedial task
    /// (IRemedialTask) runs only right after a task whose output reports a failed practice
    /// (EFMatTaskOutput.failedPractice); otherwise it is skipped.
    /// </summary>
    public class RemedialTaskRunner : ITaskRunner
    {
        private Action _runTasksDone;

        public List<ITask> Tasks { get; set; }

        public void Run(Action runTasksDone)
        {
            _runTasksDone = runTasksDone;
            RunNextTask(null);
        }

        private void RunNextTask(ITask currentTask)
        {
            ITask nextTask = NextTask(currentTask);
            if (nextTask == null)
            {
                AllTasksDone();
                return;
            }

            nextTask.Begin(RunNextTask);
        }

        /// <summary>
        /// The first task, or the one after <paramref name="currentTask"/>, skipping remedial tasks
        /// unless the task just finished failed its practice; null at the end.
        /// </summary>
        protected virtual ITask NextTask(ITask currentTask)
        {
            if (currentTask == null)
            {
                return TaskAtIndex(0);
            }

            int index = IndexOfTask(currentTask);
            if (index < 0)
            {
                return null;
            }

            bool failedPractice = FailedPractice(currentTask);
            for (ITask nextTask = TaskAtIndex(++index); nextTask != null; nextTask = TaskAtIndex(++index))
            {
                if (failedPractice || !(nextTask is IRemedialTask))
                {
                    return nextTask;
                }
            }

            return null;
        }

        protected virtual bool FailedPractice(ITask task)
        {
            return (task.TaskOutput() as EFMatTaskOutput)?.failedPractice ?? false;
        }

        private int IndexOfTask(ITask task)
        {
            return Tasks?.IndexOf(task) ?? -1;
        }

        /// <summary>
        /// Null for an index outside the list, which ends the run.
        /// </summary>
        private ITask TaskAtIndex(int index)
        {
            if (Tasks == null || index < 0 || index >= Tasks.Count)
            {
                return null;
            }

            return Tasks[index];
        }

        private void AllTasksDone()
        {
            Action runTasksDone = _runTasksDone;
            _runTasksDone = null;
            runTasksDone?.Invoke();
        }
    }
}
