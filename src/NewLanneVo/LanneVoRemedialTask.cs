using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// Remedial block: the remedial task runner runs it only right after a failed practice.
    /// </summary>
    public class LanneVoRemedialTask : LanneVoTask, IRemedialTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
