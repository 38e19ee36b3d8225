using TaskPattern;

namespace XRPsysAcuity
{
    /// <summary>
    /// Acuity task controller config.
    /// </summary>
    public class XRPsysAcuityTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysAcuityTaskConfig taskConfig;
    }
}
