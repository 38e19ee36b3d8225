using EFMat;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// The fluency practice: counts wrong and unanswered trials; with remedial in use, reaching
    /// practiceErrorsForRemedial of them fails the practice, so the remedial round runs.
    /// </summary>
    public class EFMatFluencyPracticeTask : EFMatFluencyTask, IPracticeTask
    {
        protected int practiceErrors;

        public override void Begin(System.Action<ITask> taskDone)
        {
            practiceErrors = 0;
            base.Begin(taskDone);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            if (!((GeneralTaskTrialResult)result).isCorrect)
            {
                practiceErrors++;
            }
            return result;
        }

        protected virtual bool FailedPractice()
        {
            return _taskConfig.usingRemedial && practiceErrors >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }
}
