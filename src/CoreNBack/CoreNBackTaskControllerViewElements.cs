using UnityEngine.UI;

namespace CoreNBack
{
    /// <summary>
    /// The n-back scene's view: the item (its picture's name), the collect and pass
    /// buttons, and the feedback.
    /// </summary>
    public class CoreNBackTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public Text stimulusText;
        public Button collectButton;
        public Button passButton;
        public Text feedbackText;
    }
}
