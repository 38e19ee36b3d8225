using UnityEngine.UI;

namespace XRPsysPerimetry
{
    /// <summary>
    /// The perimetry scene's view, with the eye tracker and the fixation tracker the task reads, the
    /// button pressed when a stimulus is seen and the feedback text.
    /// </summary>
    public class XRPsysPerimetryTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public EyeTrackerWrapper eyeTrackerProxy;
        public EyeFixationTracker eyeFixationTracker;
        public Button seenButton;
        public Text feedbackText;
    }
}
