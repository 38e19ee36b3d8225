/*
 * Practice task that counts incorrect trials and reports in its task output whether they reached
 * the config's remedial threshold. It also sets isCorrect on the feedback properties.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
namespace CoreSpan {
    public class CoreSpanPracticeTask : CoreSpanTask, IPracticeTask, IAbortablePracticeTask {
        protected int practiceErrors = 0;
        
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
            var result = base.EvaluateTrial(trial, trialOutput) as CoreSpanTaskTrialResult;
            // Every result with isCorrect false counts as an error, whatever its timeout flag is.
            if (!result.isCorrect) { practiceErrors++; }
            Debug.Log($"[CoreSpanPracticeTask] EvaluateTrial - correct: {result.isCorrect}\n");
            return result;
        }

        protected int PracticeMissCount() {
            return practiceErrors;
        }

        protected virtual bool FailedPractice() {
            // With practiceErrorsForRemedial set to 2, two misses fail the practice and one does
            // not.
            return PracticeMissCount() >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput() {
            return new EFMat.EFMatTaskOutput() {
                failedPractice = FailedPractice()
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult) {
            var props = base.CreateTrialFeedbackProperties(trialOutput, trialResult) as CoreSpanFeedbackProperties;
            // If the base returns null or another type, a fresh object is used so the feedback
            // still carries isCorrect.
            if (props == null) { props = new CoreSpanFeedbackProperties(); }
            var result = trialResult as CoreSpanTaskTrialResult;
            props.isCorrect = result.isCorrect;
            return props;
        }
	}
}
