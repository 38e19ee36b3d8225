/*
 * Remedial form of Back2Task that logs a marker, defers evaluation to the base task, and reports
 * no failed practice.
 */
using BGC.Utility;
using EFMat;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2RemedialTask : Back2Task, IRemedialTask
    {
        protected virtual bool FailedPractice() { return false; }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
