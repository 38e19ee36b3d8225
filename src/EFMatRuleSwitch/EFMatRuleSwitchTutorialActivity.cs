/*
 * Gives the base tutorial activity the rule-switch tutorial view and plays it directly when the
 * tutorial starts, writing a debug line.
 */
using EFMat;
using UnityEngine;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchTutorialActivity : EFMatTutorialActivity
    {
        protected override void PlayTutorial()
        {
            Debug.Log("[EFMatRuleSwitchTutorialActivity] PlayTutorial\n");
            _tutorialView.Play();
        }

        protected override EFMatTutorialView CreateTutorialView()
        {
            return new EFMatRuleSwitchTutorialView();
        }
    }
}
