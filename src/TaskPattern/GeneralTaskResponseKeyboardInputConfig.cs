namespace TaskPattern
{
    /// <summary>
    /// Keyboard input settings handed to a response view: whether keys answer, which keys (a
    /// ", "-separated KeyCode list, one per button), and whether key labels are shown.
    /// </summary>
    public class GeneralTaskResponseKeyboardInputConfig : ITaskResponseViewKeyboardInputConfig
    {
        public GeneralTaskResponseKeyboardInput keyboardInputObject;
        public bool keyboardInputsEnabled;
        public string keyListString;
        public bool keyLabelsEnabled;
    }
}
