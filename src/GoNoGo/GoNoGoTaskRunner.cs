/*
 * Runs a list of tasks one after another through callbacks rather than a loop. Each task's Begin
 * receives RunTaskDone, which stores that task's output and selects the next task. When no next
 * task exists, the completion action is called and cleared. TaskOutput therefore returns the
 * output of the last task that finished.
 */
using TaskPattern;
using CoreSequence;
using System;
using System.Collections.Generic;
using System.Linq;

using BGC.Scripting;
using Cysharp.Threading.Tasks;


using BGC.Utility;



namespace GoNoGo
{
	public class GoNoGoTaskRunner
	{
		#region Member Variables

		protected ITask _currentTask;
		protected ITask _nextTask;

		protected Action _runTasksDone;
		protected ITaskOutput _taskOutput;

		#endregion

		#region Accessors

		public List<ITask> Tasks
		{
			get; set;
		}

		public ITask CurrentTask
		{
			get { return _currentTask; }
		}

        #endregion

        public ITaskOutput TaskOutput()
        {
            return _taskOutput;
        }

        public void Run(Action runTasksDone)
		{
			_runTasksDone = runTasksDone;
			_nextTask = null;
            _currentTask = null;
            // A null current task makes NextTask start at index 0.
            RunNextTask(null);
		}

		protected void AllTasksDone()
		{
			// The field is cleared before the call, so a repeated completion cannot invoke the
			// action twice.
			var runTasksDone = _runTasksDone;
			_runTasksDone = null;
			runTasksDone?.Invoke();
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
			// This overwrites the previous task's output, leaving only the latest.
			_taskOutput = task.TaskOutput();

			RunNextTask(task);
		}

		protected virtual ITask NextTask(ITask currentTask)
		{
			if (currentTask is null)
			{
				return TaskAtIndex(0);
			}

			var nextTask = NextTaskInList(currentTask);

			if (FailedPractice(currentTask))
			{
				return nextTask;
			}

			// For the list [Practice, Remedial, Assessment], a passed practice skips to
			// Assessment, while a failed one returns Remedial. Only the single task right after is
			// checked and skipped.
			if (nextTask is IRemedialTask)
			{
				return NextTaskInList(nextTask);
			}

			return nextTask;
		}

		protected virtual bool FailedPractice(ITask currentTask)
		{
			// Only outputs of type EFMatTaskOutput can report a failure; any other output counts
			// as passed.
			var taskOutput = currentTask.TaskOutput() as EFMat.EFMatTaskOutput;

			if (taskOutput is not null)
			{
					return taskOutput.failedPractice;
			}
			return false;
			
		}

		protected ITask NextTaskInList(ITask task)
		{
			if (task is null)
			{
				return TaskAtIndex(0);
			}

			var index = IndexOfTask(task);
			// A task not found in the list gives null, which ends the run.
			if (index < 0)
			{
				return null;
			}

			return TaskAtIndex(index + 1);
		}

		protected int IndexOfTask(ITask task)
		{
			if (Tasks.Count < 1)
			{
				return -1;
			}

			return Tasks.IndexOf(task);
		}

		protected ITask TaskAtIndex(int index)
		{
			if (Tasks.Count < 1)
			{
				return null;
			}

			// Stepping past the last index returns null, and that null is what ends the run
			// normally.
			if (index < 0 || index >= Tasks.Count)
			{
				return null;
			}

			return Tasks[index];
		}
	}
}
