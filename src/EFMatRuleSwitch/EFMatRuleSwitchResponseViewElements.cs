using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The two answers: A (left: a vowel, an even number) and B (right: a consonant, an odd
    /// number).
    /// </summary>
    public class EFMatRuleSwitchResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatRuleSwitchResponseItemViewElements responseA;
        public EFMatRuleSwitchResponseItemViewElements responseB;
    }
}
