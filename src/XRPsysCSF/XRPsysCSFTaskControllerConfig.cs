using TaskPattern;

namespace XRPsysCSF
{
    /// <summary>
    /// CSF task controller config.
    /// </summary>
    public class XRPsysCSFTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysCSFTaskConfig taskConfig;
    }
}
