/*
 * Listening trial result that adds the button presses and the response start and end times to the
 * general result.
 */
using TaskPattern;
using System.Collections.Generic;
using SOM.Core;

namespace SOM.Listening
{
    public class SOMListeningTaskTrialResult : GeneralTaskTrialResult
    {
        public List<SomListeningResponseOutput.ButtonPress> buttonPresses;
        public double startTime;
        public double endTime;
    }
}
