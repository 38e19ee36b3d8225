/*
 * Shows the task's container on present and hides it on dismiss. It answers trial feedback by
 * calling done right away with itself, so the caller carries on synchronously. The trial lifecycle
 * hooks are empty, so this view adds nothing per trial.
 */
namespace MuriHub
{
    using System;
    using EFMat;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubTaskView</c> subclasses <c>GeneralTaskView</c> to provide a task specific task
    /// view. Adopts the methods implemented by <c>ITaskTrialFeedback</c> and
    /// <c>ITrialLifecycleDelegate</c>.
    /// </summary>
    public class MuriHubTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private MuriHubTaskViewElements _elements => Elements as MuriHubTaskViewElements;
        private MuriHubTaskViewConfig _config => Config as MuriHubTaskViewConfig;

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

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // There is no visual feedback here; completion is reported immediately.
            done?.Invoke(this);
        }
    }
}
