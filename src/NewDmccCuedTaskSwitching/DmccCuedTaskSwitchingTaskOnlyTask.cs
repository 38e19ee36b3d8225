using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// Task-only run: the scored block run alone, without instruction screens.
    /// </summary>
    public class DmccCuedTaskSwitchingTaskOnlyTask : DmccCuedTaskSwitchingTask, IPracticeTask
    {
        protected override TaskPattern.ITaskTrialResult EvaluateTrial(TaskPattern.ITaskTrial trial, TaskPattern.ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");

            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
