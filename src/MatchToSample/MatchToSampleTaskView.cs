/*
 * Shows and hides the match-to-sample task container and joins the trial lifecycle and feedback
 * flow without doing any work of its own. Both lifecycle hooks are empty, and feedback completes
 * at once.
 */
using TaskPattern;
using CoreTP;
using System;
using UnityEngine;
using NewMuri;
using NewMuri.Core;
using UnityEngine.UI;
using EFMat;

namespace MatchToSample
{
    public class MatchToSampleTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private MatchToSampleTaskViewElements _elements { get => Elements as MatchToSampleTaskViewElements; }
        private MatchToSampleTaskViewConfig _config { get => Config as MatchToSampleTaskViewConfig; }


        protected override bool DoPresent()
        {
            // Present and dismiss only toggle the container's active state, and both return false.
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
            // done is invoked right away with this view, so no feedback is displayed; a null
            // callback is skipped.
            done?.Invoke(this);
        }

    }
}
