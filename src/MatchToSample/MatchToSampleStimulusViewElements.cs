using NewMuri.Core;
using TMPro;
using UnityEngine.UI;

namespace MatchToSample
{
    /// <summary>
    /// The fixation mark and the sample: its picture and caption.
    /// </summary>
    public class MatchToSampleStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text fixation;
        public Image sampleImage;
        public TMP_Text sampleLabel;
    }
}
