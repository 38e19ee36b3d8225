/*
 * Presenting turns the container on with the symbol blank, and dismissing blanks the symbol and
 * turns the container off. On a "Stim" yield, a coroutine on the elements object shows each
 * configured item's letter-number string for its duration in seconds. It then blanks the symbol
 * and calls Continue once, which finishes a yield that needs one continue.
 */
using System.Collections;
using CoreSequence;
using TaskPattern;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// Shows a trial's sequence when the trial sequence yields "Stim": each symbol in its
    /// presentation order for its duration, then a blank, then the sequence goes on.
    /// </summary>
    public class CoreSpanStimulusView : GeneralTaskView
    {
        protected CoreSpanStimulusViewElements _elements => Elements as CoreSpanStimulusViewElements;
        private CoreSpanStimulusViewConfig _config => Config as CoreSpanStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowSymbol(null);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowSymbol(null);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void OnSequenceYielded(string key, ISequenceContinueHandle continueHandle)
        {
            if (key == "Stim")
            {
                // Other yield keys are ignored, so only "Stim" is continued by this view.
                _elements.StartCoroutine(PresentSequence(continueHandle));
            }
        }

        private IEnumerator PresentSequence(ISequenceContinueHandle continueHandle)
        {
            foreach (CoreSpanItemConfig item in _config.items.itemConfigs)
            {
                ShowSymbol(item.configuredLetterNumberString);
                yield return new WaitForSeconds(item.duration);
            }
            ShowSymbol(null);
            continueHandle.Continue();
        }

        private void ShowSymbol(string symbol)
        {
            // Null hides the symbol object and clears its text, the blank state between trials.
            _elements.symbol.text = symbol ?? "";
            _elements.symbol.gameObject.SetActive(symbol != null);
        }
    }
}
