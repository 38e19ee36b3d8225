using System;
using TaskPattern;
using Cysharp.Threading.Tasks;

namespace SOM.Progression.Dummy
{
    /// <summary>
    /// Task controller for SOM progression.
    /// </summary>
    public class SOMProgressionDummyTaskController : ITaskController
    {
        private Action<ITaskController> _controllerDone;

        public ITaskController Configure(ITaskControllerConfig controllerConfig)
        {
            return this;
        }

        /// <summary>
        /// The done callback is stored before beginDone runs, so a Cancel issued from inside
        /// beginDone still reports completion.
        /// </summary>
        public void Begin(Action<ITaskController> controllerDone, Action<ITaskController> beginDone = null)
        {
            _controllerDone = controllerDone;
            beginDone?.Invoke(this);
            
            // end in the next frame to allow the calling stack to upward propagate the finish callback
            EndAfterOneFrame().Forget();
        }

        private async UniTask EndAfterOneFrame()
        {
            await UniTask.Yield();
            End();
        }

        public void Cancel()
        {
            ControllerDone();
        }

        public void End()
        {
            ControllerDone();
        }

        /// <summary>
        /// Clears the callback before invoking it, so End and Cancel together report completion
        /// only once.
        /// </summary>
        protected void ControllerDone()
        {
            var callback = _controllerDone;
            _controllerDone = null;
            callback?.Invoke(this);
        }
    }
}
