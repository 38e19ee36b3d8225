/*
 * Translates the listening trial sequences into app-wide events. Sequence events become
 * TaskEventManager events, and yield points hand the sequence's continue callback to listeners, so
 * the sequence resumes only when a listener calls it. Ids with no matching case are ignored.
 */
using CoreSequence;
using TaskPattern;

namespace SOM.Listening
{
    public class SOMListeningTaskStimulusViewAdapter : TaskStimulusViewAdapter
    {
        public override void HandleSequenceEvent(ISequenceEvent e)
        {
            string baseEventId;
            int numericSuffix;
            // The id is split into a base name and a numeric suffix, so the tutorial's tap1 to
            // tap20 events all reach the tap case.
            GeneralTaskView.ParseSequentialId(e.Id, out baseEventId, out numericSuffix);

            switch (baseEventId)
            {
                case "showInstructions":
                {
                    TaskEventManager.Instance.TriggerEvent("ShowInstructions");
                    break;
                }
                case "hideInstructions":
                {
                    TaskEventManager.Instance.TriggerEvent("HideInstructions");
                    break;
                }
                case "startTrial":
                {
                    TaskEventManager.Instance.TriggerEvent("StartTrial");
                    break;
                }
                case "pause":
                {
                    // Pause and unpause share TaskEvent.Pause and differ only in the bool
                    // argument.
                    TaskEventManager.Instance.TriggerEvent(TaskEvent.Pause, true);
                    break;
                }
                case "unpause":
                {
                    TaskEventManager.Instance.TriggerEvent(TaskEvent.Pause, false);
                    break;
                }
                case "tapContinue":
                {
                    TaskEventManager.Instance.TriggerEvent("tapContinue");
                    break;
                }
                case "tap":
                {
                    // The suffix starts at 1, so subtracting one gives a zero-based button index:
                    // tap1 sends 0 and tap20 sends 19.
                    TaskEventManager.Instance.TriggerEvent("tap", numericSuffix - 1);
                    break;
                }
            }
        }

        /// <summary>
        /// The keys match the YieldStep names used by the trial sequence controllers; for an
        /// unmatched key, the continue handle is passed to no listener.
        /// </summary>
        public override void OnSequenceYielded(string key, ISequenceContinueHandle continueHandle)
        {
            switch(key)
            {
                case "setupReady":
                {
                    // The sequence stays suspended at this yield until whatever handles
                    // AddSetupReadyCallback invokes continueHandle.Continue.
                    TaskEventManager.Instance.TriggerEvent<System.Action>("AddSetupReadyCallback", continueHandle.Continue);
                    break;
                }
                case "instructionsDone":
                {
                    TaskEventManager.Instance.TriggerEvent<System.Action>("AddInstructionsDoneCallback", continueHandle.Continue);
                    break;
                }
                case "waitForStimStart":
                {
                    TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimStart", continueHandle.Continue);
                    break;
                }
                case "waitForStimChange":
                {
                    TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimChange", continueHandle.Continue);
                    break;
                }
                case "waitForStimFinish":
                {
                    TaskEventManager.Instance.TriggerEvent<System.Action>("WaitForStimFinish", continueHandle.Continue);
                    break;
                }
            }
        }
    }
}
