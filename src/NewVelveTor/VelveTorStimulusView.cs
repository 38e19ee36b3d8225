using NewMuri;
using TMPro;
using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// Shows the fixation mark and the stimulus word in its ink colour, raised by the configured
    /// vertical offset, as the trial sequence asks.
    /// </summary>
    public class VelveTorStimulusView : SequenceStimulusView
    {
        private VelveTorStimulusViewElements _elements => Elements as VelveTorStimulusViewElements;
        private VelveTorStimulusViewConfig _config => Config as VelveTorStimulusViewConfig;

        protected override TMP_Text Fixation => _elements.fixation;

        protected override void ShowStimulus(bool show)
        {
            if (show && _config?.itemConfig != null)
            {
                _elements.stimulus.text = _config.itemConfig.stimWord;
                _elements.stimulus.color = _config.itemConfig.stimColor;
                Vector3 position = _elements.stimulus.transform.localPosition;
                _elements.stimulus.transform.localPosition = new Vector3(position.x, (float)_config.stimulusVerticalOffset, position.z);
            }
            _elements.stimulus.gameObject.SetActive(show);
        }
    }
}
