/*
 * Remedial variant that logs a marker and then evaluates as the base task; its FailedPractice
 * returns false.
 */
using TaskPattern;
using UnityEngine;

namespace NewDmccSternberg
{
    public class DmccSternbergRemedialTask : DmccSternbergTask, IRemedialTask
    {
        virtual protected bool FailedPractice()
        {
            return false;
        }

        protected override ITaskTrialResult EvaluateTrial (ITaskTrial trial, ITaskTrialOutput trialOutput) 
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
