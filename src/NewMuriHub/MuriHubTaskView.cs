/*
 * Top-level task view: presenting shows its container and dismissing hides it. Its trial lifecycle
 * hooks do nothing. Its feedback step finishes at once by calling done with itself, so it adds no
 * delay to feedback.
 */
using EFMat;
using System;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTaskView: GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        MuriHubTaskViewElements _elements => Elements as MuriHubTaskViewElements;
        MuriHubTaskViewConfig _config => Config as MuriHubTaskViewConfig;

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

        #region ITrialLifecycleDelegate

        public void TrialWillRun(ITaskTrial trial)
        {
        }

        public void TrialDidRun(ITaskTrial trial)
        {
        }
        #endregion

        #region ITaskTrialFeedback

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // A null callback is skipped.
            done?.Invoke(this);
        }
        #endregion
    }
}
