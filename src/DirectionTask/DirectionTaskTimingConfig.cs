using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction task's timing: the stage's wait between trials and answer time (none without
    /// a stage), and the cue time in seconds.
    /// </summary>
    public class DirectionTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float cueTime;

        public IInterTrialsTimeMS InterTrialTime { get; }
        public ITimeOutTimeMS TimeOutTime { get; }

        public DirectionTaskTimingConfig(IInterTrialsTimeMS interTrialTime, ITimeOutTimeMS timeOutTime)
        {
            InterTrialTime = interTrialTime;
            TimeOutTime = timeOutTime;
        }

        /// <summary>
        /// The stage's wait between trials in seconds; 1 s without a stage.
        /// </summary>
        public float InterTrialSeconds => InterTrialTime.SecondsOrOne();
    }
}
