/*
 * Shows and clears the rule-switch stimulus. The card and cue are cleared and hidden when the view
 * is presented or dismissed and when "stim" is hidden. Showing "stim" fills them from the trial
 * config's item and records the moment, which GetPresentationTime returns.
 */
using BGC.Utility;
using EFMatCongruency;
using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Shows a rule-switch trial ("stim"): the letter and number on the card and the cue naming
    /// which one to judge; the moment it shows is the trial's presentation time.
    /// </summary>
    public class EFMatRuleSwitchStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        /// <summary>
        /// Keeps the time of the last "stim" show until the next one, and stays 0 before any show.
        /// </summary>
        private double _presentationTime;

        private EFMatRuleSwitchStimulusViewElements _elements => Elements as EFMatRuleSwitchStimulusViewElements;
        private EFMatRuleSwitchTrialViewConfig _config => Config as EFMatRuleSwitchTrialViewConfig;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override bool DoPresent()
        {
            DismissStims();
            return false;
        }

        protected override bool DoDismiss()
        {
            DismissStims();
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key != "stim")
            {
                return;
            }
            EFMatCongruencyDatasetItem item = _config.item;
            _elements.stimViewElements.gameObject.SetActive(true);
            // The two values are joined with nothing between them, so "A" and "7" give "A7".
            _elements.stimViewElements.label.text = item.problemValueStimA + item.problemValueStimB;
            // The cue is the enum's name, Letter or Number.
            _elements.cueLabel.text = item.letterNumTrialType.ToString();
            _presentationTime = Epoch.Time;
        }

        public override void HideElement(string key)
        {
            if (key == "stim")
            {
                DismissStims();
            }
        }

        protected void DismissStims()
        {
            _elements.stimViewElements.label.text = "";
            _elements.cueLabel.text = "";
            _elements.stimViewElements.gameObject.SetActive(false);
        }
    }
}
