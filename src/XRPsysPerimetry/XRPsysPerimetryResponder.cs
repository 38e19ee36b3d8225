using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Waits for the seen button from the stimulus onset, for the stimulus and the trial time out;
    /// no press in that time is "not seen".
    /// </summary>
    public class XRPsysPerimetryResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }
    }
}
