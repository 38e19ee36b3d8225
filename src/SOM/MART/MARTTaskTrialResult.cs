using System.Collections.Generic;
using SOM.Core;

namespace SOM.MART
{
    /// <summary>
    /// A MART trial's taps (button, time) and the instruments tapped, with when the taps could
    /// start and when the answer went.
    /// </summary>
    public class MARTTaskTrialResult : TaskPattern.GeneralTaskTrialResult
    {
        public List<SomListeningResponseOutput.ButtonPress> buttonPresses;
        public List<string> tappedInstruments;
        public double startTime;
        public double endTime;
    }
}
