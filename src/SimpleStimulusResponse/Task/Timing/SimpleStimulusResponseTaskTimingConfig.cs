using SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Timing
{
    /// <summary>
    /// The task's timing in seconds: answer time (and whether a trial may time out), feedback for
    /// practice and assessment trials, the cue, the delay before answers count, and the task's
    /// time limit.
    /// </summary>
    public class SimpleStimulusResponseTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float practiceFeedbackTime;
        public float assessmentFeedbackTime;
        public float cueTime;
        public bool canTrialTimeout;
        public SimpleStimulusResponseTaskTimeConstraintOptionsBase TimeConstraintOptions;
        public float responseDelay;
    }
}
