using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// Shows the fixation mark for the timing's itiDuration, then the stimulus word in its ink,
    /// which stays up until the view is presented again or dismissed. Presenting is done once the
    /// word is up, so the answer buttons come after it.
    /// </summary>
    public class VelveTorStimulusView : GeneralTaskView
    {
        private VelveTorStimulusViewElements _elements => Elements as VelveTorStimulusViewElements;
        private VelveTorStimulusViewConfig _config => Config as VelveTorStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.stimulus.gameObject.SetActive(false);
            _elements.fixation.text = "+";
            _elements.fixation.gameObject.SetActive(true);
            RunAfterDelay(_config.timingConfig.itiDuration, ShowStimulus);
            return true;
        }

        private void ShowStimulus()
        {
            _elements.fixation.gameObject.SetActive(false);
            _elements.stimulus.text = _config.itemConfig.stimWord;
            _elements.stimulus.color = _config.itemConfig.stimColor;
            _elements.stimulus.gameObject.SetActive(true);
            PresentDone();
        }

        protected override bool DoDismiss()
        {
            _elements.fixation.gameObject.SetActive(false);
            _elements.stimulus.gameObject.SetActive(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
