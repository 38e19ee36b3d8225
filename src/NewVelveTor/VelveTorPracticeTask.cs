using EFMat;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// Practice phase: it is failed, and the remedial phase after it runs, when at least
    /// PracticeErrorsForRemedial of its answers were wrong or missing.
    /// </summary>
    public class VelveTorPracticeTask : VelveTorTask, IPracticeTask
    {
        protected int practiceErrors = 0;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var result = (VelveTorTaskTrialResult)base.EvaluateTrial(trial, trialOutput);
            if (!result.isCorrect)
            {
                practiceErrors++;
            }
            return result;
        }

        protected virtual bool FailedPractice()
        {
            return practiceErrors >= _taskConfig.PracticeErrorsForRemedial;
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
