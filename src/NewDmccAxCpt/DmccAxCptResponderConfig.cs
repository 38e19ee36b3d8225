using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The responder's timing: the probe response window is its timeout.
    /// </summary>
    public class DmccAxCptResponderConfig : GeneralTaskResponderConfig
    {
        public new DmccAxCptTimingConfig timingConfig;
    }
}
