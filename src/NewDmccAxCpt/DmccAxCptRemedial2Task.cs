using TaskPattern;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Remedial variant, run only after a failed practice; it scores trials like the base task.
    /// </summary>
    public class DmccAxCptRemedial2Task : DmccAxCptTask, IRemedialTask
    {
        protected virtual bool FailedPractice()
        {
            return false;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
