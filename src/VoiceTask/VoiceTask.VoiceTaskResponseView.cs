using System;
using TaskPattern;
using UnityEngine.UI;

public static partial class VoiceTask
{
    /// <summary>
    /// Shows one button per offered answer, labelled with it, and hides the others; a tap answers.
    /// After the trial it shows the feedback icons for the feedback time.
    /// </summary>
    public class VoiceTaskResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        private VoiceTaskResponseViewElements _elements => Elements as VoiceTaskResponseViewElements;

        protected override bool DoPresent()
        {
            string[] responses = (Config as VoiceTaskResponseViewConfig)?.responses ?? Array.Empty<string>();
            for (int i = 0; i < _elements.responseButtons.Count; i++)
            {
                Button button = _elements.responseButtons[i];
                button.gameObject.SetActive(i < responses.Length);
                if (i < responses.Length)
                {
                    button.GetComponentInChildren<Text>().text = responses[i];
                }
            }
            return false;
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            for (int i = 0; i < _elements.responseButtons.Count; i++)
            {
                int index = i;
                _elements.responseButtons[i].onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.responseButtons.ForEach(button => button.onClick.RemoveAllListeners());
        }

        /// <summary>
        /// Hides every answer button until the next trial's answers are offered.
        /// </summary>
        public void HideAnswers()
        {
            _elements?.responseButtons.ForEach(button => button.gameObject.SetActive(false));
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            RemoveListeners();
            var feedback = (VoiceTaskFeedbackProperties)properties;
            _elements.feedback.gameObject.SetActive(true);
            _elements.feedback.ShowFeedback(feedback.GetResult(), feedback.FeedbackType);
            RunAfterDelay(feedbackTime, () =>
            {
                _elements.feedback.gameObject.SetActive(false);
                HideAnswers();
                done?.Invoke(this);
            });
        }

        /// <summary>
        /// Seconds the feedback icons show; set by the task from its timing.
        /// </summary>
        public float feedbackTime = 1f;
    }
}
