using NewMuri.Core;
using TMPro;
using UnityEngine.UI;

namespace NewMuriMulti
{
    /// <summary>
    /// One stimulus slot, found by its object's name (the trial file's slot name): the picture, its
    /// label, and the labels above and below it.
    /// </summary>
    public class MuriMultiStimulusItemViewElements : CoreStimulusViewElements
    {
        public Image image;
        public TMP_Text label;
        public TMP_Text topLabel;
        public TMP_Text bottomLabel;
    }
}
