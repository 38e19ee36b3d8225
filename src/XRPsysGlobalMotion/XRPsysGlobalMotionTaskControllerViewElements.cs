namespace XRPsysGlobalMotion
{
    /// <summary>
    /// The global-motion scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysGlobalMotionTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
