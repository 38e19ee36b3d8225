using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// First remedial run: the remedial task runner runs it only right after a failed practice. It
    /// scores trials exactly like the base task.
    /// </summary>
    public class DmccCuedTaskSwitchingRemedialTask : DmccCuedTaskSwitchingTask, IRemedialTask
    {
        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");

            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
