/*
 * Runs a list of tasks one after another through callbacks. Run resets state and starts the first
 * task. Each task's completion calls RunTaskDone, which picks the next task and begins it, and
 * when no next task exists the done callback passed to Run fires. A remedial task directly after
 * the finished task is skipped unless FailedPractice reports true for the finished one. An empty
 * list ends the run at once.
 */
using System.Collections.Generic;
using TaskPattern;
using System;

namespace SOM.MART
{
    /// <summary>
    /// MART task runner.
    /// </summary>
    public class MARTTaskRunner
    {
        protected ITask _currentTask;
        protected ITask _nextTask;
        protected List<ITask> tasks;
        protected Action _runTasksDone;

        public List<ITask> Tasks { get => tasks; set => tasks = value; }
        public ITask CurrentTask { get => _currentTask; }

        public void Run(Action runTasksDone)
        {
            _runTasksDone = runTasksDone;
            _nextTask = null;
            _currentTask = null;

            RunNextTask(null);
        }

        protected void AllTasksDone()
        {
            // The callback is cleared before it is invoked, so it fires at most once per Run even
            // if a completion arrives again.
            var callback = _runTasksDone;
            _runTasksDone = null;
            if (callback != null)
            {
                callback.Invoke();
            }
        }

        protected bool IsRunTasksDone()
        {
            return _nextTask == null;
        }

        protected void RunNextTask(ITask currentTask)
        {
            _nextTask = NextTask(currentTask);

            if (IsRunTasksDone())
            {
                AllTasksDone();
                return;
            }

            _currentTask = _nextTask;
            RunTask(_currentTask);
        }

        protected virtual void RunTask(ITask task)
        {
            task.Begin(RunTaskDone);
        }

        protected void RunTaskDone(ITask task)
        {
            RunNextTask(task);
        }

        /// <summary>
        /// Example with [A, R, B] where R is an IRemedialTask: after A the next is R, so B is
        /// returned; after B, index 3 is out of range, giving null and ending the run. Only one
        /// remedial task is skipped, so a second one in a row would run.
        /// </summary>
        protected virtual ITask NextTask(ITask currentTask)
        {
            if (currentTask == null)
            {
                return TaskAtIndex(0);
            }

            ITask next = NextTaskInList(currentTask);

            if (FailedPractice(currentTask))
            {
                return next;
            }
            if (next is IRemedialTask)
            {
                return NextTaskInList(next);
            }
            return next;
        }

        protected bool FailedPractice(ITask currentTask)
        {
            return false;
        }

        protected ITask NextTaskInList(ITask task)
        {
            if (task == null)
            {
                return TaskAtIndex(0);
            }

            int currentTaskIndex = IndexOfTask(task);
            // A task not in the list ends the run, since a null next task means done.
            if (currentTaskIndex < 0)
            {
                return null;
            }

            return TaskAtIndex(currentTaskIndex + 1);
        }

        protected int IndexOfTask(ITask task)
        {
            if (tasks.Count < 1)
                return -1;
            return tasks.IndexOf(task);
        }

        protected ITask TaskAtIndex(int index)
        {
            if (tasks.Count < 1)
                return null;
            if (index < 0 || index >= tasks.Count)
                return null;
            return tasks[index];
        }
    }
}
