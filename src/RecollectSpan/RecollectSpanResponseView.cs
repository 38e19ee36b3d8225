/*
 * Collects one typed span answer per trial from the item buttons and then shows that trial's
 * feedback. DoPresent resets the answer, labels the buttons and starts the answer timer. Either
 * the tap that completes the answer or the timer calls Answered, which hides the controls; then
 * ResponseDone or ResponseTimedOut is reported. The presentation counter is what stops the timer
 * from acting once a tap has already ended the trial. ConstructResponseOutput reads the answer
 * fields, and PresentTrialFeedback later clears both texts before calling done.
 */
using System;
using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Offers the trial's items as buttons; each tap adds its item to the answer, the backspace
    /// takes the last one back (as often as the limit allows), and the answer is given once it is
    /// as long as the sequence, or timed out at the answer time. The feedback (right, wrong or time
    /// out) then shows for its time.
    /// </summary>
    public class RecollectSpanResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private string response;
        private int backspaces;
        private bool timedOut;
        private int presentation;

        private RecollectSpanTaskControllerViewElements _elements => Elements as RecollectSpanTaskControllerViewElements;
        private RecollectSpanViewConfig _config => (RecollectSpanViewConfig)Config;

        protected override bool DoPresent()
        {
            response = "";
            backspaces = 0;
            timedOut = false;
            // The timer captures this count and acts only if it is unchanged. Example: present
            // makes it 3 and a finishing tap makes it 4, so when the timer fires, 3 != 4 and it
            // does nothing.
            int current = ++presentation;
            for (int i = 0; i < _elements.itemButtons.Count; i++)
            {
                // Buttons past the offered items are hidden and their labels blanked.
                bool offered = i < _config.offered.Length;
                _elements.itemButtons[i].gameObject.SetActive(offered);
                _elements.itemButtons[i].GetComponentInChildren<UnityEngine.UI.Text>(true).text = offered ? _config.offered[i] : "";
            }
            _elements.backspaceButton.gameObject.SetActive(_config.backSpaceLimit > 0);
            RunAfterDelay(_config.responseTimeLimit, () =>
            {
                if (current == presentation)
                {
                    timedOut = true;
                    Answered();
                    ResponseTimedOut();
                }
            });
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking a second handler on each button.
            RemoveListeners();
            for (int i = 0; i < _elements.itemButtons.Count; i++)
            {
                // Each lambda needs its own copy; capturing i would give every button the final
                // loop value.
                int index = i;
                _elements.itemButtons[i].onClick.AddListener(() => TappedItem(index));
            }
            _elements.backspaceButton.onClick.AddListener(Backspace);
        }

        protected override void RemoveListeners()
        {
            _elements.itemButtons.ForEach(button => button.onClick.RemoveAllListeners());
            _elements.backspaceButton.onClick.RemoveAllListeners();
        }

        private void TappedItem(int index)
        {
            response += _config.offered[index];
            _elements.responseText.text = response;
            // Lengths are compared as strings, so the answer ends once the joined tapped text is
            // as long as the sequence text.
            if (response.Length >= _config.sequence.Length)
            {
                Answered();
                ResponseDone();
            }
        }

        private void Backspace()
        {
            // Each removal counts toward the limit, so retyping never gives backspaces back; an
            // empty answer or a reached limit makes the tap do nothing.
            if (response.Length > 0 && backspaces < _config.backSpaceLimit)
            {
                backspaces++;
                response = response.Substring(0, response.Length - 1);
                _elements.responseText.text = response;
            }
        }

        private void Answered()
        {
            // Bumping the count here cancels a pending timeout for this presentation.
            presentation++;
            RemoveListeners();
            _elements.itemButtons.ForEach(button => button.gameObject.SetActive(false));
            _elements.backspaceButton.gameObject.SetActive(false);
        }

        public override ITaskResponseOutput ConstructResponseOutput()
        {
            return new RecollectSpanResponseOutput { response = response, backspaces = backspaces, timedOut = timedOut };
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var result = (RecollectSpanTrialResult)properties;
            // A timeout shows its own text whatever isCorrect says.
            _elements.feedbackText.text = result.timedOut ? "Time's up" : result.isCorrect ? "Correct!" : "Incorrect";
            RunAfterDelay(result.timedOut ? _config.timing.timedoutFeedbackTime : _config.timing.feedbackTime, () =>
            {
                _elements.feedbackText.text = "";
                _elements.responseText.text = "";
                done?.Invoke(this);
            });
        }
    }
}
