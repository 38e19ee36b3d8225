using System;
using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// Task view of a "squared" task: shows its container while the task runs and hides it when the
    /// task ends. It shows no trial feedback of its own and completes feedback at once.
    /// </summary>
    public class SolvirelTaskView : GeneralTaskView, ITaskTrialFeedback
    {
        private SquaredTaskViewElements _elements => Elements as SquaredTaskViewElements;

        protected override bool DoPresent()
        {
            SetContainerActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            SetContainerActive(false);
            return false;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            done?.Invoke(this);
        }

        /// <summary>
        /// Elements of another type, or without a container, are left alone.
        /// </summary>
        private void SetContainerActive(bool active)
        {
            if (_elements != null && _elements.container != null)
            {
                _elements.container.gameObject.SetActive(active);
            }
        }
    }
}
