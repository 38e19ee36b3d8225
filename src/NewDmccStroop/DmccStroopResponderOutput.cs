using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Times are Epoch milliseconds. On a timeout responseTime is -1 and timedOut is true.
    /// </summary>
    public class DmccStroopResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }
}
