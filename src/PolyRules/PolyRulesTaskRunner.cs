/*
 * Runs a list of tasks one after another through callbacks. Each task's Begin receives
 * RunTaskDone, which records that task's output and starts the next task, and the run ends when
 * there is no next task. Only the output of the last finished task is kept. A remedial task
 * directly after the current one is skipped, because FailedPractice here returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskRunner
    {
        public List<ITask> Tasks { get; set; }

        protected ITask _currentTask;
        public ITask CurrentTask => _currentTask;

        protected ITask _nextTask;

        protected Action _runTasksDone;
        protected ITaskOutput _taskOutput;

        public ITaskOutput TaskOutput()
        {
            return _taskOutput;
        }

        public void Run(Action runTasksDone)
        {
            _runTasksDone = runTasksDone;
            _nextTask = null;
            _currentTask = null;
            RunNextTask(null);
        }

        protected void AllTasksDone()
        {
            // The callback is cleared before it is invoked, so it runs once per Run, and a new Run
            // started from inside it keeps its own callback.
            var runTaskDone = _runTasksDone;
            _runTasksDone = null;
            runTaskDone?.Invoke();
            return;
        }

        protected bool IsRunTasksDone()
        {
            return _nextTask == null;
        }

        protected void RunNextTask(ITask currentTask)
        {
            // An empty task list, or a task not found in the list, gives null, which ends the run.
            _nextTask = NextTask(currentTask);
            if (IsRunTasksDone())
            {
                AllTasksDone();
                return;
            }

            _currentTask = _nextTask;
            RunTask(_currentTask);
            return;
        }

        protected virtual void RunTask(ITask task)
        {
            // Run the task with a callback for when it is done
            task.Begin(RunTaskDone);
        }

        protected void RunTaskDone(ITask task)
        {
            _taskOutput = task.TaskOutput();
            RunNextTask(task);
        }

        /// <summary>
        /// Gets the next task given the current task using the order of tasks in the member Tasks.
        /// </summary>
        /// <param name="currentTask">Current task. Pass null if this is the first task</param>
        /// <returns>The next task in the Tasks list</returns>
        protected virtual ITask NextTask(ITask currentTask)
        {
            if (currentTask == null)
            {
                return TaskAtIndex(0);
            }

            var nextTask = NextTaskInList(currentTask);
            if (FailedPractice(currentTask))
            {
                return nextTask;
            }
            
            // Only one task is skipped: if the task after a remedial task is also remedial, it is
            // returned.
            if (nextTask is IRemedialTask)
            {
                return NextTaskInList(nextTask);
            }

            return nextTask;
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

            var i = IndexOfTask(task);
            if (i < 0)
            {
                return null;
            }

            return TaskAtIndex(i + 1);
        }

        protected int IndexOfTask(ITask task)
        {
            if (Tasks.Count < 1) { return -1; }
            return Tasks.IndexOf(task);
        }

        protected ITask TaskAtIndex(int index)
        {
            // An out-of-range index returns null, which the caller treats as the end of the run.
            if (Tasks.Count < 1) { return null; }
            if (index < 0) { return null; }
            if (index >= Tasks.Count) { return null; }
            return Tasks[index];
        }
    }
}
