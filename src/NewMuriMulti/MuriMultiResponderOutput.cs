using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// When the answer buttons appeared and when one was tapped (Epoch milliseconds; the tap -1 on
    /// a timeout).
    /// </summary>
    public class MuriMultiResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }
}
