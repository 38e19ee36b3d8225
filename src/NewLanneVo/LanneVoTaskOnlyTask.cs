using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// Task-only block: the scored block run alone, without instruction screens.
    /// </summary>
    public class LanneVoTaskOnlyTask : LanneVoTask, IPracticeTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
