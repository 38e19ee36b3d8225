/*
 * Timing values for fluency trials; the trial sequence controller uses StimPrepDuration and
 * CueDuration as seconds.
 */
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// A timing configuration for the Fluency task.
    /// </summary>
    public class EFMatFluencyTimingConfig : GeneralTaskTimingConfig
    {
        public float itiTime = 0;
        public float StimPrepDuration = 1.0f;
        public float CueDuration = 3.0f;
        /// <summary>
        /// Multiplied by 1000 and rounded for the response step, so 5.0 becomes 5000.
        /// </summary>
        public float ResponseTime = 5.0f;
        public float PracticeResponseHighlightTime = 0.5f;
        public int assessmentTimer = 60 * 3;
        public float feedbackTime = 0.5f;
    }
}
