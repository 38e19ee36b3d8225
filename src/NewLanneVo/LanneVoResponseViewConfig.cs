using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoResponseViewConfig : ITaskViewConfig
    {
        /// <summary>
        /// The current trial's response labels.
        /// </summary>
        public LanneVoItemConfig itemConfig;
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
