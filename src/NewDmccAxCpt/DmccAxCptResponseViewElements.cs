using NewMuri;
using NewMuri.Core;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The two answer buttons: buttonA "Other" (answer 1), buttonB "AX" (answer 2).
    /// </summary>
    public class DmccAxCptResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
    }
}
