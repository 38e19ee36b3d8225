using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// The voice task's timing: the stage's wait between trials and answer time (1 s and
    /// trialTimeoutTime without a stage), the cue time, and feedback seconds.
    /// </summary>
    public class VoiceTaskTimingConfig : GeneralTaskTimingConfig
    {
        public float cueTime;
        public float feedbackTime = 1f;

        private readonly IInterTrialsTimeMS interTrialTime;
        private readonly ITimeOutTimeMS timeOutTime;

        public VoiceTaskTimingConfig(IInterTrialsTimeMS interTrialTime, ITimeOutTimeMS timeOutTime)
        {
            this.interTrialTime = interTrialTime;
            this.timeOutTime = timeOutTime;
        }

        public float InterTrialSeconds => interTrialTime.SecondsOrOne();

        public float TimeOutSeconds => timeOutTime != null ? (float)(timeOutTime.GetTimeOutTime() / 1000) : trialTimeoutTime;
    }
}
