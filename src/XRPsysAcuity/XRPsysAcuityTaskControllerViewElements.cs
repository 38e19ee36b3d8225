namespace XRPsysAcuity
{
    /// <summary>
    /// The acuity scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysAcuityTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
