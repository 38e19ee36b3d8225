using NewMuri.Core;
using TMPro;
using UnityEngine.UI;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The letter label for cue and probe, and the coloured border shown before and with the probe.
    /// </summary>
    public class DmccAxCptStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text label;
        public Image border;
    }
}
