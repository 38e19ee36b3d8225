/*
 * Remedial variant marked with IRemedialTask; it logs "Remedial" for each trial and otherwise
 * evaluates trials exactly as the base task does.
 */
using TaskPattern;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingRemedial2Task : DmccCuedTaskSwitchingTask, IRemedialTask
    {
        protected virtual bool FailedPractice()
        {
            return false;
        }

        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
           
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
