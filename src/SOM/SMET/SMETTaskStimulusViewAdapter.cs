/*
 * Translates sequence events and yields into named task-event broadcasts for the stimulus view.
 * Events become one-way triggers. Yields hand the sequence's Continue callback to a listener, so
 * the sequence resumes only when that listener calls it.
 */
using CoreSequence;
using TaskPattern;

namespace SOM.SMET
{
    public class SMETTaskStimulusViewAdapter : TaskStimulusViewAdapter
    {
        public override void HandleSequenceEvent(ISequenceEvent e)
        {
            // Splits the event id into a name and a number; the number is used only for tap
            // events.
            GeneralTaskView.ParseSequentialId(e.Id, out string eventName, out int eventNum);

            // Event names that are not listed fall through without any broadcast.
            switch (eventName)
            {
                case "showInstructions":
                    TaskEventManager.Instance.TriggerEvent("ShowInstructions");
                    break;
                case "hideInstructions":
                    TaskEventManager.Instance.TriggerEvent("HideInstructions");
                    break;
                case "startTrial":
                    TaskEventManager.Instance.TriggerEvent("StartTrial");
                    break;
                case "pause":
                    TaskEventManager.Instance.TriggerEvent(TaskEvent.Pause, true);
                    break;
                case "unpause":
                    TaskEventManager.Instance.TriggerEvent(TaskEvent.Pause, false);
                    break;
                case "tap":
                    // The parsed number is lowered by one before sending, so an event numbered 1
                    // is sent as index 0.
                    TaskEventManager.Instance.TriggerEvent("tap", eventNum - 1);
                    break;
                case "tapCorrect":
                    TaskEventManager.Instance.TriggerEvent("tapCorrect");
                    break;
                case "tapIncorrect":
                    TaskEventManager.Instance.TriggerEvent("tapIncorrect");
                    break;
            }
        }

        public override void OnSequenceYielded(string key, ISequenceContinueHandle continueHandle)
        {
            switch (key)
            {
                // Each yield key maps to one task event that carries Continue. Keys that are not
                // listed here are ignored.
                case "setupReady":        TaskEventManager.Instance.TriggerEvent<System.Action>("AddSetupReadyCallback",        continueHandle.Continue); break;
                case "instructionsDone":  TaskEventManager.Instance.TriggerEvent<System.Action>("AddInstructionsDoneCallback",  continueHandle.Continue); break;
                case "waitForStimStart":  TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimStart",             continueHandle.Continue); break;
                case "waitForStimChange": TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimChange",            continueHandle.Continue); break;
                case "waitForStimFinish": TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimFinish",            continueHandle.Continue); break;
            }
        }
    }
}
