using NewMuri;
using NewMuri.Core;

namespace NewDmccStroop
{
    /// <summary>
    /// The colour buttons, A to D in the order of the stimulus set's response colours.
    /// </summary>
    public class DmccStroopResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
        public MuriButton buttonC;
        public MuriButton buttonD;
    }
}
