using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// A MART answer: the taps on the instrument buttons while the music played, with the keys of
    /// the instruments tapped.
    /// </summary>
    public class SomMartResponseOutput : ISomResponseOutput
    {
        public bool TimedOut { get; set; }
        public double StartTimeEpoch { get; set; }
        public double ResponseTimeEpoch { get; set; }

        public List<SomListeningResponseOutput.ButtonPress> ButtonPresses { get; set; } = new List<SomListeningResponseOutput.ButtonPress>();
        public List<string> TappedInstruments { get; set; } = new List<string>();
    }
}
