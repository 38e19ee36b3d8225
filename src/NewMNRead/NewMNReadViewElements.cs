using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewMNRead
{
    /// <summary>
    /// The reading view: the sentence, the button tapped when it has been read, the field the
    /// errors are entered in with its submit button, and the feedback text.
    /// </summary>
    public class NewMNReadViewElements : MonoBehaviour, ITaskViewElements
    {
        public Text sentenceText;
        public Button doneButton;
        public InputField errorsField;
        public Button submitButton;
        public Text feedbackText;
    }
}
