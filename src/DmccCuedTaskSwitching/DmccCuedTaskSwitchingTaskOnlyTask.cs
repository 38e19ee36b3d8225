using TaskPattern;
using UnityEngine;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Task-only run of the old state: the scored block run alone, without instruction screens.
    /// </summary>
    public class DmccCuedTaskSwitchingTaskOnlyTask : DmccCuedTaskSwitchingTask, IPracticeTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
