using System.Collections.Generic;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// Base controller of the EFMat tasks. Subclasses build their phases in BuildTasks (setting
    /// Tasks). A task runner (IsTaskRunner) runs them through a RemedialTaskRunner, so a remedial
    /// phase runs only after a failed practice, and ends in AllTasksDone; otherwise every phase runs
    /// in order and TaskDone reports each one, the last then ending in AllTasksDone. Both end the
    /// controller unless overridden. A scene holding an "EFMatRouter" object takes the end of the
    /// task through RoutedTaskDone.
    /// </summary>
    public class EFMatGeneralTaskController : GeneralTaskController
    {
        private List<ITask> _remaining;

        protected IEFMatTasksBuilder Tasks { get; set; }

        protected virtual bool IsTaskRunner()
        {
            return false;
        }

        protected override bool DoBegin()
        {
            BeginDone();
            List<ITask> tasks = Tasks?.Tasks ?? new List<ITask>();
            if (IsTaskRunner())
            {
                new RemedialTaskRunner { Tasks = tasks }.Run(AllTasksDone);
            }
            else
            {
                _remaining = new List<ITask>(tasks);
                BeginNextTask();
            }
            return true;
        }

        private void BeginNextTask()
        {
            if (_remaining.Count == 0)
            {
                AllTasksDone();
                return;
            }

            ITask task = _remaining[0];
            _remaining.RemoveAt(0);
            task.Begin(TaskDone);
        }

        /// <summary>
        /// A phase has finished; the base begins the next one.
        /// </summary>
        protected virtual void TaskDone(ITask task)
        {
            BeginNextTask();
        }

        protected virtual void AllTasksDone()
        {
            ControllerDone();
        }

        /// <summary>
        /// True when the scene holds an EFMatRouter, which then decides what follows the task.
        /// </summary>
        public bool RouterHandlesTaskDone()
        {
            return FindRouter() != null;
        }

        public void RoutedTaskDone(bool isAborting)
        {
            FindRouter()?.TaskDone(this, isAborting);
        }

        private static EFMatRouter FindRouter()
        {
            GameObject routerObject = GameObject.Find("EFMatRouter");
            return routerObject != null ? routerObject.GetComponent<EFMatRouter>() : null;
        }
    }
}
