using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// What the responder reports of one trial: when the answer buttons came up and when one was
    /// chosen (Epoch milliseconds, responseTime -1 on a timeout), and whether the trial timed out.
    /// </summary>
    public class VelveTorResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }
}
