using System;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Container view for the task; it shows no per-trial feedback and calls done straight away.
    /// </summary>
    public class DmccAxCptTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private DmccAxCptTaskViewElements _elements => Elements as DmccAxCptTaskViewElements;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public void TrialWillRun(ITaskTrial trial)
        {
        }

        public void TrialDidRun(ITaskTrial trial)
        {
        }

        /// <summary>
        /// Feedback is skipped, but done must still be called or the trial loop would not advance.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            done?.Invoke(this);
        }
    }
}
