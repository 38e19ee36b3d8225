/*
 * Task-only Stroop block: each evaluated trial logs "Task Only" and is then scored exactly as the
 * base task scores it.
 */
using TaskPattern;
using UnityEngine;

namespace NewDmccStroop
{
    public class DmccStroopTaskOnlyTask : DmccStroopTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
