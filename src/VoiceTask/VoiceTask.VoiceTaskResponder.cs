using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Waits for the answer, and with the stage's time out on, for no longer than its answer time.
    /// </summary>
    public class VoiceTaskResponder : GeneralTaskResponder
    {
        public bool UseTimeOut { get; set; }

        protected override bool CanTimeout() => UseTimeOut;

        protected override float TimeoutDurationInSeconds() =>
            (Config?.timingConfig as VoiceTaskTimingConfig)?.TimeOutSeconds ?? base.TimeoutDurationInSeconds();
    }
}
