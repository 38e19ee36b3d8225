using TaskPattern;
using TMPro;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The stimulus area: the card and the cue naming the rule of the trial.
    /// </summary>
    public class EFMatRuleSwitchStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatRuleSwitchStimulusItemViewElements stimViewElements;
        public TMP_Text cueLabel;
    }
}
