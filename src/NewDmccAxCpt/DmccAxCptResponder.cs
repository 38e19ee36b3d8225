using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Responder for a trial run without a sequence controller: it takes one answer and times out
    /// after the probe response window (15 seconds without timing). The stage's builders give every
    /// trial a sequence controller, which then takes the answers instead.
    /// </summary>
    public class DmccAxCptResponder : GeneralTaskResponder
    {
        private DmccAxCptResponderConfig _config => Config as DmccAxCptResponderConfig;

        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            return _config?.timingConfig != null ? _config.timingConfig.response2Timeout : 15f;
        }

        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }
    }
}
