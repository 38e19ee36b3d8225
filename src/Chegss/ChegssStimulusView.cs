/*
 * Drives one view container from string keys sent by the trial sequence, reading the current trial
 * from its config's item config on each call. Presenting switches the container on and then clears
 * every part, so a trial never opens on the previous one's word, pictures or sound. Dismissing
 * clears everything before switching the container off.
 */
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    /// <summary>
    /// Shows a trial's stimulus as the trial sequence asks: "Noise" plays the masking noise at the
    /// trial's noise volume, "Stim" shows the stimulus, "Word" shows the word and plays its
    /// recording, "Image" and "ShowImage" show one picture per answer option ("ITI" and
    /// "TutorialStop" show nothing of their own). Hiding undoes each.
    /// </summary>
    public class ChegssStimulusView : GeneralTaskView
    {
        private ChegssStimulusViewElements _elements => Elements as ChegssStimulusViewElements;
        private ChegssStimulusViewConfig _config => Config as ChegssStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            HideAll();
            return false;
        }

        protected override bool DoDismiss()
        {
            HideAll();
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private void HideAll()
        {
            // "ShowImage" needs no entry here because it shows the same image container as
            // "Image", so hiding "Image" covers both.
            foreach (string key in new[] { "Noise", "Stim", "Word", "Image" })
            {
                HideElement(key);
            }
        }

        public override void ShowElement(string key, object content = null)
        {
            // Read on every call, so each key shows whatever trial itemConfig holds at that
            // moment.
            ChegssDatasetItem trial = _config.itemConfig.trialConfig;
            switch (key)
            {
                case "Noise":
                    // The volume is set before each Play, so a noiseVolume changed between trials
                    // applies at the next "Noise".
                    _elements.maskAudioSource.volume = _config.noiseVolume;
                    _elements.maskAudioSource.Play();
                    break;
                case "Stim":
                    _elements.stim.container.gameObject.SetActive(true);
                    break;
                case "Word":
                    _elements.stim.label.text = trial.stimulus.word;
                    _elements.stim.label.gameObject.SetActive(true);
                    // A wordAudio of "cat" loads "Chegss/cat" from a Resources folder; with no
                    // such clip, Resources.Load gives null.
                    _elements.wordAudioSource.clip = Resources.Load<AudioClip>("Chegss/" + trial.stimulus.wordAudio);
                    _elements.wordAudioSource.Play();
                    break;
                case "Image":
                case "ShowImage":
                    _elements.imageContainer.gameObject.SetActive(true);
                    for (int i = 0; i < _elements.images.Length; i++)
                    {
                        // With 4 picture slots and 2 responses, slots 0 and 1 show the "Chegss/" +
                        // response sprites, and slots 2 and 3 are hidden with their sprite
                        // cleared. Responses past the last slot get no picture.
                        bool shown = i < trial.responses.Length;
                        _elements.images[i].gameObject.SetActive(shown);
                        _elements.images[i].sprite = shown ? Resources.Load<Sprite>("Chegss/" + trial.responses[i]) : null;
                    }
                    break;
            }
        }

        public override void HideElement(string key)
        {
            switch (key)
            {
                case "Noise":
                    _elements.maskAudioSource.Stop();
                    break;
                case "Stim":
                    _elements.stim.container.gameObject.SetActive(false);
                    break;
                case "Word":
                    _elements.stim.label.gameObject.SetActive(false);
                    // Stopping here keeps the recording from running on once the word disappears.
                    _elements.wordAudioSource.Stop();
                    break;
                case "Image":
                    _elements.imageContainer.gameObject.SetActive(false);
                    break;
            }
        }
    }
}
