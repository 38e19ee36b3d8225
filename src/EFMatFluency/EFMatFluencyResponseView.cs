/*
 * Numeric keypad response for the fluency task: number buttons build an integer answer that is
 * sent to the sequence's response handle. PreparePresent binds the button presenter, answer label,
 * and delete and submit views to the scene elements, reusing instances between presentations.
 * DoPresent clears the label and disables input, and ShowElement("resp") turns input on. Each tap
 * appends a digit and delete removes one. Submit parses the text and calls Respond on the handle
 * stored by OnSequenceResponseNeeded. HandleSequenceEvent replays taps from a sequence, and
 * PresentTrialFeedback waits the given duration before calling back.
 */
using TaskPattern;
using CoreSequence;

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using KAUI;
using BGC.Utility;


namespace EFMatFluency
{
    public class EFMatFluencyResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private EFMatFluencyResponseViewElements _elements { get { return Elements as EFMatFluencyResponseViewElements; } }
        private EFMatFluencyResponseViewConfig _config { get { return Config as EFMatFluencyResponseViewConfig; } }

        protected EFMatFluencyResponseItemPresenter _buttonsPresenter;
        private EFMatFluencyResponseInputView _inputLabelView;
        private EFMatFluencyResponseItemView _deleteButtonView;
        private EFMatFluencyResponseItemView _submitButtonView;
        protected System.Action<ITaskTrialFeedback> _feedbackDone;

        private ISequenceResponseHandle<int> responseHandle;

        protected override void PreparePresent()
        {
            // Instances are created on the first presentation only, but elements and item config
            // are reassigned every time.
            if (_buttonsPresenter == null) _buttonsPresenter = new EFMatFluencyResponseItemPresenter();
            _buttonsPresenter.buttons = _elements.numberButtons;
            _buttonsPresenter.itemConfig = _config.itemConfig;
            _buttonsPresenter.PreparePresent();

            if (_inputLabelView == null) _inputLabelView = new EFMatFluencyResponseInputView();
            _inputLabelView.SetElements(_elements.numberAnswer);

            if (_deleteButtonView == null) _deleteButtonView = new EFMatFluencyResponseItemView();

            _deleteButtonView.SetElements(_elements.deleteButton);

            if (_submitButtonView == null) _submitButtonView = new EFMatFluencyResponseItemView();
            
            _submitButtonView.SetElements(_elements.goButton);
        }

        protected override bool DoPresent()
        {
            bool doAnim = base.DoPresent();

            _buttonsPresenter.Present();

            _inputLabelView.LabelText = "";

            EnableButtons(false);

            // The handle is cleared for each presentation, so a new one must arrive through
            // OnSequenceResponseNeeded before a submit.
            responseHandle = null;
            
            return doAnim;
        }

        protected override bool DoDismiss()
        {
            _buttonsPresenter.Dismiss();
            _elements.container.gameObject.SetActive(false);

            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated AddListeners calls from stacking duplicate handlers.
            // RemoveAllListeners drops every runtime listener on these buttons, not only the ones
            // added here.
            RemoveListeners();
            for (int i=0; i<_elements.numberButtons.Count; i++)
            {
                // A per-iteration copy is needed: a C# for-loop variable is shared across
                // iterations, so capturing i directly would make every button report the final
                // count.
                int btnIndex = i;
                _elements.numberButtons[i].button.onClick.AddListener(() => TappedButton(btnIndex));
            }
            _elements.deleteButton.button.onClick.AddListener(RemoveLastDigit);
            _elements.goButton.button.onClick.AddListener(TappedSubmit);
        }
        
        protected override void RemoveListeners()
        {
            for (int i=0; i<_elements.numberButtons.Count; i++)
            {
                _elements.numberButtons[i].button.onClick.RemoveAllListeners();
            }
            _elements.deleteButton.button.onClick.RemoveAllListeners();
            _elements.goButton.button.onClick.RemoveAllListeners();
        }

