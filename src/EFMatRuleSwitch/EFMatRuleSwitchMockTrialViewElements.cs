/*
 * Serializable elements for the rule-switch mock trial view: the stimulus and response elements it
 * draws into and the stimulus set it reads sprites and colours from.
 */
using UnityEngine;
using System;

namespace EFMatRuleSwitch
{
    
    using EFMat;

    [Serializable]
    public class EFMatRuleSwitchMockTrialViewElements : EFMatMockTrialViewElements
    {
        public EFMatRuleSwitchStimulusViewElements    stimulusViewElements;
        public EFMatRuleSwitchResponseViewElements    responseViewElements;
        public EFMatCongruencyStimulusSet             stimulusSet;        
    }
}
