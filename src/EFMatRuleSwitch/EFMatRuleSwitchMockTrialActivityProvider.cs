/*
 * Creates the rule-switch mock trial tutorial activity once and keeps any existing Activity on
 * later calls.
 */
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialActivityProvider : MockTrialActivityProvider
    {
        protected override void CreateActivity()
        {
            if (Activity == null)
            {
                Activity = new EFMatRuleSwitchMockTrialTutorialActivity();
            }
        }
    }
}
