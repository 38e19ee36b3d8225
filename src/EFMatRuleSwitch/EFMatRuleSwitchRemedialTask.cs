/*
 * Remedial run of the rule-switch practice that never reports failure. Before the first trial it
 * shows the remedial splash and holds back the normal pretrial until the ready button is tapped.
 * Later trials go straight to the base pretrial.
 */
using TaskPattern;
using EFMat;
using UnityEngine;
using EFMatCongruency;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchRemedialTask : EFMatRuleSwitchPracticeTask, IRemedialTask
    {
        protected bool isPractice;
        
        protected override bool FailedPractice()
        {
            return false;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            (Algorithm as SimpleSequenceAlgorithm).GetValue();
            
            Debug.Log(_itemConfigurator.trialIndex);
            Debug.Log(isPractice);
            if (_itemConfigurator.trialIndex == 0 ) 
            {
                Debug.Log("true");
                var rSVEle = (TaskViewPresenter.TaskView as EFMatCongruencyTaskView).GetElements.remedialSplashViewElements;
                Debug.Log(rSVEle);
                rSVEle.container.gameObject.SetActive(true);
                // The listener captures this trial, so the tap starts the trial that was held
                // back, and ReadyButtonClicked then removes the listener.
                rSVEle.readyButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>{ReadyButtonClicked(trial);});
            } else {
                base.DoPretrial(trial);
            }
        }
    }
}
