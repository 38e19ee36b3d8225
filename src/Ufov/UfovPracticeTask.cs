using EFMat;
using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The practice round: its fixed trials with feedback; any wrong or missed trial fails the
    /// practice, so the remedial round runs next.
    /// </summary>
    public class UfovPracticeTask : UfovTask, IPracticeTask
    {
        private int _errors;

        public override void Begin(System.Action<ITask> taskDone)
        {
            _errors = 0;
            base.Begin(taskDone);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            if (!((GeneralTaskTrialResult)result).isCorrect)
            {
                _errors++;
            }
            return result;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = _errors > 0 };
        }
    }
}
