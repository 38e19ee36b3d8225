using System.Linq;
using NewMuri;
using NewMuri.Core;

namespace NewMuriMulti
{
    /// <summary>
    /// The answer buttons, in answer order: the trial file's first answer goes on buttonA.
    /// </summary>
    public class MuriMultiResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
        public MuriButton buttonC;

        public MuriButton[] Buttons => new[] { buttonA, buttonB, buttonC }.Where(button => button != null).ToArray();
    }
}
