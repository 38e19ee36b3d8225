//CoreKnowledgeBuilderPracticeTask.cs
using UnityEngine;
using KBGeneralTask;
using TaskPattern;
using EFMat;

namespace CoreKnowledgeBuilder {
	/// <summary>
	/// Practice phase: it skips the round screen, counts wrong answers, and reports failedPractice
	/// once the count reaches the configured practiceErrorsForRemedial.
	/// </summary>
	public class CoreKnowledgeBuilderPracticeTask : CoreKnowledgeBuilderTask, IPracticeTask, IAbortablePracticeTask {
        protected int practiceErrors;
        /// <summary>
        /// Goes straight to PretrialDone with no round screen; the inherited PretrialDone still
        /// stamps the presentation time.
        /// </summary>
        protected override void DoPretrial (ITaskTrial trial) {
            this.PretrialDone(trial); 
        }
		 /// <summary>
		 /// Any result whose isCorrect is false adds one to the count, timeouts included.
		 /// </summary>
		 protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput) {
            var result = base.EvaluateTrial(trial, trialOutput) as CoreKnowledgeBuilderTaskTrialResult;
			if (result.isCorrect == false) {
				this.practiceErrors++;
			}
			return result;
		}
        protected int PracticeMissCount() { return this.practiceErrors; }

        /// <summary>
        /// For example, with practiceErrorsForRemedial set to 2, a second wrong answer marks the
        /// practice failed; a threshold of 0 fails every run.
        /// </summary>
        protected virtual bool FailedPractice() {
            return this.PracticeMissCount() >= this._taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput() {
            return new EFMatTaskOutput() {
                failedPractice = this.FailedPractice(),
            };
        }
	}

    /// <summary>
    /// Remedial phase: it never reports failure, and on its first trial it shows a splash whose
    /// Ready button starts that trial.
    /// </summary>
    public class CoreKnowledgeBuilderRemedialTask : CoreKnowledgeBuilderPracticeTask, IRemedialTask {
        protected override bool FailedPractice() {
            return false;
        }

        protected override void DoPretrial(ITaskTrial trial) {
            // Later trials fall through to the practice pretrial, which starts the trial at once.
            if (this.IsFirstTrial) {
                    EFMatRemedialSplashViewElements remedialSplashElements = (this.TaskViewPresenter.TaskView as CoreKnowledgeBuilderTaskView).GetElements.remedialSplashViewElements;

                    remedialSplashElements.container.gameObject.SetActive(true);
                    ((UnityEngine.UI.Button) remedialSplashElements.readyButton.GetComponent(typeof(UnityEngine.UI.Button))).onClick.AddListener(() => {
                            this.ReadyButtonClicked(trial);
                    });
            } else {
                base.DoPretrial(trial);
            }
        }
        /// <summary>
        /// Hides the splash and removes every Ready listener before starting, so the listener added
        /// for this trial does not linger.
        /// </summary>
        protected void ReadyButtonClicked(ITaskTrial trial) {
            EFMatRemedialSplashViewElements remedialSplashElements = (this.TaskViewPresenter.TaskView as CoreKnowledgeBuilderTaskView).GetElements.remedialSplashViewElements;

            remedialSplashElements.container.gameObject.SetActive(false);
            ((UnityEngine.UI.Button) remedialSplashElements.readyButton.GetComponent(typeof(UnityEngine.UI.Button))).onClick.RemoveAllListeners();
            base.DoPretrial(trial);
        }

        /// <summary>
        /// A trial index of 0 marks the first trial.
        /// </summary>
        protected bool IsFirstTrial { get { return this.GetTrialIndex() == 0; } }
    }
}
