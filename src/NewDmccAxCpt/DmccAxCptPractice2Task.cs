using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Second practice variant: every evaluated trial increments practiceErrors, whatever the result,
    /// so the task always reports a failed practice.
    /// </summary>
    public class DmccAxCptPractice2Task : DmccAxCptTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var result = base.EvaluateTrial(trial, trialOutput) as DmccAxCptTaskTrialResult;
            Debug.Log("Practice");
            practiceErrors++;
            return result;
        }

        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        protected virtual bool FailedPractice()
        {
            // The count is never negative, so this always reports a failed practice.
            return PracticeMissCount() >= 0;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput
            {
                failedPractice = FailedPractice()
            };
        }
    }
}
