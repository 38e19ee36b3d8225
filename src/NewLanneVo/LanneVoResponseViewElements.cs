using NewMuri;
using NewMuri.Core;

namespace NewLanneVo
{
    /// <summary>
    /// The two response buttons: buttonA answers 1, buttonB answers 2.
    /// </summary>
    public class LanneVoResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
    }
}
