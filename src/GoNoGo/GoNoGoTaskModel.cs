/*
 * Practice and remedial variants of the Go/No-Go task. The practice task counts trials whose
 * result is not correct as they are evaluated. It reports failed practice once that count reaches
 * the configured remedial threshold. The remedial task records each trial's number so it can spot
 * the first trial. On that trial it shows a splash screen whose ready button starts the normal
 * pretrial step. It always reports that practice did not fail.
 */
using TaskPattern;

namespace GoNoGo {
    public class GoNoGoPracticeTask : GoNoGoTask, IPracticeTask, IAbortablePracticeTask {
        protected int practiceErrors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
            var result = base.EvaluateTrial(trial, trialOutput) as GoNoGoTaskTrialResult;
            // Each trial whose result has isCorrect false adds one error.
            if (!result.isCorrect) practiceErrors++;

            return result;
        }

        protected int PracticeMissCount() {
            return practiceErrors;
        }

        protected virtual bool FailedPractice() {
            // With a threshold of 3, for example, 2 errors pass and 3 errors fail.
            return PracticeMissCount() >= _taskConfig.PracticeErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput() {
            return new EFMat.EFMatTaskOutput {
                failedPractice = FailedPractice()
            };
        }
    }

    public class GoNoGoRemedialTask : GoNoGoPracticeTask, IRemedialTask {
        protected int TrialNumber;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue) {
            var trial = (GoNoGoTaskTrial)currentTrial;
            // The number is recorded from the trial passed in, before the base picks the next
            // trial, so IsFirstTrial refers to that trial.
            TrialNumber = trial.TrialNumber;
            return base.NextTrial(currentTrial, algorithmValue);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
            return base.EvaluateTrial(trial, trialOutput);
        }

        protected override void DoPretrial(ITaskTrial trial) {
            // On the first trial the base pretrial is deferred: the splash is shown and the
            // response view is configured now. The base step runs only when the ready button is
            // clicked.
            if (IsFirstTrial) {
                var remedialSplashScreen = (TaskViewPresenter.TaskView as GoNoGoTaskView).GetElements.remedialSplashViewElements;
                remedialSplashScreen.container.gameObject.SetActive(true);
                remedialSplashScreen.readyButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ReadyButtonClicked(trial));

                var nextItem = _itemConfigurator.CurrentTrial;
                trial.ResponseView()?.SetConfig(NextResponseViewConfig(nextItem));
            }
            else {
                base.DoPretrial(trial);
            }
        }

        protected void ReadyButtonClicked(ITaskTrial trial) {
            var remedialSplashScreen = (TaskViewPresenter.TaskView as GoNoGoTaskView).GetElements.remedialSplashViewElements;
            remedialSplashScreen.container.gameObject.SetActive(false);
            // Clearing the listeners stops a later splash from firing this handler again with an
            // old trial.
            remedialSplashScreen.readyButton.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();

            base.DoPretrial(trial);
        }

        protected override GoNoGoTaskResponseViewConfig NextResponseViewConfig(GoNoGoTaskDatasetItem nextItem) {
            var config = base.NextResponseViewConfig(nextItem);
            // Marks the response view config so the view resets for the remedial run.
            config.ShouldResetForRemedial = true;
            return config;
        }

        protected bool IsFirstTrial => TrialNumber == 0;

        /// <summary>
        /// Declared anew rather than overriding, so calls made through GoNoGoPracticeTask still
        /// reach its threshold check. This class's TaskOutput calls this version, so it reports
        /// false.
        /// </summary>
        protected virtual bool FailedPractice() {
            return false;
        }

        public override ITaskOutput TaskOutput() {
            return new EFMat.EFMatTaskOutput {
                failedPractice = FailedPractice()
            };
        }
    }
}
