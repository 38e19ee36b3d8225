using NewMuri.Core;
using TMPro;
using UnityEngine.UI;

namespace NewLanneVo
{
    /// <summary>
    /// The stimulus screen: the fixation mark shown during the inter-trial interval and the left
    /// and right stimulus images.
    /// </summary>
    public class LanneVoStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text fixation;
        public Image stimLeft;
        public Image stimRight;
    }
}
