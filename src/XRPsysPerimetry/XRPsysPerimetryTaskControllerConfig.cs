/*
 * Pairs the perimetry scene's view elements with the perimetry task settings for one task
 * controller.
 */
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Perimetry task controller config.
    /// </summary>
    public class XRPsysPerimetryTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysPerimetryTaskConfig taskConfig;
    }
}
