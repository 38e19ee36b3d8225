namespace MuriHub
{
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubResponder</c> subclasses <c>GeneralTaskResponder</c> to provide
    /// a specific task response behavior.  A responder factory method creates the
    /// required response view and listens for events from the response view
    /// indicating the response input by the user.
    /// </summary>
    public class MuriHubResponder : GeneralTaskResponder
    {
        private MuriHubResponderConfig _config => Config as MuriHubResponderConfig;

        /// <summary>
        /// Every trial can time out; the responder output records this as timedOut.
        /// </summary>
        protected override bool CanTimeout() => true;

        protected override float TimeoutDurationInSeconds()
        {
            // A 15 s fallback applies when the config is not a MuriHubResponderConfig.
            if (_config is null) return 15f;
            return _config.timingConfig.trialTimoutTime;
        }

        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();

            // HACK: Doing this here works around issue where ListOne response is hidden
            // during finish processing in StudyController.
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        /// <summary>
        /// timedOut drives both scoring (always incorrect) and the red X feedback.
        /// </summary>
        protected override ITaskResponderOutput ConstructOutput(ITaskView sender) =>
            new MuriHubResponderOutput
            {
                startTime = _startTime,
                elapsedTime = _elapsedTime,
                timedOut = _noResponseTimeout,
            };
    }
}
