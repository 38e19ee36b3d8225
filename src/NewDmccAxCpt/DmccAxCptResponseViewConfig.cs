using TaskPattern;
using DmccAxCpt;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The response view's settings for the current trial.
    /// </summary>
    public class DmccAxCptResponseViewConfig : ITaskViewConfig
    {
        public DmccAxCptItemConfig itemConfig;
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
        public float enabledButtonAlpha = 1f;
        public float disabledButtonAlpha = 0.25f;
    }
}
