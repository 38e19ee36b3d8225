using TaskPattern;
using UnityEngine;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// First remedial run of the old state: the remedial task runner runs it only right after a
    /// failed practice. It scores trials exactly like the base task.
    /// </summary>
    public class DmccCuedTaskSwitchingRemedialTask : DmccCuedTaskSwitchingTask, IRemedialTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
