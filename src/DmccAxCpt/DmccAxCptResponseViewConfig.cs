using JALVOTIA.Core;
using TaskPattern;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    /// <summary>
    /// The response view's settings for the current trial: button labels, opacities and keys.
    /// </summary>
    public class DmccAxCptResponseViewConfig : ITaskViewConfig
    {
        public DmccAxCptTaskConfig taskConfig;
        public DmccAxCptItemConfig itemConfig;
        public DmccAxCptTimingConfig timingConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
