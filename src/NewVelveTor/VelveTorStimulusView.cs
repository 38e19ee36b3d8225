using TaskPattern;
using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// Shows what the trial sequence asks for: "ITI" is the fixation mark, "Stim" the stimulus word
    /// in its ink colour, raised by the configured vertical offset. Presenting and dismissing clear
    /// both.
    /// </summary>
    public class VelveTorStimulusView : GeneralTaskView
    {
        private VelveTorStimulusViewElements _elements => Elements as VelveTorStimulusViewElements;
        private VelveTorStimulusViewConfig _config => Config as VelveTorStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowFixation(false);
            ShowStimulus(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowFixation(false);
            ShowStimulus(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            switch (key)
            {
                case "ITI":
                    ShowFixation(true);
                    break;
                case "Stim":
                    ShowStimulus(true);
                    break;
            }
        }

        public override void HideElement(string key)
        {
            switch (key)
            {
                case "ITI":
                    ShowFixation(false);
                    break;
                case "Stim":
                    ShowStimulus(false);
                    break;
            }
        }

        private void ShowFixation(bool show)
        {
            _elements.fixation.text = "+";
            _elements.fixation.gameObject.SetActive(show);
        }

        private void ShowStimulus(bool show)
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
