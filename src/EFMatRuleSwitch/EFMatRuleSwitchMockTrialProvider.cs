/*
 * Creates the rule-switch mock trial view on the first call and keeps it afterwards; every call
 * also writes a debug line.
 */
using UnityEngine;
using TaskPattern;
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialProvider : MockTrialProvider
    {
        protected override void CreateView()
        {
            Debug.Log("[EFMatRuleSwitchMockTrialProvider] CreateView\n");
            if (View == null)
            {
                View = new EFMatRuleSwitchMockTrialView();
            }
        }
    }
}
