using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// One trial's result. The inherited isCorrect and timedOut score the probe answer; the cue
    /// answer is scored in cueIsCorrect and cueTimedOut. Answers are 1 (Other) or 2 (AX), 0 when
    /// none came. Times are Epoch milliseconds: the trial's start after its inter-trial wait, cue,
    /// border and probe onsets, and when each answer was asked for and given (-1 when none came).
    /// </summary>
    public class DmccAxCptTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double presentCueTime;
        public double presentBorderTime;
        public double presentProbeTime;

        public int cueResponse;
        public bool cueIsCorrect;
        public bool cueTimedOut;
        public double cueResponseStartTime;
        public double cueResponseTime;

        public int response;
        public double responseStartTime;
        public double responseTime;
    }
}
