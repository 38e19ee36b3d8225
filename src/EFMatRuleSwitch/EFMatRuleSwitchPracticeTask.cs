/*
 * Practice version of the rule-switch task. The base task evaluates each trial, and this class
 * counts the incorrect results and reports in its task output whether practice was failed.
 * FailedPractice here uses the mixed-practice threshold, and subclasses swap in other checks.
 * ReadyButtonClicked hides the remedial splash and removes its ready-button listeners before
 * running the normal pretrial.
 */
using UnityEngine.UI;
using TaskPattern;

namespace EFMatRuleSwitch
{
    using EFMat;
    using EFMatCongruency;
    
    public class EFMatRuleSwitchPracticeTask : EFMatRuleSwitchTask, IPracticeTask, IAbortablePracticeTask
    {
        /// <summary>
        /// Counts trials that the base evaluation marked incorrect; FailedPractice compares it with
        /// a threshold.
        /// </summary>
        protected int practiceErrors = 0;
        protected bool dme = true;
        
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatRuleSwitchTaskTrialResult trialResult = base.EvaluateTrial(trial, trialOutput) as EFMatRuleSwitchTaskTrialResult;

            if (!trialResult.isCorrect)
            {
                practiceErrors++;
            }
            
            return trialResult;
        }
        
        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        protected virtual bool FailedPractice()
        {
            // Uses >= so that, with a threshold of 3, the third error marks practice as failed.
            return PracticeMissCount() >= _taskConfig.mixedPracticeErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput() {failedPractice = FailedPractice()};
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            base.DoPretrial(trial);
        }
        
        protected void ReadyButtonClicked(ITaskTrial trial) 
        {
            EFMatRemedialSplashViewElements rSVEle = (TaskViewPresenter.TaskView as EFMatCongruencyTaskView).GetElements.remedialSplashViewElements;
            rSVEle.container.gameObject.SetActive(false);
            // Removing the listeners keeps a later splash from stacking this handler again for an
            // earlier trial.
            rSVEle.readyButton.GetComponent<Button>().onClick.RemoveAllListeners();
            base.DoPretrial(trial);
        }
    }
}
