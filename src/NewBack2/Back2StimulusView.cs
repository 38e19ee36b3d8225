using System;
using CoreTP;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Shows the trial's probe picture in its cue's outline color for stimDisplayTime, then hides
    /// it. Feedback and dismissal stop the display and hide the picture.
    /// </summary>
    public class Back2StimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private readonly CoreTimer _timer = new CoreTimer();
        private int _displayId;

        private Back2StimulusViewElements _elements => Elements as Back2StimulusViewElements;
        private Back2ViewConfig _config => Config as Back2ViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowProbe(StopDisplay()).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            StopDisplay();
            SetProbeVisible(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private async UniTaskVoid ShowProbe(int displayId)
        {
            Back2ItemConfig item = _config.itemConfig;
            _elements.image.sprite = item.image;
            _elements.outline.color = item.outlineColor;
            SetProbeVisible(true);

            await _timer.StartDelay(item.stimDisplayTime);
            if (displayId == _displayId)
            {
                SetProbeVisible(false);
            }
        }

        /// <summary>
        /// Stops the running display and returns the id of the next one.
        /// </summary>
        private int StopDisplay()
        {
            int nextDisplayId = ++_displayId;
            _timer.Cancel();
            return nextDisplayId;
        }

        private void SetProbeVisible(bool visible)
        {
            _elements.image.gameObject.SetActive(visible);
            _elements.outline.gameObject.SetActive(visible);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            StopDisplay();
            SetProbeVisible(false);
            done?.Invoke(this);
        }
    }
}
