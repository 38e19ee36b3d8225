using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Waits for a colour button until the timing config's trialTimeoutTime (15 seconds without
    /// one) and reports the response view's times and whether the trial timed out.
    /// </summary>
    public class DmccStroopResponder : GeneralTaskResponder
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
            var view = sender as DmccStroopResponseView;
            DmccStroopResponderOutput output = ConstructBaseOutput<DmccStroopResponderOutput>(sender);
            output.responseStartTime = view.GetResponseStartTime();
            output.responseTime = _noResponseTimeout ? -1.0 : view.GetResponseTime();
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }
}
