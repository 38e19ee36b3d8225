/*
 * Back2Task variant for the task-only flow. It logs a marker and otherwise defers trial evaluation
 * to the base task.
 */
using BGC.Utility;
using EFMat;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2TaskOnlyTask : Back2Task, IPracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
