/*
 * Connects a response view to the event bus. When presented, it broadcasts its config and hands
 * its tap and abort handlers to whoever listens. Trial feedback is broadcast, and done is invoked
 * at once.
 */
using TaskPattern;
using UnityEngine;

public class TaskResponseViewAdapter : GeneralTaskResponseView, ITaskTrialFeedback
{
    protected override bool DoPresent()
    {
        var completed = false;
        TaskEventManager.Instance.TriggerEvent<ITaskViewConfig>(TaskEvent.SetupTrialResponse, Config);
        TaskEventManager.Instance.TriggerEvent<System.Action<int>>(TaskEvent.AddListener, TappedButton);
        TaskEventManager.Instance.TriggerEvent<System.Action<AbortRequest>>(TaskEvent.AddListenerAbort, RequestAbort);
        // completed is never changed, so presenting reports false.
        return completed;
    }

    public virtual void PresentTrialFeedback(ITaskTrialFeedbackProperties properties,
        System.Action<ITaskTrialFeedback> done)
    {
        TaskEventManager.Instance.TriggerEvent(TaskEvent.ShowTrialFeedback, properties);
        done?.Invoke(this);
    }
}
