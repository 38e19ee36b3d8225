using System;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// The phase times of an XRPsys trial in ms, as the stage's bootstrapper hands them over (its
    /// context resources and its task config). The inter-trial interval is drawn between its minimum
    /// and maximum; the answer time is the base's trialTimeoutTime.
    /// </summary>
    public class XRPsysTimingConfig : GeneralTaskTimingConfig
    {
        public int InterTrialMinimumMS;
        public int InterTrialMaximumMS;
        public int DurableFixationMS;
        public int AttentionCueMS;
        public int PostFixationBlankMS;
        public int StimulusMS;
        public int FeedbackMS;
        public int ForceStimulusMS;

        public float InterTrialSeconds => UnityEngine.Random.Range(InterTrialMinimumMS, InterTrialMaximumMS + 1) / 1000f;

        /// <summary>
        /// The ms value the bootstrapper registered under <paramref name="key"/> in the context of
        /// <typeparamref name="TStageInfo"/>; 0 when it registered none.
        /// </summary>
        public static int ContextMS<TStageInfo>(string key)
        {
            Guid contextId = GlobalServiceProvider.GetContextId<TStageInfo>();
            return GlobalServiceProvider.TryGetResourceFromContext(contextId, key, out int ms) ? ms : 0;
        }

        /// <summary>
        /// The fixation, cue, blank, stimulus and feedback times every XRPsys stage registers
        /// under the same keys.
        /// </summary>
        public static XRPsysTimingConfig FromContext<TStageInfo>(int interTrialMinimumMS, int interTrialMaximumMS) => new XRPsysTimingConfig
        {
            InterTrialMinimumMS = interTrialMinimumMS,
            InterTrialMaximumMS = interTrialMaximumMS,
            DurableFixationMS = ContextMS<TStageInfo>("DurableFixationDuration"),
            AttentionCueMS = ContextMS<TStageInfo>("AttentionCueDuration"),
            PostFixationBlankMS = ContextMS<TStageInfo>("PostFixationBlankDuration"),
            StimulusMS = ContextMS<TStageInfo>("StimulusDuration"),
            FeedbackMS = ContextMS<TStageInfo>("FeedbackDuration")
        };
    }
}
