using EFMat;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Tutorial activity that builds its view around the mock trial view and plays its sequences
    /// without user taps.
    /// </summary>
    public class EFMatRuleSwitchMockTrialTutorialActivity : MockTrialActivity
    {
        protected override void CreateView()
        {
            if (View == null)
            {
                // The mock trial view is attached here so sequence events can drive the shown
                // stimuli.
                View = new EFMatRuleSwitchMockTrialTutorialActivityView().SetMockTrialView(MockTrialView());
                
            }
        }

        /// <summary>
        /// Sequences continue on their own after each one, and the user is never asked to tap to
        /// continue.
        /// </summary>
        protected override void SetViewConfig()
        {
            //Set the behaviors for when the tutorial should play and when it should wait for another user event
            View.SetConfig(new MockTrialActivityViewConfig()
            {
                autoContinueAfterSequences = true,
                waitForUserToContinue = false,
                infoViewConfig = _config.infoViewConfig
            });
        }
    }
}
