namespace XRPsysPerimetry
{
    /// <summary>
    /// The perimetry scene's view, with the eye tracker and the fixation tracker the task reads.
    /// </summary>
    public class XRPsysPerimetryTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
    }
}
