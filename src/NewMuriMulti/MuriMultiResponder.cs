using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Waits for a tap on the answer buttons until the timing config's trialTimeoutTime (15 seconds
    /// without one) has passed, and reports the response view's times.
    /// </summary>
    public class MuriMultiResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }

        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            var view = sender as MuriMultiResponseView;
            MuriMultiResponderOutput output = ConstructBaseOutput<MuriMultiResponderOutput>(sender);
            output.responseStartTime = view?.ResponseStartTime ?? -1;
            output.responseTime = _noResponseTimeout || view == null ? -1 : view.ResponseTime;
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }
}
