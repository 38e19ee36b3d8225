using TaskPattern;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Task-only and assessment variant; it scores trials like the base task.
    /// </summary>
    public class DmccAxCptTaskOnlyTask : DmccAxCptTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
