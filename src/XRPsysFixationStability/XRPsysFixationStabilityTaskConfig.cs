using Stimuli;

namespace XRPsysFixationStability
{
    /// <summary>
    /// Everything the fixation-stability task runs with, times in ms: the flicker durations (from
    /// the minimum to the maximum in steps) and on/off phases, the forced stimulus and feedback
    /// times, the scotoma, and the fixation and dead-zone radii in degrees.
    /// </summary>
    public class XRPsysFixationStabilityTaskConfig
    {
        public int StimFlickerDurationMinimum;
        public int StimFlickerDurationMaximum;
        public int StimFlickerDurationStepSize;
        public int StimFlickerOffDuration;
        public int StimFlickerOnDuration;
        public int ForceStimDuration;
        public int FeedbackDuration;
        public IXRPsysScotomaProperties ScotomaProperties;
        public float FixationRadius;
        public float CentralFixationDeadzoneRadius;
    }
}
