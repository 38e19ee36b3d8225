using System;
using System.Collections.Generic;
using System.Linq;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// Shows one trial on its label: list 1 for list1Duration, list 2 for list2Duration, a blank for
    /// the delay, then the probe, at which point it reports itself presented so the answer buttons
    /// appear. The probe stays for probeDuration and is then cleared while the answer is awaited.
    /// Feedback and dismissal stop the sequence and clear the label.
    /// </summary>
    public class DmccSternbergStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _sequenceId;

        private DmccSternbergStimulusItemViewElements _elements => Elements as DmccSternbergStimulusItemViewElements;
        private DmccSternbergStimulusViewConfig _config => Config as DmccSternbergStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            RunSequence(StopSequence()).Forget();
            return true;
        }

        protected override bool DoDismiss()
        {
            StopSequence();
            ShowText("");
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid RunSequence(int sequenceId)
        {
            DmccSternbergItemConfig item = _config.itemConfig;
            DmccSternbergTimingConfig timing = item.timingConfig;

            ShowText(Words(item.list1));
            if (!await Wait(timing.list1Duration, sequenceId))
            {
                return;
            }

            ShowText(Words(item.list2));
            if (!await Wait(timing.list2Duration, sequenceId))
            {
                return;
            }

            ShowText("");
            if (!await Wait(timing.delay, sequenceId))
            {
                return;
            }

            ShowText(item.probe);
            PresentDone();
            if (!await Wait(timing.probeDuration, sequenceId))
            {
                return;
            }

            ShowText("");
        }

        /// <summary>
        /// Waits <paramref name="seconds"/>; false if the sequence was stopped meanwhile.
        /// </summary>
        private async UniTask<bool> Wait(float seconds, int sequenceId)
        {
            await _timer.StartDelay(seconds);
            return sequenceId == _sequenceId;
        }

        /// <summary>
        /// Stops the running sequence and returns the id of the next one.
        /// </summary>
        private int StopSequence()
        {
            int nextSequenceId = ++_sequenceId;
            _timer.Cancel();
            return nextSequenceId;
        }

        private void ShowText(string text)
        {
            _elements.label.text = text ?? "";
        }

        /// <summary>
        /// The list's words one to a line; blank entries (the list separator) are left out.
        /// </summary>
        private static string Words(List<string> words)
        {
            return words == null ? "" : string.Join("\n", words.Where(word => !string.IsNullOrWhiteSpace(word)));
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            StopSequence();
            ShowText("");
            done?.Invoke(this);
        }
    }
}
