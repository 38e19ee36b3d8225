namespace XRPsysTrailMaking
{
    /// <summary>
    /// The trail-making scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysTrailMakingTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
