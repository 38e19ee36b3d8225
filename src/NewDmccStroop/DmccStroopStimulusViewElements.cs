using NewMuri.Core;
using TMPro;

namespace NewDmccStroop
{
    /// <summary>
    /// The label the colour word is written on, in its ink colour.
    /// </summary>
    public class DmccStroopStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text label;
    }
}
