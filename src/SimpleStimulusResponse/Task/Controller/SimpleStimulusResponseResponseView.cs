/*
 * Runs one trial on screen. DoPresent hides the buttons, shows the stimulus and plays any sound,
 * then after the cue time shows the offered buttons, stamps shownAt and reports that presentation
 * is done. The tap listeners use that stamp to drop early taps. PresentTrialFeedback hides the
 * buttons, shows the feedback text for its time and then hands control back through done.
 */
using System;
using SimpleStimulusResponse.Task.Task;
using TaskPattern;
using UnityEngine;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// Shows the trial's stimulus (a sound plays, captioned with its id; a label shows its text),
    /// then after the cue time offers the responses as buttons (their labels hidden when the stage
    /// says so); taps before the response delay has passed do not count. The feedback text then
    /// shows for its time.
    /// </summary>
    public class SimpleStimulusResponseResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        /// <summary>
        /// Time.time when the buttons last appeared; it is 0 until the first cue delay ends.
        /// </summary>
        private float shownAt;

        private SimpleStimulusResponseTaskControllerViewElements _elements => Elements as SimpleStimulusResponseTaskControllerViewElements;
        private SimpleStimulusResponseViewConfig _config => (SimpleStimulusResponseViewConfig)Config;

        protected override bool DoPresent()
        {
            _elements.responseButtons.ForEach(button => button.gameObject.SetActive(false));
            _elements.stimulusText.text = _config.stimulusText;
            if (_config.sound != null)
            {
                _config.sound.Reset();
                _elements.clipPlayer.PlayStream(_config.sound, callback: () => _elements.stimulusText.text = "");
            }
            RunAfterDelay(_config.timing.cueTime, () =>
            {
                for (int i = 0; i < _elements.responseButtons.Count; i++)
                {
                    // Buttons beyond the label count stay hidden: with 4 buttons and 3 labels,
                    // buttons 0 to 2 show, and button 3 stays off with empty text.
                    bool offered = i < _config.responseLabels.Length;
                    _elements.responseButtons[i].GetComponentInChildren<UnityEngine.UI.Text>(true).text = offered && !_config.hideLabels ? _config.responseLabels[i] : "";
                    _elements.responseButtons[i].gameObject.SetActive(offered);
                }
                shownAt = Time.time;
                PresentDone();
            });
            return true;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking a second listener on each button.
            RemoveListeners();
            for (int i = 0; i < _elements.responseButtons.Count; i++)
            {
                // Copies the loop index so each listener keeps its own button number instead of
                // the final loop value.
                int index = i;
                _elements.responseButtons[i].onClick.AddListener(() =>
                {
                    // With a 0.5 s delay and buttons shown at 10.0 s, a tap at 10.3 s is ignored
                    // and a tap at 10.6 s is counted.
                    if (Time.time - shownAt >= _config.timing.responseDelay)
                    {
                        TappedButton(index);
                    }
                });
            }
        }

        protected override void RemoveListeners()
        {
            _elements.responseButtons.ForEach(button => button.onClick.RemoveAllListeners());
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // The cast throws if the properties are of another kind. The buttons are hidden so no
            // more answers are taken while the feedback shows.
            var feedback = (SimpleStimulusResponseFeedbackProperties)properties;
            _elements.responseButtons.ForEach(button => button.gameObject.SetActive(false));
            _elements.feedbackText.text = feedback.text;
            RunAfterDelay(feedback.time, () =>
            {
                _elements.feedbackText.text = "";
                done?.Invoke(this);
            });
        }
    }
}
