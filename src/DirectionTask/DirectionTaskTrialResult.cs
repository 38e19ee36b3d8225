using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// One evaluated direction trial, also the feedback it shows: its phase and number, the
    /// stimulus's direction and the answer ("" when none came in time), the algorithm's level it
    /// played at, and the reaction time in ms (-1 when timed out).
    /// </summary>
    public class DirectionTaskTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public string phase;
        public int trialNum;
        public string direction;
        public string response;
        public double level;
        public double reactionTime;
    }
}
