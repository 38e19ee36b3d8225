using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// The button colours of the trial, its timing and the response keys.
    /// </summary>
    public class DmccStroopResponseViewConfig : ITaskViewConfig
    {
        public DmccStroopItemConfig itemConfig;
        public DmccStroopTimingConfig timingConfig;
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
