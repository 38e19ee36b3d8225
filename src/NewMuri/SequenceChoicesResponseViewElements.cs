using System.Collections.Generic;
using NewMuri.Core;
using TMPro;

namespace NewMuri
{
    /// <summary>
    /// The buttons of a choices response view: one per answer option, the submit and skip buttons,
    /// and the text practice feedback is shown on.
    /// </summary>
    public class SequenceChoicesResponseViewElements : CoreResponseViewElements
    {
        public List<MuriButton> options;
        public MuriButton submitButton;
        public MuriButton skipButton;
        public TMP_Text feedbackText;
    }
}
