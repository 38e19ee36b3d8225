using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The stimulus card: its picture and its text.
    /// </summary>
    public class EFMatRuleSwitchStimulusItemViewElements : MonoBehaviour
    {
        public Image image;
        public TMP_Text label;
    }
}
