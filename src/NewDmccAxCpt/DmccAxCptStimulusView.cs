using BGC.Utility;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Shows what the trial sequence asks for: "Cue" and "Probe" put the trial's letter on the
    /// label, "Border" shows the border in the trial's colour, one border height up or down as
    /// bcPosition says; "Delay" leaves the screen blank. It stamps when the cue, border and probe
    /// went up (Epoch milliseconds, 0 until shown in the current trial).
    /// </summary>
    public class DmccAxCptStimulusView : GeneralTaskView
    {
        public double presentCue;
        public double presentBorder;
        public double presentProbe;

        private DmccAxCptStimulusViewElements _elements => Elements as DmccAxCptStimulusViewElements;
        private DmccAxCptStimulusViewConfig _config => Config as DmccAxCptStimulusViewConfig;

        protected override bool DoPresent()
        {
            presentCue = presentBorder = presentProbe = 0;
            _elements.container.gameObject.SetActive(true);
            ShowText("");
            ShowBorder(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            ShowText("");
            ShowBorder(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            switch (key)
            {
                case "Cue":
                    presentCue = Epoch.Time;
                    ShowText(_config.itemConfig.cue);
                    break;
                case "Border":
                    presentBorder = Epoch.Time;
                    ShowBorder(true);
                    break;
                case "Probe":
                    presentProbe = Epoch.Time;
                    ShowText(_config.itemConfig.probe);
                    break;
            }
        }

        public override void HideElement(string key)
        {
            switch (key)
            {
                case "Cue":
                case "Probe":
                    ShowText("");
                    break;
                case "Border":
                    ShowBorder(false);
                    break;
            }
        }

        private void ShowText(string text)
        {
            _elements.label.text = text ?? "";
        }

        private void ShowBorder(bool show)
        {
            Image border = _elements.border;
            if (show)
            {
                border.color = _config.itemConfig.borderColor;
                border.rectTransform.anchoredPosition = new Vector2(0, _config.itemConfig.bcPosition * border.rectTransform.rect.height);
            }
            border.gameObject.SetActive(show);
        }
    }
}
