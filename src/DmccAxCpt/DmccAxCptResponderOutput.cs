using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// The two answers of a trial (0 for none) and their times (Epoch milliseconds): when the cue
    /// answer was asked for and given, when the probe answer was asked for and given (-1 for none).
    /// </summary>
    public class DmccAxCptResponderOutput : GeneralTaskResponderOutput
    {
        public int firstResponse;
        public int secondResponse;
        public double responseStartTime;
        public double firstResponseTime;
        public double probeResponseStartTime;
        public double responseTime;
        public bool timedOut;
    }
}
