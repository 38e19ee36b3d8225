using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// Waits for an XRPsys answer for at most the timing's answer time.
    /// </summary>
    public class XRPsysResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout() => true;
    }
}
