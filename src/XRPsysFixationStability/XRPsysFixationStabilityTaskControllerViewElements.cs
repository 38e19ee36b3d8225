namespace XRPsysFixationStability
{
    /// <summary>
    /// The fixation-stability scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysFixationStabilityTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
