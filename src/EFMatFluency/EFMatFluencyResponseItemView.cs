/*
 * Controls one response button. Presenting shows its container and, when the config marks it
 * active, shows the button with the config's number as its label; dismissing hides the button.
 * Enable and ShowEnabledStatus switch clickability and dimming. PresentFeedback recolours the
 * button at full opacity, and FeedbackDone restores the saved colour when the delay ends.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;
using UnityEngine;
using UnityEngine.UI;


namespace EFMatFluency
{  
    public class EFMatFluencyResponseItemView : GeneralTaskView
    {
        private EFMatFluencyResponseItemViewElements _elements { get { return Elements as EFMatFluencyResponseItemViewElements; } }
        private EFMatFluencyResponseItemViewConfig _config { get { return Config as EFMatFluencyResponseItemViewConfig; } }

        System.Action<ITaskView> _feedbackDone;

        Color _buttonColor;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            UpdateView(_config.num, _config.isActive);

            return false;
        }

        protected override bool DoDismiss()
        {
            UpdateView(_config.num, false);

            return false;
        }

        private void UpdateView(int num, bool isActive)
        {
            _elements.button.gameObject.SetActive(isActive);
            // An inactive item keeps whatever label text it had, since the label is written only
            // when active.
            if (!isActive) return;

            _elements.label.text = num.ToString();
        }

        public virtual void ShowEnabledStatus(bool enabled) 
        {
            // Disabled items are drawn at 30% opacity; only the look changes here, while Enable
            // also switches clicks.
            _elements.canvasGroup.alpha = (enabled) ? 1.0f : 0.3f;
        }
        
        public virtual void Enable(bool enable) 
        {
            ShowEnabledStatus(enable);
            _elements.button.enabled = enable;
        }

        public void PresentFeedback(Color color, float duration, Action<ITaskView> done)
        {
            _feedbackDone = done;

            // The current colour is saved so FeedbackDone can put it back after the delay.
            _buttonColor = _elements.button.image.color;
            _elements.button.image.color = color;

            _elements.canvasGroup.alpha = 1.0f;
            
            RunAfterDelay(duration, FeedbackDone);
        }

        void FeedbackDone()
        {
            _elements.button.image.color = _buttonColor;

            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }
    }
}
