using CoreSequence;

namespace CoreSpan
{
    /// <summary>
    /// A trial's answer as its response view gave it, and whether the answer time ran out.
    /// </summary>
    public class CoreSpanTrialSequenceOutput : ITrialSequenceOutput
    {
        public double responseStartTime;
        public double responseSubmitTime;
        public string response;
        public string targetSequence;
        public bool timedOut;
    }
}
