/*
 * Practice form of Back2Task. Evaluation defers to the base task, and the task output reports a
 * failedPractice flag taken from FailedPractice.
 */
using EFMat;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewBack2
{
    public class Back2PracticeTask : Back2Task, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Back2TaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as Back2TaskTrialResult;

            Debug.Log("Practice");
            // The counter rises once per evaluated trial, whatever the result; PracticeMissCount
            // exposes it.
            practiceErrors++;

            return result;
        }

        protected int PracticeMissCount() { return practiceErrors; }
        protected virtual bool FailedPractice() { return PracticeMissCount() >= 0; }
        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput()
            {
                failedPractice = FailedPractice(),
            };
        }
    }
}
