/*
 * The view carries one trial through shared fields. ShowElement resets the state, labels the
 * line's ends and stamps the presentation time. A tap then either answers at once or, with submit
 * on, marks a tick and enables Submit. Answer closes input and passes the tick to the response
 * handle the sequence supplied. PresentTrialFeedback redraws the answered tick from _marked and,
 * in practice, the target, then clears every tick caption before calling done.
 */
using System;
using BGC.Utility;
using CoreSequence;
using TaskPattern;
using UnityEngine.UI;

namespace EFMatNumberLine
{
    /// <summary>
    /// The number line: while "stim" shows, the number to place is shown and the line's ticks (its
    /// ends labelled) take a tap; the tapped tick is the answer, or with the submit button it is
    /// marked and Submit answers. Afterwards the answer's mark ("mark") stays on its tick for the
    /// mark display time; in practice the right tick is highlighted ("here") for the highlight time.
    /// </summary>
    public class EFMatNumberLineView : GeneralTaskResponseView, ITaskTrialFeedback, ITaskStimulusTimesSource
    {
        /// <summary>
        /// This handle is set when a response is requested. It stays null if the requested response
        /// type is not int.
        /// </summary>
        private ISequenceResponseHandle<int> _responseHandle;
        /// <summary>
        /// This flag is true only from ShowElement until the first answer or HideElement, so each
        /// trial takes one answer.
        /// </summary>
        private bool _taking;
        /// <summary>
        /// A value of -1 means no tick. Otherwise it holds the tick marked so far in submit mode,
        /// or the answered tick, which the feedback reads.
        /// </summary>
        private int _marked = -1;
        private double _presentationTime;

        private EFMatNumberLineTaskControllerViewElements _elements => (EFMatNumberLineTaskControllerViewElements)Elements;
        private EFMatNumberLineTrialConfig _config => (EFMatNumberLineTrialConfig)Config;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from registering each listener twice.
            RemoveListeners();
            for (int i = 0; i < _elements.ticks.Count; i++)
            {
                // Each lambda captures its own copy of the index. Capturing i itself would share
                // one variable, and every tick would report ticks.Count.
                int tick = i;
                _elements.ticks[i].onClick.AddListener(() => TappedButton(tick));
            }
            // While nothing is marked, _marked is -1, and Answer ignores it.
            _elements.submit.onClick.AddListener(() => Answer(_marked));
        }

        protected override void RemoveListeners()
        {
            _elements.ticks.ForEach(tick => tick.onClick.RemoveAllListeners());
            _elements.submit.onClick.RemoveAllListeners();
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _responseHandle = responseHandle as ISequenceResponseHandle<int>;
        }

        public override void ShowElement(string key, object content = null)
        {
            _taking = true;
            _marked = -1;
            _presentationTime = Epoch.Time;
            _elements.number.text = _config.label;
            for (int i = 0; i < _elements.ticks.Count; i++)
            {
                // With 11 ticks, tick 0 gets the start label and tick 10 the end label. Inner
                // ticks are blanked, which wipes the previous trial's marks.
                Caption(i, i == 0 ? _config.startLabel : i == _elements.ticks.Count - 1 ? _config.endLabel : "");
                _elements.ticks[i].interactable = true;
            }
            _elements.submit.gameObject.SetActive(_config.useSubmit);
            // Submit stays disabled until a tick is marked.
            _elements.submit.interactable = false;
        }

        public override void HideElement(string key)
        {
            _taking = false;
            _elements.ticks.ForEach(tick => tick.interactable = false);
            _elements.submit.interactable = false;
            _elements.number.text = "";
        }

        protected override void TappedButton(int index)
        {
            // Taps that come after an answer or after HideElement are dropped.
            if (!_taking)
            {
                return;
            }
            if (!_config.useSubmit)
            {
                Answer(index);
                return;
            }
            // Only one tick carries the mark at a time.
            if (_marked >= 0)
            {
                Caption(_marked, "");
            }
            _marked = index;
            Caption(index, "mark");
            _elements.submit.interactable = true;
        }

        private void Answer(int tick)
        {
            if (!_taking || tick < 0)
            {
                return;
            }
            // Input is closed before responding, so a second tap cannot answer again.
            _taking = false;
            _marked = tick;
            _responseHandle?.Respond(tick);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            EFMatNumberlineTimingConfig timing = _config.timingConfig;
            if (_marked >= 0)
            {
                Caption(_marked, "mark");
            }
            if (_config.isPractice)
            {
                Caption(_config.target, "here");
                // Once the highlight time has passed, the target shows the mark if it was answered
                // correctly and is blank otherwise.
                RunAfterDelay(timing.highlightTime, () => Caption(_config.target, _marked == _config.target ? "mark" : ""));
            }
            // This waits for the longer of the two times. For example, a 1 s mark time and a 2 s
            // highlight time in practice wait 2 s.
            RunAfterDelay(Math.Max(timing.markDisplayTime, _config.isPractice ? timing.highlightTime : 0f), () =>
            {
                // This also clears the end labels, which ShowElement restores on the next trial.
                _elements.ticks.ForEach(tick => tick.GetComponentInChildren<Text>().text = "");
                done(this);
            });
        }

        private void Caption(int tick, string text)
        {
            _elements.ticks[tick].GetComponentInChildren<Text>().text = text;
        }
    }
}
