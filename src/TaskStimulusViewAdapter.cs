/*
 * Broadcasts the stimulus config on the event bus when presented and returns false. Feedback just
 * invokes done.
 */
using TaskPattern;
using UnityEngine;

public class TaskStimulusViewAdapter : GeneralTaskView, ITaskTrialFeedback
{
    protected override bool DoPresent()
    {
        TaskEventManager.Instance.TriggerEvent<ITaskViewConfig>(TaskEvent.SetupTrialStimulus, Config);
        return false;
    }

    public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties,
        System.Action<ITaskTrialFeedback> done)
    {
        done?.Invoke(this);
    }
}
