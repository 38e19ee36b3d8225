namespace TaskPattern
{
    /// <summary>
    /// Base trial logger: receives each evaluated trial and any abort; subclasses write them to their
    /// log. Also holds the time helpers the trial logs share.
    /// </summary>
    public class GeneralTaskTrialLogger : ITaskTrialLogger
    {
        public virtual void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
        }

        public virtual void AddAbortRequest(AbortRequest request)
        {
        }

        /// <summary>
        /// Maps a hardware input timestamp (seconds on the player's real-time clock) onto the epoch
        /// clock in milliseconds used by the software times. A missing timestamp (0 or less) gives -1.
        /// </summary>
        public static double CalculateAdjustedInputTime(double inputTime)
        {
            if (inputTime <= 0)
            {
                return -1;
            }

            double secondsAgo = UnityEngine.Time.realtimeSinceStartupAsDouble - inputTime;
            return BGC.Utility.Epoch.Time - secondsAgo * 1000.0;
        }

        /// <summary>
        /// (end - start) * scale, e.g. scale 1000 turns seconds into milliseconds. A timed-out trial, or
        /// a missing time (0 or less), gives -1.
        /// </summary>
        public static double CalculateReactionTime(double startTime, double endTime, bool timedOut, double scale = 1.0)
        {
            if (timedOut || startTime <= 0 || endTime <= 0)
            {
                return -1;
            }

            return (endTime - startTime) * scale;
        }
    }
}
