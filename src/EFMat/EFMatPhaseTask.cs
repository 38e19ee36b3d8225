using System;
using NewMuri.Core;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// A phase of an EFMat task run by a task runner: practice (isPractice), remedial (a subclass
    /// that is an IRemedialTask) or assessment. It counts the trials that are not right; a practice
    /// reports a failure once ErrorsForRemedial of them are (a remedial round never fails).
    /// </summary>
    public class EFMatPhaseTask : CoreTask
    {
        public bool isPractice;

        private int _errors;

        public string PhaseName => this is IRemedialTask ? "Remedial" : isPractice ? "Practice" : "Assessment";

        /// <summary>
        /// How many wrong trials fail the practice; never, unless a task says so.
        /// </summary>
        protected virtual int ErrorsForRemedial => int.MaxValue;

        public override void Begin(Action<ITask> taskDone)
        {
            _errors = 0;
            base.Begin(taskDone);
        }

        protected override void AddResultsToAccumulator(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            base.AddResultsToAccumulator(taskTrialResult, trialOutput);
            if (!((GeneralTaskTrialResult)taskTrialResult).isCorrect)
            {
                _errors++;
            }
        }

        /// <summary>
        /// Ends the trial log and writes the phase's summary (nothing for a phase that ran no trial).
        /// </summary>
        protected override void FinalizeLoggers()
        {
            FinalizeEFMatLoggers();
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = isPractice && !(this is IRemedialTask) && _errors >= ErrorsForRemedial };
        }
    }
}
