using System;
using BGC.Utility;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    /// <summary>
    /// Runs a trial's timeline: the cue at once, taken down after cueDuration; the delay starts once
    /// the cue is down and the cue answer came (OnContinue1) or response1Timeout passed without it
    /// (OnResponse1TimedOut); then the border, borderDuration later the probe with it, both taken
    /// down after probeDuration (OnProbePresentDone); without a probe answer (OnContinue2) within
    /// response2Timeout, OnResponse2TimedOut. It asks for each answer when its letter goes up
    /// (OnResponse1Ready, OnResponse2Ready) and stamps the onsets (Epoch milliseconds).
    /// </summary>
    public class DmccAxCptStimulusView : GeneralTaskView
    {
        public double presentCue;
        public double presentBorder;
        public double presentProbe;

        public Action OnResponse1Ready;
        public Action OnResponse2Ready;
        public Action OnResponse1TimedOut;
        public Action OnResponse2TimedOut;
        public Action OnProbePresentDone;

        private int _runId;
        private bool _cueDone;
        private bool _continued1;
        private bool _continued2;

        private DmccAxCptStimulusViewElements _elements => Elements as DmccAxCptStimulusViewElements;
        private DmccAxCptStimulusViewConfig _config => Config as DmccAxCptStimulusViewConfig;
        private DmccAxCptTimingConfig _timing => _config.itemConfig.timingConfig;

        protected override bool DoPresent()
        {
            _runId++;
            presentCue = presentBorder = presentProbe = 0;
            _cueDone = _continued1 = _continued2 = false;
            _elements.container.gameObject.SetActive(true);
            ShowBorder(false);

            presentCue = Epoch.Time;
            _elements.label.text = _config.itemConfig.cue;
            OnResponse1Ready?.Invoke();
            After(_timing.cueDuration, CueDone);
            After(_timing.response1Timeout, () =>
            {
                if (!_continued1)
                {
                    OnResponse1TimedOut?.Invoke();
                    OnContinue1();
                }
            });
            return false;
        }

        protected override bool DoDismiss()
        {
            _runId++;
            _elements.label.text = "";
            ShowBorder(false);
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// The cue answer came (or its time ran out): the delay follows once the cue is down.
        /// </summary>
        public void OnContinue1()
        {
            if (_continued1)
            {
                return;
            }
            _continued1 = true;
            if (_cueDone)
            {
                After(_timing.delayDuration, PresentBorder);
            }
        }

        /// <summary>
        /// The probe answer came: no timeout follows.
        /// </summary>
        public void OnContinue2()
        {
            _continued2 = true;
        }

        private void CueDone()
        {
            _elements.label.text = "";
            _cueDone = true;
            if (_continued1)
            {
                After(_timing.delayDuration, PresentBorder);
            }
        }

        private void PresentBorder()
        {
            presentBorder = Epoch.Time;
            ShowBorder(true);
            After(_timing.borderDuration, PresentProbe);
        }

        private void PresentProbe()
        {
            presentProbe = Epoch.Time;
            _elements.label.text = _config.itemConfig.probe;
            OnResponse2Ready?.Invoke();
            After(_timing.probeDuration, () =>
            {
                _elements.label.text = "";
                ShowBorder(false);
                OnProbePresentDone?.Invoke();
            });
            After(_timing.response2Timeout, () =>
            {
                if (!_continued2)
                {
                    OnResponse2TimedOut?.Invoke();
                }
            });
        }

        private void ShowBorder(bool show)
        {
            if (show)
            {
                _elements.border.color = _config.itemConfig.borderColor;
                _elements.border.rectTransform.anchoredPosition = new Vector2(0, _config.itemConfig.bcPosition * _elements.border.rectTransform.rect.height);
            }
            _elements.border.gameObject.SetActive(show);
        }

        /// <summary>
        /// Runs <paramref name="action"/> after <paramref name="seconds"/>, unless the view was
        /// presented again or dismissed in between.
        /// </summary>
        private void After(float seconds, Action action)
        {
            int runId = _runId;
            RunAfterDelay(seconds, () =>
            {
                if (runId == _runId)
                {
                    action();
                }
            });
        }
    }
}
