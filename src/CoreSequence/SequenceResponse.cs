namespace CoreSequence
{
    /// <summary>
    /// The result of a GetResponseStep: the response (or the step's timeout value), whether it
    /// timed out, and when the response was asked for and given. StartTime and ResponseTime are epoch
    /// milliseconds (BGC.Utility.Epoch); the Hardware times are seconds of the player's real-time
    /// clock (Time.realtimeSinceStartupAsDouble). A time that is missing is -1.
    /// </summary>
    public class SequenceResponse<T>
    {
        public SequenceResponse(T value, bool timedOut, double startTime, double startTimeHardware, double responseTime, double responseTimeHardware)
        {
            Value = value;
            TimedOut = timedOut;
            StartTime = startTime;
            StartTimeHardware = startTimeHardware;
            ResponseTime = responseTime;
            ResponseTimeHardware = responseTimeHardware;
        }

        public T Value { get; }
        public bool TimedOut { get; }
        public double StartTime { get; }
        public double StartTimeHardware { get; }
        public double ResponseTime { get; }
        public double ResponseTimeHardware { get; }
    }
}
