using NewMuri.Core;

namespace NewMuri
{
    /// <summary>
    /// The two answer buttons of a sequence-driven response view: buttonA answers 1, buttonB 2.
    /// </summary>
    public class SequenceButtonsResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
    }
}
