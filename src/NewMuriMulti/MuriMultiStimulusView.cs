using System;
using System.Linq;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace NewMuriMulti
{
    /// <summary>
    /// Shows one trial's stimulus elements: the fixation mark for the elements' fixation delay, then
    /// every element in its slot (picture, label, top and bottom labels, the bottom label in its
    /// named colour), at which point it reports itself presented so the answers follow. The elements
    /// are hidden after their duration, or at the trial feedback or dismissal.
    /// </summary>
    public class MuriMultiStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _sequenceId;

        private MuriMultiStimulusViewElements _elements => Elements as MuriMultiStimulusViewElements;
        private MuriMultiStimulusViewConfig _config => Config as MuriMultiStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            RunSequence(StopSequence()).Forget();
            return true;
        }

        protected override bool DoDismiss()
        {
            StopSequence();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid RunSequence(int sequenceId)
        {
            MuriMultiItemConfig item = _config.itemConfig;
            ElementTiming timing = item.stimConfigs.FirstOrDefault()?.fixationTiming;

            SetFixation(true);
            if (!await Wait(timing?.delay ?? 0f, sequenceId))
            {
                return;
            }

            SetFixation(false);
            foreach (StimConfig stim in item.stimConfigs)
            {
                ShowStim(stim, item);
            }
            PresentDone();

            if (timing == null || !await Wait(timing.duration, sequenceId))
            {
                return;
            }
            HideStims();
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
        /// Stops the running sequence, clears the screen and returns the id of the next sequence.
        /// </summary>
        private int StopSequence()
        {
            int nextSequenceId = ++_sequenceId;
            _timer.Cancel();
            SetFixation(false);
            HideStims();
            return nextSequenceId;
        }

        private void ShowStim(StimConfig stim, MuriMultiItemConfig item)
        {
            MuriMultiStimulusItemViewElements slot = _elements.Slot(stim.slotName);
            if (slot == null)
            {
                Debug.LogWarning("[MuriMultiStimulusView] no slot named: " + stim.slotName + "\n");
                return;
            }

            slot.gameObject.SetActive(true);
            if (slot.image != null)
            {
                slot.image.sprite = stim.sprite;
                slot.image.gameObject.SetActive(stim.sprite != null);
            }
            SetText(slot.label, stim.label);
            SetText(slot.topLabel, stim.topLabel);
            SetText(slot.bottomLabel, stim.bottomLabel);
            if (slot.bottomLabel != null && stim.bottomLabelColor != null && item.colorDictionary != null
                && item.colorDictionary.TryGetValue(stim.bottomLabelColor, out Color color))
            {
                slot.bottomLabel.color = color;
            }
        }

        private void HideStims()
        {
            foreach (MuriMultiStimulusItemViewElements slot in _elements.Slots)
            {
                slot.gameObject.SetActive(false);
            }
        }

        private void SetFixation(bool show)
        {
            if (_elements.fixation != null)
            {
                _elements.fixation.SetActive(show);
            }
        }

        private static void SetText(TMP_Text text, string value)
        {
            if (text != null)
            {
                text.text = value ?? "";
            }
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            StopSequence();
            done?.Invoke(this);
        }
    }
}
