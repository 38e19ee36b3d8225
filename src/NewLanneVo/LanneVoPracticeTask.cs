using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// Practice block, whose output reports failedPractice. As in the sibling MURI tasks, every
    /// evaluated trial counts as a practice miss, so a practice that ran always reports a failed
    /// practice and the remedial block (when built) follows it.
    /// </summary>
    public class LanneVoPracticeTask : LanneVoTask, IPracticeTask, IAbortablePracticeTask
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
