using TaskPattern;
using NewVelveTor;
using JALVOTIA.Core;

namespace VelveTor
{
    /// <summary>
    /// The trial's two response words with their inks, its timing, and the scene's keyboard input
    /// whose first key answers for buttonA and second for buttonB.
    /// </summary>
    public class VelveTorResponseViewConfig : ITaskViewConfig
    {
        public VelveTorItemConfig itemConfig;
        public VelveTorTimingConfig timingConfig;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
