using NewMuri.Core;
using TMPro;

namespace Chegss
{
    /// <summary>
    /// The word item of the stimulus: its container and text.
    /// </summary>
    public class ChegssStimulusItemViewElements : CoreStimulusViewElements
    {
        public TMP_Text label;
    }
}
