using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// The answer settings of a choices response view: keys for the option buttons, the buttons'
    /// opacity while they take answers and while they do not, a submit button (and its caption) that
    /// confirms the selected option, and a skip button (and its key) that answers "".
    /// </summary>
    public class SequenceChoicesResponseViewConfig : ITaskViewConfig
    {
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
        public float enabledButtonAlpha = 1f;
        public float disabledButtonAlpha = 0.25f;
        public bool useSubmitButton;
        public string submitButtonText;
        public bool enableSkip;
        public string skipKey;
    }
}
