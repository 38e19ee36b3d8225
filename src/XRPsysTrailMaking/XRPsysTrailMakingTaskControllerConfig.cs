/*
 * Gives the trail-making controller the view elements and task config it builds the task from.
 */
using TaskPattern;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// Trail-making task controller config.
    /// </summary>
    public class XRPsysTrailMakingTaskControllerConfig : ITaskControllerConfig
    {
        public GeneralTaskControllerViewElements viewElements;
        public XRPsysTrailMakingTaskConfig taskConfig;
    }
}
