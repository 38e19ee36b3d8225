/*
 * Shows the answer controls for one trial and turns a tap or arrow key into an index into
 * Directions, which goes through TappedButton to the base view; DirectionTaskTask maps that index
 * back to a direction name. The presentation counter is shared by every callback. DoPresent,
 * TappedButton and PresentTrialFeedback each increment it, so a swipe loop or a delayed cue
 * started for an earlier presentation finds a different value and stops or does nothing.
 */
using System;
using System.Collections;
using System.Linq;
using DirectionTask.Input;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace DirectionTask
{
    /// <summary>
    /// Takes the direction: tapped on the direction buttons the stage's directions offer, or
    /// swiped (the arrow keys) with swipe input. A tutorial trial shows its cue once the cue time
    /// has passed without an answer. The feedback then shows for a second.
    /// </summary>
    public class DirectionTaskResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        /// <summary>
        /// The order up, down, left, right must match Buttons and the arrow keys in ReadSwipes, and
        /// Offered relies on up and down coming first.
        /// </summary>
        public static readonly string[] Directions = { "up", "down", "left", "right" };

        /// <summary>
        /// Increments on each present, answer and feedback; async work keeps the value it started
        /// with and checks whether it is still current.
        /// </summary>
        private int presentation;

        private DirectionTaskControllerViewElements _elements => Elements as DirectionTaskControllerViewElements;
        private DirectionTaskStimulusViewConfig _config => (DirectionTaskStimulusViewConfig)Config;

        /// <summary>
        /// A new array is built on each access, with its indexes lined up with Directions.
        /// </summary>
        private Button[] Buttons => new[] { _elements.upButton, _elements.downButton, _elements.leftButton, _elements.rightButton };

        /// <summary>
        /// The directions a mode's stimuli point in (up and down where they point in none).
        /// </summary>
        public static string[] Offered(DirectionMode mode)
        {
            // For example, LeftRight skips the first two and gives {"left","right"}, All gives all
            // four, and any other mode, None included, takes {"up","down"}.
            return mode == DirectionMode.All ? Directions : mode == DirectionMode.LeftRight ? Directions.Skip(2).ToArray() : Directions.Take(2).ToArray();
        }

        protected override bool DoPresent()
        {
            int current = ++presentation;
            string[] offered = Offered(_config.mode);
            for (int i = 0; i < Directions.Length; i++)
            {
                // With Swipe input every button is hidden. With Tap and LeftRight, for example,
                // only the left and right buttons are shown.
                Buttons[i].gameObject.SetActive(_config.inputMode == InputMode.Tap && offered.Contains(Directions[i]));
            }
            if (_config.inputMode == InputMode.Swipe)
            {
                TaskPatternCoroutineHost.Run(ReadSwipes(current));
            }
            if (_config.showCue)
            {
                // If an answer or feedback comes before cueTime, presentation has moved on and the
                // cue is not written.
                RunAfterDelay(_config.cueTime, () =>
                {
                    if (current == presentation)
                    {
                        _elements.cueText.text = _config.direction;
                    }
                });
            }
            return false;
        }

        private IEnumerator ReadSwipes(int current)
        {
            var keys = new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
            while (current == presentation)
            {
                // Arrow presses are not limited to the offered directions. If two arrows go down
                // in the same frame, the lower index wins.
                int index = Array.FindIndex(keys, UnityEngine.Input.GetKeyDown);
                if (index >= 0)
                {
                    // TappedButton increments presentation, so the loop ends after this one
                    // answer.
                    TappedButton(index);
                }
                // Waits one frame between key checks.
                yield return null;
            }
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking duplicate handlers on a button.
            RemoveListeners();
            for (int i = 0; i < Directions.Length; i++)
            {
                // Each lambda gets its own copy, because a for loop's variable is shared by all
                // its iterations.
                int index = i;
                Buttons[i].onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            Array.ForEach(Buttons, button => button.onClick.RemoveAllListeners());
        }

        protected override void TappedButton(int index)
        {
            // The counter is incremented before the base call, so the pending cue and the swipe
            // loop stop for this presentation.
            presentation++;
            base.TappedButton(index);
        }

        /// <summary>
        /// Hides the direction buttons until the trial's directions are offered.
        /// </summary>
        public void HideButtons()
        {
            Array.ForEach(Buttons, button => button.gameObject.SetActive(false));
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // A cue still pending cannot overwrite the cleared cue text while feedback shows.
            presentation++;
            // DirectionTaskTask hands its trial result in as the feedback properties, which makes
            // this cast hold.
            var result = (DirectionTaskTrialResult)properties;
            HideButtons();
            _elements.cueText.text = "";
            // The time out is checked first, so a timed-out trial reads "Too slow" even though
            // isCorrect is also false.
            _elements.feedbackText.text = result.timedOut ? "Too slow" : result.isCorrect ? "Correct!" : "Incorrect";
            // After one second the text is cleared and done is called, if one was given.
            RunAfterDelay(1f, () =>
            {
                _elements.feedbackText.text = "";
                done?.Invoke(this);
            });
        }
    }
}
