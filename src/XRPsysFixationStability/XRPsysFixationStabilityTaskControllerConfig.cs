/*
 * Pairs view elements with the task config; the fixation-stability controller casts its Config to
 * this type to read taskConfig.
 */
using TaskPattern;

namespace XRPsysFixationStability
{
    /// <summary>
    /// Fixation-stability task controller config.
    /// </summary>
    public class XRPsysFixationStabilityTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysFixationStabilityTaskConfig taskConfig;
    }
}
