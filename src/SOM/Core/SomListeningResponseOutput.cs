using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// A Listening answer, given with Continue: the taps on the clip-set buttons and whether
    /// every set had been heard to its end.
    /// </summary>
    public class SomListeningResponseOutput : ISomResponseOutput
    {
        /// <summary>
        /// A tap on a button, at an epoch time in milliseconds.
        /// </summary>
        public class ButtonPress
        {
            public int buttonIndex;
            public double time;
        }

        public bool TimedOut { get; set; }
        public double StartTimeEpoch { get; set; }
        public double ResponseTimeEpoch { get; set; }

        public List<ButtonPress> ButtonPresses { get; set; } = new List<ButtonPress>();
        public bool AllClipSetsHeard { get; set; }
    }
}
