using NewMuri.Core;
using TMPro;

namespace NewVelveTor
{
    /// <summary>
    /// The stimulus screen: the fixation mark shown during the inter-trial interval and the
    /// stimulus word.
    /// </summary>
    public class VelveTorStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text fixation;
        public TMP_Text stimulus;
    }
}
