using EFMat;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Practice phase: it is failed, and the remedial phase after it runs, when it had at least
    /// practiceErrorsForRemedial wrong or missed answers.
    /// </summary>
    public class MuriMultiPracticeTask : MuriMultiTask, IPracticeTask
    {
        protected int practiceErrors = 0;

        protected override string Phase => "Practice";

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var result = (MuriMultiTaskTrialResult)base.EvaluateTrial(trial, trialOutput);
            if (!result.isCorrect)
            {
                practiceErrors++;
            }
            return result;
        }

        protected virtual bool FailedPractice()
        {
            return practiceErrors >= _taskConfig.practiceErrorsForRemedial;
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
