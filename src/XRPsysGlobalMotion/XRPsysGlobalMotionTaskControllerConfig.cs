/*
 * Pairs the global-motion view elements with the task config, which the controller reads by
 * casting its Config.
 */
using TaskPattern;

namespace XRPsysGlobalMotion
{
    /// <summary>
    /// Global-motion task controller config.
    /// </summary>
    public class XRPsysGlobalMotionTaskControllerConfig : ITaskControllerConfig
    {
        public XRPsysGlobalMotionTaskControllerViewElements viewElements;
        public XRPsysGlobalMotionTaskConfig taskConfig;
    }
}
