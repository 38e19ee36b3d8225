namespace TaskPattern
{
    /// <summary>
    /// Base timing settings; tasks derive their own durations from it.
    /// </summary>
    public class GeneralTaskTimingConfig : ITaskTimingConfig
    {
        /// <summary>
        /// Seconds a responder waits for an answer before the trial times out.
        /// </summary>
        public float trialTimeoutTime = 15f;
    }
}
