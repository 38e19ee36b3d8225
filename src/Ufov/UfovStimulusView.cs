using BGC.Utility;
using TaskPattern;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// Runs the stimulus part of a trial: the fixation for the trial's fixation duration, then the
    /// central stimulus of the trial's focus with the target on its spoke for the presentation
    /// duration, then the mask for the mask duration; presenting ends with the mask. The moment the
    /// stimulus appears is the trial's presentation time.
    /// </summary>
    public class UfovStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        private double _presentationTime;

        protected UfovStimulusViewElements _elements => Elements as UfovStimulusViewElements;
        protected UfovItemConfig _config => Config as UfovItemConfig;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override bool DoPresent()
        {
            _elements.gameObject.SetActive(true);
            ShowOnly(_elements.fixation);
            RunAfterDelay(_config.fixationDurationMs / 1000f, ShowStimulus);
            return true;
        }

        protected override bool DoDismiss()
        {
            ShowOnly(null);
            _elements.gameObject.SetActive(false);
            return false;
        }

        private void ShowStimulus()
        {
            UfovDatasetItem item = _config.item;
            if (_config.stimulusSet != null && item.focusIndex < _config.stimulusSet.focusSprites.Count)
            {
                _elements.centralStimulus.sprite = _config.stimulusSet.focusSprites[item.focusIndex];
                _elements.target.sprite = _config.stimulusSet.targetSprite;
            }

            // Spoke 0 points up; the eight spokes go round clockwise.
            float angle = Mathf.PI / 2f - item.targetSpokeNumber * 2f * Mathf.PI / 8f;
            float radius = _config.sizingConfig?.distractor3Eccentricity ?? 1f;
            _elements.target.transform.localPosition = new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f);

            ShowOnly(_elements.centralStimulus.gameObject);
            _elements.target.gameObject.SetActive(true);
            _presentationTime = Epoch.Time;
            RunAfterDelay(item.presentationDurationMs / 1000f, ShowMask);
        }

        private void ShowMask()
        {
            ShowOnly(_elements.mask);
            RunAfterDelay(_config.maskDurationMs / 1000f, () =>
            {
                ShowOnly(null);
                PresentDone();
            });
        }

        private void ShowOnly(GameObject shown)
        {
            _elements.fixation.SetActive(shown == _elements.fixation);
            _elements.centralStimulus.gameObject.SetActive(shown == _elements.centralStimulus.gameObject);
            _elements.target.gameObject.SetActive(false);
            _elements.mask.SetActive(shown == _elements.mask);
        }
    }
}
