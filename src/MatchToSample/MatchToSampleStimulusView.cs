/*
 * Shows the trial's first sample as a caption and as a sprite loaded from Resources at
 * "MatchToSample/" plus the sample. Hiding blanks the caption, drops the sprite and deactivates
 * both objects.
 */
using NewMuri;
using TMPro;
using UnityEngine;

namespace MatchToSample
{
    /// <summary>
    /// "ITI" shows the fixation mark, "Stim" the trial's sample (picture and caption).
    /// </summary>
    public class MatchToSampleStimulusView : SequenceStimulusView
    {
        private MatchToSampleStimulusViewElements _elements => Elements as MatchToSampleStimulusViewElements;
        private MatchToSampleStimulusViewConfig _config => Config as MatchToSampleStimulusViewConfig;

        protected override TMP_Text Fixation => _elements.fixation;

        protected override void ShowStimulus(bool show)
        {
            // Only stimulus[0] is read, so a shown trial needs at least one sample.
            string sample = show ? _config.itemConfig.trialConfig.stimulus[0].sample : "";
            _elements.sampleLabel.text = sample;
            _elements.sampleLabel.gameObject.SetActive(show);
            _elements.sampleImage.sprite = show ? Resources.Load<Sprite>("MatchToSample/" + sample) : null;
            _elements.sampleImage.gameObject.SetActive(show);
        }
    }
}
