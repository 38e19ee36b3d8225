/*
 * Serializable view config that adds a mock trial type, which picks whether the rule-switch mock
 * trial opens as shapes, colours or mixed.
 */
using System;

namespace EFMatRuleSwitch
{
    using EFMat;

    [Serializable]
    public class EFMatRuleSwitchMockTrialViewConfig : EFMatMockTrialViewConfig
    {
        public MockTrialType mockTrialType;
        public enum MockTrialType
        {
            Shapes,
            Colors,
            Mixed
        }
    }
}
