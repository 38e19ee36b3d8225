/*
 * Task-level view that shows its container when presented and hides it when dismissed. The trial
 * lifecycle hooks do nothing, and feedback completes at once.
 */
using System;
using EFMat;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

using Object = UnityEngine.Object;

namespace Chegss
{
    public class ChegssTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
    {
        private ChegssTaskViewElements _elements => Elements as ChegssTaskViewElements;
        private ChegssTaskViewConfig _config => Config as ChegssTaskViewConfig;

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
        /// Calls done immediately with this view, so nothing is displayed here and the caller
        /// continues without waiting.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            done?.Invoke(this);
        }
    }
}
