using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// The trial's response words, its timing, the keyboard input settings, the button alphas
    /// while answers are taken and while they are not, and the stage's feedback settings.
    /// </summary>
    public class VelveTorResponseViewConfig : ITaskViewConfig
    {
        public VelveTorItemConfig itemConfig;
        public VelveTorTimingConfig timingConfig;
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
        public float enabledButtonAlpha;
        public float disabledButtonAlpha;
        public MuriFeedbackSettings feedbackSettings;
    }
}
