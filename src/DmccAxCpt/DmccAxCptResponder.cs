using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Waits for the response view's probe answer or its timeout (the views keep the time), then
    /// hands on both answers and their times.
    /// </summary>
    public class DmccAxCptResponder : GeneralTaskResponder
    {
        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            var view = sender as DmccAxCptResponseView;
            var output = ConstructBaseOutput<DmccAxCptResponderOutput>(sender);
            output.timedOut = _noResponseTimeout;
            output.firstResponse = view.firstResponse;
            output.secondResponse = view.secondResponse;
            output.responseStartTime = view.responseStartTime;
            output.firstResponseTime = view.firstResponseTime;
            output.probeResponseStartTime = view.probeResponseStartTime;
            output.responseTime = _noResponseTimeout ? -1 : view.responseTime;
            return output;
        }
    }
}
