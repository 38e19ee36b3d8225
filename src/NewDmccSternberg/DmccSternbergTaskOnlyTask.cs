/*
 * Task-only variant that logs a marker before each trial evaluation and otherwise evaluates as the
 * base task.
 */
using TaskPattern;
using UnityEngine;

namespace NewDmccSternberg
{
    public class DmccSternbergTaskOnlyTask : DmccSternbergTask, IPracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial (ITaskTrial trial, ITaskTrialOutput trialOutput) 
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
