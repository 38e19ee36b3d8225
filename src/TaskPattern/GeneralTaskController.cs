using System;

namespace TaskPattern
{
    /// <summary>
    /// Base task controller. Configure stores the config and calls BuildTasks; Begin calls
    /// PrepareBegin, then DoBegin. DoBegin returns true when the controller will call BeginDone
    /// itself later, false when it has begun at once. The controller reports its end with
    /// ControllerDone.
    /// </summary>
    public class GeneralTaskController : ITaskController
    {
        private Action<ITaskController> _controllerDone;
        private Action<ITaskController> _beginDone;

        protected ITaskControllerConfig Config { get; private set; }

        public ITaskController Configure(ITaskControllerConfig controllerConfig)
        {
            Config = controllerConfig;
            BuildTasks();
            return this;
        }

        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null)
        {
            _controllerDone = controllerDone;
            _beginDone = beginDone;

            PrepareBegin();
            if (!DoBegin())
            {
                BeginDone();
            }
        }

        /// <summary>
        /// Builds the tasks from Config; called by Configure.
        /// </summary>
        protected virtual void BuildTasks()
        {
        }

        protected virtual void PrepareBegin()
        {
        }

        /// <summary>
        /// Starts running; the base does nothing and has begun at once.
        /// </summary>
        protected virtual bool DoBegin()
        {
            return false;
        }

        /// <summary>
        /// Reports that the controller has begun; only the first call calls back.
        /// </summary>
        protected void BeginDone()
        {
            Action<ITaskController> beginDone = _beginDone;
            _beginDone = null;
            beginDone?.Invoke(this);
        }

        /// <summary>
        /// Reports that the controller has finished; only the first call calls back.
        /// </summary>
        protected void ControllerDone()
        {
            Action<ITaskController> controllerDone = _controllerDone;
            _controllerDone = null;
            controllerDone?.Invoke(this);
        }
    }
}
