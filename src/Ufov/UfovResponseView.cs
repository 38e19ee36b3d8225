/*
 * Presenting resets both answers to -1 and opens only the focus buttons. A focus tap locks its
 * index and opens only the spoke buttons. A spoke tap locks the spoke, stamps the Epoch time,
 * closes every button and passes the spoke index to the base tap handling. Each listener captures
 * its button's list position, so the order of the element lists sets the reported indices.
 */
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Ufov
{
    /// <summary>
    /// Takes the two answers of a trial in turn: first which central stimulus was shown (a focus
    /// button), then where the target was (a spoke button). The buttons that take an answer are
    /// interactable at the enabled opacity, the others not, at the disabled opacity; the response is
    /// reported once both are given.
    /// </summary>
    public class UfovResponseView : GeneralTaskResponseView
    {
        /// <summary>
        /// -1 marks an answer not yet given; each tap handler ignores taps once its index is set.
        /// </summary>
        private int _focusIndex = -1;
        private int _spokeIndex = -1;
        private double _responseTime;

        protected UfovResponseViewElements _elements => Elements as UfovResponseViewElements;
        protected UfovItemConfig _config => Config as UfovItemConfig;

        protected override bool DoPresent()
        {
            // Resetting both here lets a reused view take a fresh pair of answers each trial.
            _focusIndex = _spokeIndex = -1;
            _elements.gameObject.SetActive(true);
            SetEnabled(true, false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking a second listener on a button,
            // which would run the handler twice per click.
            RemoveListeners();
            for (int i = 0; i < _elements.focusButtons.Count; i++)
            {
                // A fresh copy on each pass, so each closure keeps its own button's index rather
                // than the loop's final count.
                int index = i;
                _elements.focusButtons[i].onClick.AddListener(() => TappedFocus(index));
            }
            for (int i = 0; i < _elements.spokeButtons.Count; i++)
            {
                int index = i;
                _elements.spokeButtons[i].onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.focusButtons.ForEach(button => button.onClick.RemoveAllListeners());
            _elements.spokeButtons.ForEach(button => button.onClick.RemoveAllListeners());
        }

        public override ITaskResponseOutput ConstructResponseOutput()
        {
            // SelectedInt carries the spoke index, so it stays -1 when no spoke was chosen.
            return new UfovResponseOutput
            {
                SelectedInt = _spokeIndex,
                focusIndex = _focusIndex,
                spokeIndex = _spokeIndex,
                responseTime = _responseTime
            };
        }

        private void TappedFocus(int index)
        {
            if (_focusIndex >= 0)
            {
                return;
            }
            _focusIndex = index;
            SetEnabled(false, true);
        }

        /// <summary>
        /// A spoke counts only once the focus is chosen.
        /// </summary>
        protected override void TappedButton(int index)
        {
            // Ignores spokes before a focus and any spoke after the first, so a double tap records
            // only the first spoke.
            if (_focusIndex < 0 || _spokeIndex >= 0)
            {
                return;
            }
            _spokeIndex = index;
            // Stamped before the base call, so the time is already set when the base handling
            // runs.
            _responseTime = Epoch.Time;
            SetEnabled(false, false);
            Debug.Log($"[UfovResponseView] focus {_focusIndex}, spoke {_spokeIndex}");
            base.TappedButton(index);
        }

        private void SetEnabled(bool focus, bool spokes)
        {
            _elements.focusButtons.ForEach(button => SetEnabled(button, focus));
            _elements.spokeButtons.ForEach(button => SetEnabled(button, spokes));
        }

        private void SetEnabled(Button button, bool enabled)
        {
            button.interactable = enabled;
            // Without an image or config, only interactability changes; otherwise alpha takes the
            // config's opacity and the image keeps its RGB.
            if (button.image != null && _config != null)
            {
                Color color = button.image.color;
                color.a = (float)(enabled ? _config.enabledButtonOpacity : _config.disabledButtonOpacity);
                button.image.color = color;
            }
        }
    }
}
