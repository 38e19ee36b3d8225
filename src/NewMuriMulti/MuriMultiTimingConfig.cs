using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Durations in seconds: the inter-trial interval (copied onto every trial by the data source),
    /// the trial feedback, and the answer timeout (trialTimeoutTime), counted from when the answer
    /// buttons appear. When the stimuli and buttons appear comes from the trial file's timing.
    /// </summary>
    public class MuriMultiTimingConfig : GeneralTaskTimingConfig
    {
        public float itiDuration = 1.3f;
        public float feedbackDuration = 0.5f;
    }
}
