using TaskPattern;
using UnityEngine;

namespace NewDmccStroop
{
    /// <summary>
    /// Remedial variant; it runs the base evaluation and adds only a debug log.
    /// </summary>
    public class DmccStroopRemedialTask : DmccStroopTask, IRemedialTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
