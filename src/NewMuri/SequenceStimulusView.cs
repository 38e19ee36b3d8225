using NewMuri.Core;
using TaskPattern;
using TMPro;

namespace NewMuri
{
    /// <summary>
    /// The stimulus view of a task whose trials run through a trial sequence: "ITI" shows the
    /// fixation mark, "Stim" the trial's stimulus (each task shows its own, ShowStimulus).
    /// Presenting and dismissing clear both.
    /// </summary>
    public abstract class SequenceStimulusView : GeneralTaskView
    {
        protected abstract TMP_Text Fixation { get; }

        protected abstract void ShowStimulus(bool show);

        protected override bool DoPresent()
        {
            (Elements as CoreStimulusViewElements).container.gameObject.SetActive(true);
            ShowFixation(false);
            ShowStimulus(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowFixation(false);
            ShowStimulus(false);
            (Elements as CoreStimulusViewElements).container.gameObject.SetActive(false);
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
            Fixation.text = "+";
            Fixation.gameObject.SetActive(show);
        }
    }
}
