using UnityEngine;
using UnityEngine.UI;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// One answer: its button and the picture on it.
    /// </summary>
    public class EFMatRuleSwitchResponseItemViewElements : MonoBehaviour
    {
        public Button button;
        public Image image;
    }
}
