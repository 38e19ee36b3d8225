/*
 * Shows and hides the DmccAxCpt task by toggling its container's active state; the trial lifecycle
 * hooks do nothing.
 */
using System;
using UnityEngine;
using DG.Tweening;

using TaskPattern;
using EFMat;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    public class DmccAxCptTaskView: GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        DmccAxCptTaskViewElements _elements { get { return Elements as DmccAxCptTaskViewElements; }}
        DmccAxCptTaskViewConfig _config { get { return Config as DmccAxCptTaskViewConfig; }}

        /// <summary>
        /// Returns false after activating the container; DoDismiss mirrors this by deactivating it.
        /// </summary>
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
        /// No feedback is displayed: done is invoked at once when given, so the task goes on
        /// without waiting.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {

            if (done != null) {
                done(this);
            }
        }
    }
}
