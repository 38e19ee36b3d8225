using System;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Writes the trial's colour word in its ink colour and reports itself presented at once, so the
    /// colour buttons take answers from the word's onset; the word is cleared after
    /// stimulusDuration. The trial's feedback clears the word and holds the blank for
    /// blankDuration before the next trial's inter-trial interval.
    /// </summary>
    public class DmccStroopStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _sequenceId;

        private DmccStroopStimulusViewElements _elements => Elements as DmccStroopStimulusViewElements;
        private DmccStroopStimulusViewConfig _config => Config as DmccStroopStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.label.text = _config.itemConfig.stimLabel ?? "";
            _elements.label.color = _config.itemConfig.stimColor;
            ClearAfter(_config.itemConfig.stimulusDuration, StopSequence()).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            StopSequence();
            _elements.label.text = "";
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid ClearAfter(float seconds, int sequenceId)
        {
            await _timer.StartDelay(seconds);
            if (sequenceId == _sequenceId)
            {
                _elements.label.text = "";
            }
        }

        /// <summary>
        /// Stops the pending wait and returns the id of the next one.
        /// </summary>
        private int StopSequence()
        {
            _timer.Cancel();
            return ++_sequenceId;
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            int sequenceId = StopSequence();
            _elements.label.text = "";
            HoldBlank(sequenceId, done).Forget();
        }

        private async UniTaskVoid HoldBlank(int sequenceId, Action<ITaskTrialFeedback> done)
        {
            await _timer.StartDelay(_config.itemConfig.blankDuration);
            if (sequenceId == _sequenceId)
            {
                done?.Invoke(this);
            }
        }
    }
}
