using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewDmccStroop
{
    /// <summary>
    /// Practice variant, as the other DMCC practice tasks: every evaluated trial counts as a
    /// practice error, whatever the result, so it always reports a failed practice.
    /// </summary>
    public class DmccStroopPracticeTask : DmccStroopTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            Debug.Log("Practice");
            practiceErrors++;
            return result;
        }

        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        /// <summary>
        /// The count is never negative, so this always reports a failed practice.
        /// </summary>
        protected virtual bool FailedPractice()
        {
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
