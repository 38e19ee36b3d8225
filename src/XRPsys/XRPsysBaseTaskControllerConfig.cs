using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// XRPsys base task controller config.
    /// </summary>
    public class XRPsysBaseTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysBaseTaskConfig taskConfig;
    }
}
