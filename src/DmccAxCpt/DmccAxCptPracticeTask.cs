using EFMat;
using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Practice phase: every evaluated trial counts as a practice error, whatever the result, so
    /// the task always reports a failed practice.
    /// </summary>
    public class DmccAxCptPracticeTask : DmccAxCptTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            practiceErrors++;
            return base.EvaluateTrial(trial, trialOutput);
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput
            {
                failedPractice = practiceErrors >= 0
            };
        }
    }
}
