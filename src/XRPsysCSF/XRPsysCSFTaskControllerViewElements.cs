namespace XRPsysCSF
{
    /// <summary>
    /// The CSF scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysCSFTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
