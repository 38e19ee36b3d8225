using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// Waits for a button or key of the response view until the timing config's trialTimeoutTime
    /// and reports the view's times and whether the trial timed out.
    /// </summary>
    public class VelveTorResponder : GeneralTaskResponder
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
            var view = sender as VelveTorResponseView;
            VelveTorResponderOutput output = ConstructBaseOutput<VelveTorResponderOutput>(sender);
            output.responseStartTime = view.GetResponseStartTime();
            output.responseTime = _noResponseTimeout ? -1.0 : view.GetResponseTime();
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }
}
