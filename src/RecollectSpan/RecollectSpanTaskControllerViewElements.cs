using System.Collections.Generic;
using UnityEngine.UI;

namespace RecollectSpan
{
    /// <summary>
    /// The Recollect span scene's view: where the items show, the item buttons the answer is tapped
    /// on with its backspace, the answer so far and the feedback.
    /// </summary>
    public class RecollectSpanTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public Text stimulusText;
        public List<Button> itemButtons;
        public Button backspaceButton;
        public Text responseText;
        public Text feedbackText;
    }
}