        private void EnableButtons(bool enable)
        {
            for (int i=0; i<_elements.numberButtons.Count; i++)
            {
                _elements.numberButtons[i].button.enabled = enable;
            }
            _buttonsPresenter.ShowEnabledStatus(enable);

            // Delete and submit are switched off first. They are re-enabled only when input is
            // being enabled, and then only if the label is non-empty.
            _deleteButtonView.Enable(false);
            _submitButtonView.Enable(false);
            if (enable) UpdateActionButtons();
        }

        override protected void TappedButton(int index)
        {
            // The button index becomes the appended digit, matching the presenter's labels; index
            // 3 appends "3".
            AddDigit(index);
        }

        private void Submit(int val)
        {
            // Input is locked before responding, so further taps stop affecting the answer.
            EnableButtons(false);

            responseHandle.Respond(val);
        }

        private void AddDigit(int digit)
        {
            _inputLabelView.AddDigit(digit);
            UpdateActionButtons();
        }

        private void RemoveLastDigit()
        {
            _inputLabelView.RemoveLastDigit();
            UpdateActionButtons();
        }

        private void TappedSubmit()
        {
            int numberAnswer;
            // Empty text or a value outside int range gives -1. Leading zeros vanish, so "007"
            // submits 7.
            numberAnswer = (int.TryParse(_inputLabelView.LabelText, out numberAnswer)) ? numberAnswer : -1;
            Submit(numberAnswer);
        }

        private void UpdateActionButtons()
        {
            _deleteButtonView.Enable(CanDelete());
            _submitButtonView.Enable(CanSubmit());
        }

        /// <summary>
        /// Delete and submit share the same rule: each is allowed once at least one digit is shown.
        /// </summary>
        private bool CanDelete()
        {
            return (_inputLabelView.LabelLength > 0);
        }


        private bool CanSubmit()
        {
            return (_inputLabelView.LabelLength > 0);
        }

        public virtual void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            _feedbackDone = done;
            // properties must be EFMatFluencyFeedbackProperties; otherwise the as-cast yields null
            // and reading the duration throws.
            EFMatFluencyFeedbackProperties feedbackProperties = properties as EFMatFluencyFeedbackProperties;
            Debug.Log(string.Format("[EFMatFluencyResponseView] PresentTrialFeedback: {0}\n", feedbackProperties.duration));
            RunAfterDelay(feedbackProperties.duration, FeedbackDone);
        }

        protected void FeedbackDone()
        {
            // The callback is cleared after firing, so a stray later call does nothing.
            _feedbackDone?.Invoke(this);
            _feedbackDone = null;
        }

        public string GetAnswerOptions()
        {
            string allValues = "";
            EFMatFluencyResponseItemViewElements firstButtonElements = _elements.numberButtons.First();
            EFMatFluencyResponseItemViewElements lastButtonElements = _elements.numberButtons.Last();
            foreach (EFMatFluencyResponseItemViewElements buttonElements in _elements.numberButtons)
            {
                if (buttonElements.isActiveAndEnabled)
                {
                    // The first list entry gets no separator, and each later active entry is
                    // prefixed with ", ". With buttons labelled 0, 1 and 2 all active, the result
                    // is "0, 1, 2". Only buttons whose component is enabled and active in the
                    // hierarchy count.
                    allValues += buttonElements.Equals(firstButtonElements) ? buttonElements.label.text : ", " + buttonElements.label.text;
                }
            }
            return allValues;
        }

        override public void ShowElement(string key, object content = null)
        {
            if (key == "resp")
            {
                EnableButtons(true);
            }
        }

        override public void HideElement(string key)
        {
            if (key == "resp")
            {
                EnableButtons(false);
            }
        }

        override public void HandleSequenceEvent(ISequenceEvent e)
        {
            string eventId;
            int eventValue;
            // ParseSequentialId splits the event id into a name and an integer; only "tap" uses
            // the number, as the button index.
            ParseSequentialId(e.Id, out eventId, out eventValue);
            switch (eventId)
            {
                case "tapDel":
                    RemoveLastDigit();
                    break;
                case "tapGo":
                    TappedSubmit();
                    break;
                case "tap":
                    TappedButton(eventValue);
                    break;
                default:
                    break;
            }
        }

        override public void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            // The as-cast keeps only int handles; for any other T the field becomes null.
            this.responseHandle = responseHandle as ISequenceResponseHandle<int>;
        }
    }
}
