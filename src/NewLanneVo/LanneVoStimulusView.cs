using TaskPattern;
using UnityEngine.UI;

namespace NewLanneVo
{
    /// <summary>
    /// Shows what the trial sequence asks for: "ITI" is the fixation mark, "Stim" the trial's left
    /// and right stimuli (a side without a sprite stays empty). Presenting and dismissing clear
    /// both.
    /// </summary>
    public class LanneVoStimulusView : GeneralTaskView
    {
        private LanneVoStimulusViewElements _elements => Elements as LanneVoStimulusViewElements;
        private LanneVoStimulusViewConfig _config => Config as LanneVoStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowFixation(false);
            ShowStimuli(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowFixation(false);
            ShowStimuli(false);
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
                    ShowStimuli(true);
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
                    ShowStimuli(false);
                    break;
            }
        }

        private void ShowFixation(bool show)
        {
            _elements.fixation.text = "+";
            _elements.fixation.gameObject.SetActive(show);
        }

        private void ShowStimuli(bool show)
        {
            ShowStimulus(_elements.stimLeft, show, _config?.itemConfig?.stimLeft);
            ShowStimulus(_elements.stimRight, show, _config?.itemConfig?.stimRight);
        }

        private static void ShowStimulus(Image image, bool show, UnityEngine.Sprite sprite)
        {
            image.sprite = show ? sprite : null;
            image.gameObject.SetActive(show && sprite != null);
        }
    }
}
