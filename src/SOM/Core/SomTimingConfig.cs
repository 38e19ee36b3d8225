namespace SOM.Core
{
    /// <summary>
    /// A SOM task's timing, in seconds: the wait before the first trial and between trials, how
    /// long feedback shows, and the response timeout (zero: none).
    /// </summary>
    public class SomTimingConfig
    {
        public float firstITIDuration;
        public float itiDuration;
        public float feedbackDuration;
        public float trialTimeoutTime;
    }
}
