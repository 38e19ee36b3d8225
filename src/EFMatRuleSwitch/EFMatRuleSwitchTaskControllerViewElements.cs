using EFMat;
using EFMatCongruency;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The rule-switch scene's parts: the congruency screen, the stimulus and answer areas, and the
    /// mock-trial tutorial's mock trial and view.
    /// </summary>
    public class EFMatRuleSwitchTaskControllerViewElements : EFMatCongruencyTaskControllerViewElements
    {
        public EFMatRuleSwitchStimulusViewElements stimulusViewElements;
        public EFMatRuleSwitchResponseViewElements responseViewElements;
        public EFMatRuleSwitchMockTrialViewElements mockTrialViewElements;
        public MockTrialActivityViewElements mockTrialActivityViewElements;
    }
}
