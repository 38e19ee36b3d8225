using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// Timing of a "squared" task's trial, in seconds: the inter-trial interval shown before the
    /// stimulus and the time allowed for an answer once it is up.
    /// </summary>
    public class BaseSquaredTimingConfig : GeneralTaskTimingConfig
    {
        public double itiDuration;
        public double responseTimeoutTime;
    }
}
