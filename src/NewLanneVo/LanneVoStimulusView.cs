using NewMuri;
using TMPro;
using UnityEngine.UI;

namespace NewLanneVo
{
    /// <summary>
    /// Shows the fixation mark and the trial's left and right stimuli as the trial sequence asks (a
    /// side without a sprite stays empty).
    /// </summary>
    public class LanneVoStimulusView : SequenceStimulusView
    {
        private LanneVoStimulusViewElements _elements => Elements as LanneVoStimulusViewElements;
        private LanneVoStimulusViewConfig _config => Config as LanneVoStimulusViewConfig;

        protected override TMP_Text Fixation => _elements.fixation;

        protected override void ShowStimulus(bool show)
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
